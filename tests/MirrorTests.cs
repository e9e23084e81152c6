using UnityEngine;
using Xunit;

/// <summary>
/// Mirrored geometry gives mirrored results on the left and the right, and equal geometry gives
/// equal results in the three columns of a row.
/// </summary>
public class MirrorTests : SceneTest
{
    private static void AssertMirrored(Vector3 left, Vector3 right)
    {
        AssertNear(-right.x, right.y, right.z, left);
    }

    [Fact]
    public void EveryCandidateOnAFlatShelfIsALedgeAndFallbackHangPointsMirrorEachOther()
    {
        // A thin shelf, top at 1.15, with nothing above it and above the reach of every wall
        // probe: every candidate is a ledge, no wall face is found, so each point falls back to
        // 1.1 × length2 behind the ledge top.
        Box(0, 1.075f, 0, 20, 0.15f, 6);
        HangingPlayer();

        player.SendMessage("Update");

        Assert.True(climber.l1MiddleHit && climber.l2MiddleHit && climber.l3MiddleHit && climber.r1MiddleHit && climber.r2MiddleHit && climber.r3MiddleHit);
        Assert.True(climber.l1FirstBackHit && climber.l2FirstBackHit && climber.l3FirstBackHit && climber.r1FirstBackHit && climber.r2FirstBackHit && climber.r3FirstBackHit);
        Assert.True(climber.l1SecondBackHit && climber.l2SecondBackHit && climber.l3SecondBackHit && climber.r1SecondBackHit && climber.r2SecondBackHit && climber.r3SecondBackHit);
        Assert.True(climber.l1ThirdBackHit && climber.l2ThirdBackHit && climber.l3ThirdBackHit && climber.r1ThirdBackHit && climber.r2ThirdBackHit && climber.r3ThirdBackHit);
        Assert.True(climber.r1FirstForwardHit && climber.r2FirstForwardHit && climber.r3FirstForwardHit);
        Assert.True(climber.l1SecondForwardHit && climber.l2SecondForwardHit && climber.l3SecondForwardHit && climber.r1SecondForwardHit && climber.r2SecondForwardHit && climber.r3SecondForwardHit);
        AssertNear(2.67f, 0, 0.3f - 1 / 1.75f - 1.1f, climber.r1SecondBackHitPoint);
        AssertMirrored(climber.l1SecondBackHitPoint, climber.r1SecondBackHitPoint);
        AssertMirrored(climber.l2SecondBackHitPoint, climber.r2SecondBackHitPoint);
        AssertMirrored(climber.l3SecondBackHitPoint, climber.r3SecondBackHitPoint);
        AssertNear(-2.67f, 0, 0.3f + 1 / 0.585f - 1.1f, climber.l1SecondForwardHitPoint);
        AssertMirrored(climber.l1SecondForwardHitPoint, climber.r1SecondForwardHitPoint);
        AssertMirrored(climber.l2SecondForwardHitPoint, climber.r2SecondForwardHitPoint);
        AssertMirrored(climber.l3SecondForwardHitPoint, climber.r3SecondForwardHitPoint);
    }

    [Fact]
    public void AWallFaceOnlyAtThe18RowIsFoundByEveryMiddleColumn()
    {
        // A shelf from 0.83 to 0.89 with its face at z = 0.5: of the wall probes (0.5 up to 0.98
        // in steps of ledgeSwitchHeight) only the 1.8 row, at 0.86, meets it.
        Box(0, 0.86f, 1, 20, 0.06f, 1);
        HangingPlayer();

        player.SendMessage("Update");

        float hangY = 0.89f - 1.15f;
        float faceOut = 0.5f - 1 / 3.8f;
        AssertNear(-2.67f, hangY, faceOut, climber.l1MiddleHitPoint);
        AssertNear(-3.17f, hangY, faceOut, climber.l2MiddleHitPoint);
        AssertNear(2.67f, hangY, faceOut, climber.r1MiddleHitPoint);
        AssertNear(3.17f, hangY, faceOut, climber.r2MiddleHitPoint);
    }

    [Fact]
    public void AGapAtTheSecondDetectorColumnGatesTheSecondFrontCandidateOnBothSides()
    {
        // The gaps, from 2.4 to 2.6 either side, hold the second detector column (2.5) and none
        // of the candidates themselves (2.67, 3.17, 3.67).
        Box(0, -0.35f, 1.5f, 4.8f, 3, 2);
        Box(6.3f, -0.35f, 1.5f, 7.4f, 3, 2);
        Box(-6.3f, -0.35f, 1.5f, 7.4f, 3, 2);
        HangingPlayer();

        player.SendMessage("Update");

        Assert.False(climber.l2SecondForwardHit);
        Assert.False(climber.r2SecondForwardHit);
        Assert.True(climber.l1SecondForwardHit && climber.l3SecondForwardHit && climber.r1SecondForwardHit && climber.r3SecondForwardHit);
    }
}
