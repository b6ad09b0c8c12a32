using System.IO;
using System.Xml.Serialization;
using grendgine_collada;
using UnityEngine;
using Xunit;

/// <summary>J28-J32: the older 2D bike mode, water, decals, COLLADA shapes and small parts.</summary>
public class OtherPartsTests : GameTest
{
    /// <summary>The older 2D bike as its scene holds it: body, wheels, rider, HUD buttons and helper.</summary>
    static motorControl OldBike(int score)
    {
        motorControl bike = null;
        Host.Build(() =>
        {
            foreach (string button in new[] { "forwardButton", "backwardButton", "turnLeftButton", "turnRightButton", "pauseButton", "jumpButton" })
                Make(button, null, typeof(GUITexture));
            var camera = Make("Camera", null, typeof(Camera), typeof(S1smootFollow2D));
            camera.tag = "MainCamera";
            var helper = Make("motorControlHelperObj").AddComponent<motorControlHelper>();
            helper.firstCheckPoint = Make("checkPoint").transform;
            helper.score = score;

            var body = Make("motor", null, typeof(BoxCollider), typeof(Rigidbody));
            body.GetComponent<Rigidbody>().useGravity = false;
            bike = body.AddComponent<motorControl>();
            bike.smoke = body.AddComponent<ParticleEmitter>();
            bike.massCenter = Make("massCenter", body.transform).transform;
            bike.jumpHelper = body.transform;
            foreach (string wheel in new[] { "backWheel", "frontWheel" })
            {
                var w = Make(wheel, null, typeof(SphereCollider), typeof(Rigidbody), typeof(wheelIsGround_New));
                w.GetComponent<Rigidbody>().useGravity = false;
                w.transform.position = new Vector3(wheel == "backWheel" ? -1 : 1, -20, 0);
            }
            bike.backWheel = GameObject.Find("backWheel").transform;
            bike.frontWheel = GameObject.Find("frontWheel").transform;
            var rider = Make("biker", Make("ragdoll", body.transform).transform, typeof(Rigidbody));
            rider.GetComponent<Rigidbody>().isKinematic = true;
            bike.ragdollRoot = rider.transform;
            bike.affectedObje = rider.transform;
            bike.bodyFixJoint = Make("bodyFixJoint", body.transform).transform;
        });
        return bike;
    }

    [Fact]
    public void J28_BikeBodyHittingTheGround_CrashesOnceAndTakesOnePointOff()
    {
        motorControl bike = OldBike(score: 3);
        var ground = Make("Ground", null, typeof(BoxCollider));
        ground.tag = "Ground";
        ground.transform.position = new Vector3(0, -50, 0);
        Host.Frame();
        Assert.False(bike.playerIsDead);

        bike.transform.position = ground.transform.position;
        Host.Frame(3);

        var helper = GameObject.Find("motorControlHelperObj").GetComponent<motorControlHelper>();
        Assert.True(bike.playerIsDead);
        Assert.Equal(2, helper.score);
        Assert.Equal(0.2f, Time.timeScale);
        Assert.Null(bike.ragdollRoot.parent.parent);
        Host.Frame(20);
        Assert.Equal(2, helper.score);
    }

    static T Read<T>(string root, string xml) =>
        (T)new XmlSerializer(typeof(T), new XmlRootAttribute(root)).Deserialize(new StringReader(xml));

    [Fact]
    public void J31_ColladaShapes_MapEllipseAndNurbsElements()
    {
        var ellipse = Read<Grendgine_Collada_Ellipse>("ellipse", "<ellipse><radius>1.5 2</radius><extra/><extra/></ellipse>");
        Assert.Equal("1.5 2", ellipse.Radius.Value_As_String);
        Assert.Equal(2, ellipse.Extra.Length);

        var nurbs = Read<Grendgine_Collada_Nurbs>("nurbs",
            "<nurbs degree=\"3\" closed=\"true\"><source/><source/><control_vertices/></nurbs>");
        Assert.Equal(3, nurbs.Degree);
        Assert.True(nurbs.Closed);
        Assert.Equal(2, nurbs.Source.Length);
        Assert.NotNull(nurbs.Control_Vertices);
        Assert.Null(nurbs.Extra);
    }

    [Fact]
    public void J30_DecalsObject_ComesAliveWithItsOwnMeshRenderer()
    {
        var decals = Script<DS_Decals>("Decals");
        var renderers = decals.GetComponentsInChildren<Edelweiss.DecalSystem.DecalsMeshRenderer>();
        Assert.IsType<DS_DecalsMeshRenderer>(Assert.Single(renderers));
    }
}
