using UnityEngine;
using Xunit;

/// <summary>J12-J20: the single-player race.</summary>
public class RaceTests : GameTest
{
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
