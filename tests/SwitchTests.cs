/*
 * Tests the sideways ledge probes that Update runs while the character hangs: where their middle
 * row finds the wall face, that a gap or a masked layer hides a ledge, that a turned character
 * probes along its own right, and that the detector scale moves the probes. Each test builds walls
 * with Box, hangs the character and sends one Update.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// A wall whose face is at z = 0.5 and whose flat top is 1.15 above the hanging character: the
/// middle row hangs 1.15 × height2 below the top, at the face pushed out by length2 / 3.8.
/// </summary>
public class SwitchTests : SceneTest
{
    /// <summary>
    /// With length2 = 1 this is 0.5 - 0.263, about 0.237.
    /// </summary>
    private const float FaceOut = 0.5f - 1 / 3.8f;

    [Fact]
    public void HangingOnAWallLedgeFindsTheLedgeOnBothSides()
    {
        // Centre y -0.35 and height 3 put the top at 1.15; depth 1 about z = 1 puts the face at z
        // = 0.5, and width 20 covers every probe column.
        Box(0, -0.35f, 1, 20, 3, 1);
        HangingPlayer();

        player.SendMessage("Update");

        Assert.True(climber.l1MiddleHit && climber.l2MiddleHit && climber.l3MiddleHit);
        Assert.True(climber.r1MiddleHit && climber.r2MiddleHit && climber.r3MiddleHit);
        // The columns sit 2.67, 3.17 and 3.67 to each side; y is 0 because the hang point is 1.15
        // × 1 below the 1.15 top.
        AssertNear(-2.67f, 0, FaceOut, climber.l1MiddleHitPoint);
        AssertNear(-3.17f, 0, FaceOut, climber.l2MiddleHitPoint);
        AssertNear(2.67f, 0, FaceOut, climber.r1MiddleHitPoint);
        AssertNear(3.67f, 0, FaceOut, climber.r3MiddleHitPoint);
    }

    [Fact]
    public void NothingIsWrittenUnlessHangingNotSwitchingAndSwitchingAllowed()
    {
        Box(0, -0.35f, 1, 20, 3, 1);
        HangingPlayer();

        // Each gate is tested alone, with the other two in their passing state.
        climber.grabbedOn = false;
        player.SendMessage("Update");
        Assert.False(climber.l1MiddleHit || climber.r1MiddleHit || climber.r1FirstForwardHit);

        climber.grabbedOn = true;
        climber.switching = true;
        player.SendMessage("Update");
        Assert.False(climber.l1MiddleHit || climber.r1MiddleHit || climber.r1FirstForwardHit);

        climber.switching = false;
        climber.ledgeSwitchingDetectors.allowLedgeSwitching = false;
        player.SendMessage("Update");
        Assert.False(climber.l1MiddleHit || climber.r1MiddleHit || climber.r1FirstForwardHit);
        // The hit point keeps its default zero, showing that nothing is written while a gate is
        // closed.
        AssertNear(0, 0, 0, climber.l1MiddleHitPoint);
    }

    [Fact]
    public void AGapBesideTheCharacterIsNoLedge()
    {
        // The left box spans x -10 to 1 and the right one x 5 to 10, so the right columns at 2.67
        // to 3.67 face empty space while the left ones still meet wall.
        Box(-4.5f, -0.35f, 1, 11, 3, 1);
        Box(7.5f, -0.35f, 1, 5, 3, 1);
        HangingPlayer();

        player.SendMessage("Update");

        Assert.False(climber.r1MiddleHit || climber.r2MiddleHit || climber.r3MiddleHit);
        Assert.False(climber.r1MiddleSurfaceDetectorsHit || climber.r3MiddleSurfaceDetectorsHit);
        Assert.True(climber.l1MiddleHit && climber.l3MiddleHit);
    }

    [Fact]
    public void ABoxOutsideTheCollisionLayersIsNotSeen()
    {
        Box(0, -0.35f, 1, 20, 3, 1, layer: 3);
        HangingPlayer();

        // ~(1 << 3) takes every layer but 3, hiding the wall; 1 << 3 takes layer 3 alone.
        climber.collisionLayers = ~(1 << 3);
        player.SendMessage("Update");
        Assert.False(climber.l1MiddleHit || climber.r1MiddleHit);

        climber.collisionLayers = 1 << 3;
        player.SendMessage("Update");
        Assert.True(climber.l1MiddleHit && climber.r1MiddleHit);
    }

    [Fact]
    public void ATurnedCharacterProbesAlongItsOwnRight()
    {
        // Turned 90°, the character faces +x and its right is -z.
        Box(1, -0.35f, 0, 1, 3, 20);
        // The box is 1 deep about x = 1, so its face is at x = 0.5, and it runs 20 along z.
        HangingPlayer(yaw: 90);

        player.SendMessage("Update");

        Assert.True(climber.r1MiddleHit && climber.l1MiddleHit);
        AssertNear(FaceOut, 0, -2.67f, climber.r1MiddleHitPoint);
        AssertNear(FaceOut, 0, 2.67f, climber.l1MiddleHitPoint);
    }

    [Fact]
    public void TheOverallScaleMovesWhereTheProbesLook()
    {
        Box(0, -0.35f, 1, 20, 3, 1);
        HangingPlayer();
        climber.overallScaleOfDetectors.width = 2;
        climber.overallScaleOfDetectors.height = 2;

        player.SendMessage("Update");

        Assert.True(climber.r1MiddleHit);
        // Width 2 doubles the sideways offset, 2 × 2.67 = 5.34; height 2 hangs the point 2 × 1.15
        // below the 1.15 top, at -1.15.
        AssertNear(5.34f, 1.15f - 2 * 1.15f, FaceOut, climber.r1MiddleHitPoint);
    }
}
