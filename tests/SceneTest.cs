using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The physics scene is shared, so the tests run one at a time and each clears its boxes.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds a scene of boxes and a character the way the engine does, and removes it after each test.</summary>
public abstract class SceneTest : IDisposable
{
    private readonly List<GameObject> boxes = new List<GameObject>();

    protected GameObject player;
    protected LedgeClimbController climber;

    protected void Player(float x, float y, float z, float yaw = 0)
    {
        player = new GameObject("Player");
        player.transform.position = new Vector3(x, y, z);
        player.transform.rotation = Quaternion.Euler(0, yaw, 0);
        climber = player.AddComponent<LedgeClimbController>();
    }

    /// <summary>Hangs the character, set up as the example's scene sets it, with its ledge top 1.15 above it.</summary>
    protected void HangingPlayer(float yaw = 0)
    {
        Player(0, 0, 0, yaw);
        climber.ledgeSwitchingDetectors.surfaceDetectorLength = 1;
        climber.ledgeSwitchingDetectors.surfaceDetectorForward = 0.3f;
        climber.ledgeSwitchingDetectors.secondSurfaceDetectorWidth = 0.5f;
        climber.ledgeSwitchingDetectors.thirdSurfaceDetectorWidth = 1;
        climber.ledgeSwitchingDetectors.wallInFrontDetectorUpAmount = 0.5f;
        climber.ledgeSwitchingDetectors.wallInFrontDetectorHeight = 0.2f;
        climber.grabbedOn = true;
    }

    protected static void AssertNear(float x, float y, float z, Vector3 actual)
    {
        Assert.True(Math.Abs(actual.x - x) < 1e-3 && Math.Abs(actual.y - y) < 1e-3 && Math.Abs(actual.z - z) < 1e-3, $"expected ({x}, {y}, {z}), got {actual}");
    }

    protected void Box(float cx, float cy, float cz, float sx, float sy, float sz, int layer = 0)
    {
        GameObject box = new GameObject("Box") { layer = layer };
        box.transform.position = new Vector3(cx, cy, cz);
        box.AddComponent<BoxCollider>().size = new Vector3(sx, sy, sz);
        boxes.Add(box);
    }

    public void Dispose()
    {
        foreach (GameObject box in boxes)
        {
            UnityEngine.Object.Destroy(box);
        }
    }
}
