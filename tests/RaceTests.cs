using UnityEngine;
using Xunit;

/// <summary>J12-J20: the single-player race.</summary>
public class RaceTests : GameTest
{
    /// <summary>Scene 1 of the example, loaded with the prefs the menu leaves for a mission; its first bike.</summary>
    static Transform Race()
    {
        RaceScene.Register();
        PlayerPrefs.SetInt("Single", 1);
        Host.Load(RaceScene.Index);
        return GameObject.Find("MotorAna").transform.GetChild(0);
    }

    [Fact]
    public void J14_Motor1_PullsHarderInTheAirThanWithAWheelOnTheGround()
    {
        Transform bike = Race();
        Host.Frame(3);
        Assert.True(bike.Find("arkateker").GetComponent<wheelIsGround_New>().IsGrounded);
        Assert.Equal(-9.81f, Physics.gravity.y);

        bike.position += Vector3.up * 5f;
        Host.Frame(3);
        Assert.False(bike.Find("onteker").GetComponent<wheelIsGround_New>().IsGrounded);
        Assert.Equal(-11.81f, Physics.gravity.y);
    }

    [Fact]
    public void J16_CameraZone_PullsTheFollowBackWithSpeedAndRestoresItOnExit()
    {
        var camera = Make("Camera", null, typeof(Camera));
        camera.tag = "MainCamera";
        var follow = camera.AddComponent<S1smootFollow2D>();
        Make("Kasa");
        var bike = Body("motor", "motor");
        bike.velocity = new Vector3(20, 0, 0);
        bike.isKinematic = true;
        var zone = Script<cameraEffect>("Zone", z =>
        {
            z.Camerra = camera.transform;
            z.MotorHız = bike.transform;
            z.DegerKasa = Make("Kasa2", null, typeof(local)).transform;
        });
        Trigger(zone, 4f);
        Host.Frame();
        Vector3 normal = follow.deltaPos;

        MoveInto(bike, zone);
        Assert.Equal(2f, follow.positionDamping);
        Assert.Equal(normal.z - 20 * 0.7f, follow.deltaPos.z, 3);
        Assert.Equal(1f, follow.emre);

        MoveAway(bike);
        Assert.Equal(8f, follow.positionDamping);
        Assert.Equal(normal, follow.deltaPos);
        Assert.True(follow.enabled);
    }
}
