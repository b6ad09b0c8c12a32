using UnityEngine;
using Xunit;

/// <summary>J21-J25: the level obstacles.</summary>
public class LevelObstacleTests : GameTest
{
    [Fact]
    public void J21_TriggeredTurningObstacle_TurnsItsSecondChildTo90At69DegreesASecond()
    {
        var engel = Script<A1engelScript3>("Engel");
        Trigger(engel, 2f);
        Make("Cover", engel.transform);
        Transform arm = Make("Arm", engel.transform).transform;
        Rigidbody body = Body();

        Host.Run(0.5f);
        Assert.Equal(0f, arm.localEulerAngles.x, 3);

        MoveInto(body, engel);
        MoveAway(body);
        Host.Run(0.96f);
        Assert.InRange(arm.localEulerAngles.x, 69f - 1.5f, 69f + 1.5f);

        Host.Run(0.5f);
        Assert.Equal(90f, arm.localEulerAngles.x, 2);
    }

    [Fact]
    public void J22_AlwaysMovingObstacle_RisesTowardTwentyAboveItsStart()
    {
        var radiator = Script<merdiat>("Radiator");
        radiator.transform.position = new Vector3(3, 5, 0);

        Host.Frame(50);

        // Start keeps y = 5; each of the 50 Updates (the first in the same frame) closes 1% (0.5 * 0.02) of the gap to 25.
        Assert.Equal(5f, radiator.y);
        Assert.Equal(5f + 20f * (1f - Mathf.Pow(0.99f, 50)), radiator.transform.position.y, 2);
        Assert.Equal(3f, radiator.transform.position.x);
    }

    [Fact]
    public void J23_TriggeredLift_RisesOneUnitASecondToSeventyAfterTheEntry()
    {
        var lift = Script<s2asansor>("Lift");
        Trigger(lift, 2f);
        lift.transform.position = new Vector3(0, 60, 0);
        Rigidbody body = Body();

        Host.Run(1f);
        Assert.Equal(60f, lift.transform.position.y);

        MoveInto(body, lift);
        MoveAway(body);
        Host.Run(2f);
        Assert.Equal(62.04f, lift.transform.position.y, 2);

        Host.Run(10f);
        Assert.Equal(70f, lift.transform.position.y);
    }

    [Fact]
    public void J24_GiantBall_ReleasesItsBodyTwoSecondsAfterTheFirstEntryOnly()
    {
        var ball = Script<a2kocatop>("Ball");
        Trigger(ball, 4f);
        var rb = ball.gameObject.AddComponent<Rigidbody>();
        rb.isKinematic = true;
        rb.useGravity = false;
        Rigidbody body = Body();
        Host.Frame();

        MoveInto(body, ball);
        MoveAway(body);
        Host.Run(1f);
        MoveInto(body, ball);
        MoveAway(body);
        Host.Run(0.8f);
        Assert.True(rb.isKinematic);

        Host.Run(0.2f);
        Assert.False(rb.isKinematic);
        Assert.True(rb.useGravity);

        rb.isKinematic = true;
        rb.transform.position = Vector3.zero;
        MoveInto(body, ball);
        Host.Run(3f);
        Assert.True(rb.isKinematic);
    }
}
