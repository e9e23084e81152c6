/*
 * Checks that a contact message, whether from a character controller or from a rigidbody, grabs
 * the ledge only when getOn is set and the matching climb flag is true, recording a grab position
 * and zeroing noCollisionTimer. Without getOn, contact only zeroes the timer.
 */
using UnityEngine;
using Xunit;

public class GrabTests : SceneTest
{
    [Fact]
    public void ContactGrabsOnWhenGetOnAndClimbable()
    {
        Player(1, 2, 3);
        climber.getOn = true;
        climber.climbable = true;
        climber.overallPositionOfDetectors.upDistance = 0.5f;
        climber.overallPositionOfDetectors.forwardDistance = 0.25f;
        // The expected point is the position raised by upDistance and moved forward, along +z at
        // yaw 0, by forwardDistance: (1, 2 + 0.5, 3 + 0.25).
        player.SendMessage("Update");

        player.SendMessage("OnControllerColliderHit", new ControllerColliderHit());

        Assert.True(climber.grabbedOn);
        Assert.Equal("(1.00, 2.50, 3.25)", climber.playerPosXZ.ToString());
        Assert.Equal(0, climber.noCollisionTimer);
    }

    [Fact]
    public void RigidbodyContactGrabsOnWhenClimbPossible()
    {
        Player(1, 2, 3);
        climber.getOn = true;
        climber.climbPossible = true;

        player.SendMessage("OnCollisionStay", new Collision());

        Assert.True(climber.grabbedOn);
        Assert.Equal("(1.00, 2.00, 3.00)", climber.playerPosXZ.ToString());
    }

    [Fact]
    public void ContactWithoutGetOnOnlyResetsTheTimer()
    {
        Player(1, 2, 3);
        climber.climbable = true;
        player.SendMessage("Update");
        player.SendMessage("Update");
        // Each Update adds Time.deltaTime, 0.02 unless changed, so two give 0.04 before contact.
        Assert.Equal(2 * Time.deltaTime, climber.noCollisionTimer);

        player.SendMessage("OnControllerColliderHit", new ControllerColliderHit());

        Assert.False(climber.grabbedOn);
        Assert.Equal("(0.00, 0.00, 0.00)", climber.playerPosXZ.ToString());
        Assert.Equal(0, climber.noCollisionTimer);

        // Setting the timer to 5 shows that OnCollisionStay also zeroes it without getOn.
        climber.noCollisionTimer = 5;
        player.SendMessage("OnCollisionStay", new Collision());

        Assert.False(climber.grabbedOn);
        Assert.Equal(0, climber.noCollisionTimer);
    }
}
