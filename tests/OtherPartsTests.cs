/*
 * Checks the older 2D bike mode and several smaller parts by building minimal scenes and stepping
 * the test host. OldBike assembles the motorControl rig with its wheels, rider, HUD buttons and
 * motorControlHelper, and registers the two menu prefabs as resources. Box and Crash place tagged
 * colliders for ground contact and level triggers; tests drive the rig with key presses and timed
 * runs, then read velocities, masses, constraints, PlayerPrefs records and the helper's score and
 * clock. Water tests check shader keywords, wave offsets and mesh write-back, COLLADA tests
 * deserialize small XML snippets, and the decal and trigger-list tests check what their components
 * create or keep.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using grendgine_collada;
using Edelweiss.DecalSystem;
using UnityEngine;
using UnityStandardAssets.Water;
using Xunit;

/// <summary>J28-J32: the older 2D bike mode, water, decals, COLLADA shapes and small parts.</summary>
public class OtherPartsTests : GameTest
{
    /// <summary>The older 2D bike as its scene holds it: body, wheels, rider, HUD buttons and helper.</summary>
    static motorControl OldBike(int score)
    {
        motorControl bike = null;
        // The pause and finish menus are registered as resources by name; once shown they appear
        // as pauseMenu(Clone) and levelFinishMenu(Clone).
        foreach (string menu in new[] { "pauseMenu", "levelFinishMenu" })
            Host.Resource(menu, Host.Asset(() => new GameObject(menu)));
        Host.Build(() =>
        {
            // One GUITexture object for each HUD button name.
            foreach (string button in new[] { "forwardButton", "backwardButton", "turnLeftButton", "turnRightButton", "pauseButton", "jumpButton" })
                Make(button, null, typeof(GUITexture));
            var camera = Make("Camera", null, typeof(Camera), typeof(S1smootFollow2D));
            camera.tag = "MainCamera";
            var helper = Make("motorControlHelperObj").AddComponent<motorControlHelper>();
            // score is the starting point count that crashes take from.
            helper.firstCheckPoint = Make("checkPoint").transform;
            helper.score = score;

            var body = Make("motor", null, typeof(BoxCollider), typeof(Rigidbody));
            // Gravity is off on the body and both wheels, so they stay where placed and move only
            // through the scripts or the velocities the tests set.
            body.GetComponent<Rigidbody>().useGravity = false;
            bike = body.AddComponent<motorControl>();
            bike.smoke = body.AddComponent<ParticleEmitter>();
            bike.massCenter = Make("massCenter", body.transform).transform;
            bike.jumpHelper = body.transform;
            foreach (string wheel in new[] { "backWheel", "frontWheel" })
            {
                var w = Make(wheel, null, typeof(SphereCollider), typeof(Rigidbody), typeof(wheelIsGround_New));
                w.GetComponent<Rigidbody>().useGravity = false;
                // The wheels sit 20 below the body, at x -1 and 1, so ground placed at the body
                // never touches them unless a test puts a box at a wheel.
                w.transform.position = new Vector3(wheel == "backWheel" ? -1 : 1, -20, 0);
            }
            bike.backWheel = GameObject.Find("backWheel").transform;
            bike.frontWheel = GameObject.Find("frontWheel").transform;
            // The rider is a kinematic body under ragdoll under the bike. After a crash,
            // ragdollRoot.parent.parent being null shows the ragdoll was unparented.
            var rider = Make("biker", Make("ragdoll", body.transform).transform, typeof(Rigidbody));
            rider.GetComponent<Rigidbody>().isKinematic = true;
            bike.ragdollRoot = rider.transform;
            bike.affectedObje = rider.transform;
            bike.bodyFixJoint = Make("bodyFixJoint", body.transform).transform;
        });
        return bike;
    }

    /// <summary>
    /// Looks up the helper by the name OldBike gives it.
    /// </summary>
    static motorControlHelper Helper() => GameObject.Find("motorControlHelperObj").GetComponent<motorControlHelper>();

    /// <summary>A tagged box at a place: ground under a wheel or the body, or a level trigger.</summary>
    static Transform Box(string tag, Vector3 at, bool trigger = false)
    {
        // The name doubles as the tag. Checkpoint, point and finish are triggers; ground boxes are
        // solid.
        var box = Make(tag, null, typeof(BoxCollider));
        box.tag = tag;
        box.transform.position = at;
        box.GetComponent<BoxCollider>().isTrigger = trigger;
        return box.transform;
    }

    /// <summary>The body hits a "Ground" box where it is.</summary>
    static void Crash(motorControl bike)
    {
        // Ground at the body's own position, so the body overlaps it on the next frame.
        Box("Ground", bike.transform.position);
        Host.Frame();
    }

    [Fact]
    public void J28_BikeBodyHittingTheGround_CrashesOnceAndTakesOnePointOff()
    {
        motorControl bike = OldBike(score: 3);
        var ground = Make("Ground", null, typeof(BoxCollider));
        ground.tag = "Ground";
        // Ground is placed at -50, far below the body, so nothing touches it until the bike is
        // moved onto it.
        ground.transform.position = new Vector3(0, -50, 0);
        Host.Frame();
        Assert.False(bike.playerIsDead);

        bike.transform.position = ground.transform.position;
        Host.Frame(3);

        var helper = GameObject.Find("motorControlHelperObj").GetComponent<motorControlHelper>();
        Assert.True(bike.playerIsDead);
        // The crash takes one point off (3 to 2) and slows time to 0.2.
        Assert.Equal(2, helper.score);
        Assert.Equal(0.2f, Time.timeScale);
        Assert.Null(bike.ragdollRoot.parent.parent);
        // Twenty more frames on the ground take no further point; the crash counts once.
        Host.Frame(20);
        Assert.Equal(2, helper.score);
    }

    /// <summary>
    /// XmlRootAttribute names the root element the serializer expects, so each snippet's outer tag
    /// must match root.
    /// </summary>
    static T Read<T>(string root, string xml) =>
        (T)new XmlSerializer(typeof(T), new XmlRootAttribute(root)).Deserialize(new StringReader(xml));

    [Fact]
    public void J31_ColladaShapes_MapEllipseAndNurbsElements()
    {
        var ellipse = Read<Grendgine_Collada_Ellipse>("ellipse", "<ellipse><radius>1.5 2</radius><extra/><extra/></ellipse>");
        // Radius stays as its text, and two extra elements become a two-entry array.
        Assert.Equal("1.5 2", ellipse.Radius.Value_As_String);
        Assert.Equal(2, ellipse.Extra.Length);

        var nurbs = Read<Grendgine_Collada_Nurbs>("nurbs",
            "<nurbs degree=\"3\" closed=\"true\"><source/><source/><control_vertices/></nurbs>");
        // The degree and closed attributes map to Degree and Closed, and an absent extra leaves
        // Extra null.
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
        // Creating DS_Decals adds exactly one decals mesh renderer under it, of the DS_ type.
        Assert.IsType<DS_DecalsMeshRenderer>(Assert.Single(renderers));
    }

    [Fact]
    public void J28_Keyboard_DrivesTheBackWheelUnderTheSpeedCapAndTiltsTheBody()
    {
        motorControl bike = OldBike(score: 0);
        Rigidbody body = bike.GetComponent<Rigidbody>(), back = bike.backWheel.GetComponent<Rigidbody>();
        Host.Press(KeyCode.UpArrow);
        Host.Frame(2);
        // Torque about the bike's forward axis, held at the back wheel's limit of 80; no smoke in the air.
        Assert.Equal(-80f, back.angularVelocity.z, 3);
        // With no ground under the back wheel, emission stays at 0.
        Assert.Equal(0f, bike.smoke.maxEmission);

        Host.Release(KeyCode.UpArrow);
        Host.Press(KeyCode.DownArrow);
        Host.Frame(2);
        // Reversing the throttle spins the wheel at +80, the same limit the other way.
        Assert.Equal(80f, back.angularVelocity.z, 3);

        // Past the speed cap (15 * 15 > maxSpeed 200) the throttle does nothing; the grounded back wheel smokes.
        Box("Untagged", bike.backWheel.position);
        body.velocity = new Vector3(15, 0, 0);
        Host.Release(KeyCode.DownArrow);
        Host.Press(KeyCode.UpArrow);
        Host.Frame();
        // One frame applies the throttle; the spin is then zeroed, so any torque from later frames
        // would show up.
        back.angularVelocity = Vector3.zero;
        Host.Frame(2);
        Assert.Equal(Vector3.zero, back.angularVelocity);
        // Emission is half the squared speed: 0.5 × 225 = 112.5.
        Assert.Equal(0.5f * 225f, bike.smoke.maxEmission, 2);

        // Left tilts the body back (+z), right forward, each held at the body's limit of 5.
        Host.Release(KeyCode.UpArrow);
        body.velocity = Vector3.zero;
        Host.Press(KeyCode.LeftArrow);
        Host.Frame(2);
        Assert.Equal(5f, body.angularVelocity.z, 3);
        // A HingeJoint is added by hand; once the tilt is released it must be removed.
        var pivot = body.gameObject.AddComponent<HingeJoint>();
        Host.Release(KeyCode.LeftArrow);
        Host.Press(KeyCode.RightArrow);
        Host.Frame(2);
        Assert.Equal(-5f, body.angularVelocity.z, 3);
        Assert.NotNull(pivot);

        // Letting go of the tilt removes the wheelie pivot.
        Host.Release(KeyCode.RightArrow);
        Host.Frame(3);
        Assert.Null(body.GetComponent<HingeJoint>());
    }

    [Fact]
    public void J28_Jump_OnlyWithAWheelOnTheGround()
    {
        motorControl bike = OldBike(score: 0);
        Rigidbody body = bike.GetComponent<Rigidbody>();
        Host.Frame();
        Host.Press(KeyCode.Space);
        Host.Frame();
        // Neither wheel touches ground, so Space leaves the body still.
        Assert.Equal(Vector3.zero, body.velocity);

        Host.Release(KeyCode.Space);
        Transform ground = Box("Untagged", bike.frontWheel.position);
        Host.Press(KeyCode.Space);
        Host.Frame();
        // Front wheel grounded: the jump gives 600 upward and nothing sideways.
        Assert.Equal(new Vector3(0, 600, 0), body.velocity);

        // Only the back wheel down, throttle held: the jump also goes 100 forward.
        Host.Release(KeyCode.Space);
        // Ground moves from the front wheel to the back.
        MoveAway(ground);
        Box("Untagged", bike.backWheel.position);
        body.velocity = Vector3.zero;
        Host.Press(KeyCode.UpArrow);
        Host.Press(KeyCode.Space);
        Host.Frame();
        Assert.Equal(new Vector3(100, 600, 0), body.velocity);

        // Throttle held back: 100 backward.
        Host.Release(KeyCode.UpArrow);
        Host.Release(KeyCode.Space);
        body.velocity = Vector3.zero;
        Host.Press(KeyCode.DownArrow);
        Host.Press(KeyCode.Space);
        Host.Frame();
        Assert.Equal(new Vector3(-100, 600, 0), body.velocity);
    }

    [Fact]
    public void J28_FlipBrake_LocksTheGroundedWheelsAndReleasesThemOnKeyUp()
    {
        motorControl bike = OldBike(score: 0);
        Rigidbody back = bike.backWheel.GetComponent<Rigidbody>(), front = bike.frontWheel.GetComponent<Rigidbody>();
        const RigidbodyConstraints planar = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
        Host.Press(KeyCode.LeftControl);
        Host.Frame(2);
        // With neither wheel grounded, LeftControl changes nothing, and front mass stays 1.
        Assert.Equal(1f, front.mass);

        Box("Untagged", bike.frontWheel.position);
        Host.Frame();
        // The grounded front wheel gets mass 200 and a z-rotation lock on top of the planar
        // constraints, while the airborne back wheel is left alone.
        Assert.Equal(200f, front.mass);
        Assert.Equal(planar | RigidbodyConstraints.FreezeRotationZ, front.constraints);
        Assert.Equal(1f, back.mass);
        Assert.Equal(RigidbodyConstraints.None, back.constraints);

        // While braking the throttle does not drive the back wheel.
        Host.Press(KeyCode.UpArrow);
        Host.Frame(3);
        Assert.Equal(Vector3.zero, back.angularVelocity);

        Host.Release(KeyCode.LeftControl);
        Host.Frame();
        // Releasing restores mass 1 and the planar constraints on both wheels, and the throttle
        // drives the back wheel again.
        Assert.Equal(1f, front.mass);
        Assert.Equal(planar, front.constraints);
        Assert.Equal(planar, back.constraints);
        Host.Frame(2);
        Assert.Equal(-80f, back.angularVelocity.z, 3);
    }

    [Fact]
    public void J28_LevelTriggers_SetTheSpawnTakePointsAndKeepOnlyBetterFinishRecords()
    {
        motorControl bike = null;
        // Loading level 3 makes the records use the keys highScoreLevel3 and timeLevel3.
        Host.Scene(3, "Level3", () => bike = OldBike(score: 3));
        Host.Load(3);
        motorControlHelper helper = Helper();
        PlayerPrefs.SetInt("highScoreLevel3", 5);
        PlayerPrefs.SetFloat("timeLevel3", 0.5f);
        Transform checkpoint = Box("checkPoint", new Vector3(30, 10, 5), true), point = Box("point", new Vector3(40, 0, 0), true);
        Transform finish = Box("finish", new Vector3(50, 0, 0), true);
        // A height of 4 around y = 10 puts the checkpoint's bottom at 8, so the spawn point lands
        // at 9, on z 0 rather than the box's 5.
        checkpoint.localScale = new Vector3(1, 4, 1);
        Host.Frame();

        // One above the checkpoint's bottom, on the bike's starting z.
        MoveInto(bike, checkpoint);
        Assert.Equal(new Vector3(30, 9, 0), helper.spawnPoint);
        MoveInto(bike, point);
        // A point pickup is destroyed when touched.
        Assert.True(point == null);

        Host.Run(1f);
        MoveInto(bike, finish);
        // Finishing on score 3 at about one second beats neither the saved 5 nor 0.5, so both
        // records stay.
        Assert.True(helper.levelIsFinished);
        Assert.Equal(5, PlayerPrefs.GetInt("highScoreLevel3"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("timeLevel3"));
        Host.Run(0.5f);
        float time = helper.milisec;
        // The clock stopped at the finish, between 1 and 1.2 s, and three more seconds leave it
        // unchanged.
        Assert.InRange(time, 1f, 1.2f);
        Host.Run(3f);
        Assert.Equal(time, helper.milisec);
        // The shown menu is renamed, so any second menu would still be found by its clone name.
        GameObject.Find("levelFinishMenu(Clone)").name = "shown";

        // A better score and a faster time than the saved ones replace them; the menu is not opened again.
        helper.score = 7;
        PlayerPrefs.SetFloat("timeLevel3", 100f);
        MoveAway(bike);
        MoveInto(bike, finish);
        Assert.Equal(7, PlayerPrefs.GetInt("highScoreLevel3"));
        // The stopped clock's time replaces the saved 100.
        Assert.Equal(time, PlayerPrefs.GetFloat("timeLevel3"));
        Host.Run(3.5f);
        Assert.Null(GameObject.Find("levelFinishMenu(Clone)"));
    }

    [Fact]
    public void J28_Helper_ScoreStaysAtZeroAndTheClockStopsOnThePauseAfterTheSlowMotion()
    {
        motorControl bike = OldBike(score: 0);
        motorControlHelper helper = Helper();
        Host.Run(1f);
        Crash(bike);
        // A crash on score 0 leaves it at 0 rather than going negative.
        Assert.Equal(0, helper.score);

        // One game second at scale 0.2 is five real ones; the clock counts game time.
        Host.Run(5.5f);
        Assert.True(helper.pauseMenuIsShow);
        Assert.NotNull(GameObject.Find("pauseMenu(Clone)"));
        // The pause menu appears and normal time scale is restored.
        Assert.Equal(1f, Time.timeScale);
        float time = helper.milisec;
        // About one second before the crash, plus one slowed game second after it.
        Assert.InRange(time, 1.9f, 2.2f);
        Host.Run(2f);
        Assert.Equal(time, helper.milisec);
    }

    [Fact]
    public void J28_Respawn_RebuildsTheLevelAndTheBikeTenGameSecondsAfterTheCrash()
    {
        motorControl bike = OldBike(score: 1);
        motorControlHelper helper = Helper();
        GameObject level = Make("Level");
        helper.thisLevel = level.transform;
        // The helper's current level, the prefab it rebuilds from, and a motor resource for the
        // new bike.
        helper.thisLevelPrefab = Host.Asset(() => new GameObject("Level")).transform;
        Host.Resource("motor", Host.Asset(() => new GameObject("motor")));
        Transform ragdoll = bike.ragdollRoot.parent;
        Host.Frame();
        Crash(bike);
        helper.respawn(bike.transform); // as playerDeath does when run in the editor

        // One slowed game second (5 s) and nine more.
        Host.Run(13.5f);
        // At 13.5 s the old bike still exists. By 14.5 s the bike, its ragdoll and the level are
        // all destroyed.
        Assert.True(bike != null);
        Host.Run(1f);
        Assert.True(bike == null && ragdoll == null && level == null);
        Assert.NotNull(GameObject.Find("Level(Clone)"));
        // The rebuilt level and the new motor exist; the motor stands at (0, 0.5, 0) and time runs
        // at normal speed again.
        Assert.Equal(new Vector3(0, 0.5f, 0), GameObject.Find("motor(Clone)").transform.position);
        Assert.Equal(1f, Time.timeScale);
        Host.Run(10.5f); // the 10 s timeout started no second respawn on the destroyed bike
        Assert.DoesNotContain(Host.Log, l => l.StartsWith("Exception"));
    }

    [Fact]
    public void J28_Noise_DriftsSmoothlyWithinMinusOneToOne()
    {
        // Noise is looked up by name in the game's assembly and built with 5 as its constructor
        // argument.
        Type type = typeof(motorControl).Assembly.GetType("Noise");
        object noise = Activator.CreateInstance(type, 5f);
        var values = new List<float>();
        for (int i = 0; i < 1000; i++)
        {
            Host.Frame();
            // One Update per frame, 1000 samples in all.
            values.Add((float)type.GetMethod("Update").Invoke(noise, null));
        }
        // Every value stays within -1 and 1, the range reaches past ±0.3, and consecutive values
        // never differ by more than 0.5.
        Assert.All(values, v => Assert.InRange(v, -1f, 1f));
        Assert.True(values.Min() < -0.3f && values.Max() > 0.3f);
        Assert.All(values.Zip(values.Skip(1)), p => Assert.InRange(p.Second - p.First, -0.5f, 0.5f));
    }

    [Fact]
    public void J29_WaterBasic_ScrollsItsWaveOffsetWrappedIntoZeroToOne()
    {
        var water = Script<WaterBasic>("Water", w =>
        {
            Material mat = w.gameObject.AddComponent<MeshRenderer>().sharedMaterial;
            // WaveSpeed (30, -15, 4, 0) with _WaveScale 0.5.
            mat.SetVector("WaveSpeed", new Vector4(30, -15, 4, 0));
            mat.SetFloat("_WaveScale", 0.5f);
        });
        Host.Run(2f);
        // time / 20 * scale = 0.05: offsets 1.5, -0.75, 0.2 and 0.
        Vector4 offset = water.GetComponent<Renderer>().sharedMaterial.GetVector("_WaveOffset");
        // Each offset is wrapped up into 0 to 1: 1.5 becomes 0.5 and -0.75 becomes 0.25.
        Assert.Equal(0.5f, offset.x, 3);
        Assert.Equal(0.25f, offset.y, 3);
        Assert.Equal(0.2f, offset.z, 3);
        Assert.Equal(0f, offset.w, 3);
    }

    [Fact]
    public void J29_Displace_SwitchesTheGlobalKeywordsWithItsEnabledState()
    {
        const string on = "WATER_VERTEX_DISPLACEMENT_ON", off = "WATER_VERTEX_DISPLACEMENT_OFF";
        var displace = Script<Displace>("Water");
        // Displace brings a WaterBase with it and switches the on keyword on when it starts.
        Assert.NotNull(displace.GetComponent<WaterBase>());
        Assert.True(Shader.IsKeywordEnabled(on) && !Shader.IsKeywordEnabled(off));
        // Disabling and re-enabling flip both keywords together.
        displace.enabled = false;
        Assert.True(Shader.IsKeywordEnabled(off) && !Shader.IsKeywordEnabled(on));
        displace.enabled = true;
        Assert.True(Shader.IsKeywordEnabled(on) && !Shader.IsKeywordEnabled(off));

        // Built disabled, its Awake switches displacement off.
        Script<GerstnerDisplace>("Waves", g => g.enabled = false);
        Assert.True(Shader.IsKeywordEnabled(off) && !Shader.IsKeywordEnabled(on));
    }

    [Fact]
    public void J29_MeshContainer_WritesEditedVerticesAndNormalsBackOnUpdate()
    {
        var mesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.one }, normals = new[] { Vector3.up, Vector3.up } };
        var container = new MeshContainer(mesh);
        container.vertices[1] = new Vector3(2, 3, 4);
        container.normals[0] = Vector3.forward;
        // Edits stay in the container's own arrays; the mesh keeps its old vertex until Update
        // writes them back.
        Assert.Equal(Vector3.one, mesh.vertices[1]);
        container.Update();
        Assert.Equal(new[] { Vector3.zero, new Vector3(2, 3, 4) }, mesh.vertices);
        Assert.Equal(new[] { Vector3.forward, Vector3.up }, mesh.normals);
    }

    [Fact]
    public void J30_SkinnedDecalsObject_ComesAliveWithItsOwnSkinnedRenderer()
    {
        var decals = Script<DS_SkinnedDecals>("Decals");
        var renderer = Assert.Single(decals.GetComponentsInChildren<SkinnedDecalsMeshRenderer>());
        Assert.IsType<DS_SkinnedDecalsMeshRenderer>(renderer);
        // Like DS_Decals, but the single renderer is the skinned kind and carries a
        // SkinnedMeshRenderer.
        Assert.NotNull(renderer.GetComponent<SkinnedMeshRenderer>());
    }

    [Fact]
    public void J31_ColladaShapes_MapCurvesLineCircleParabolaHyperbolaAndLeaveAbsentPartsAtDefaults()
    {
        var curves = Read<Grendgine_Collada_Curves>("curves", "<curves><curve/><curve/><extra/></curves>");
        Assert.Equal(2, curves.Curve.Length);
        Assert.Single(curves.Extra);
        // With no curve elements, Curve stays null.
        Assert.Null(Read<Grendgine_Collada_Curves>("curves", "<curves/>").Curve);

        var line = Read<Grendgine_Collada_Line>("line", "<line><origin>0 1 2</origin><direction>1 0 0</direction></line>");
        Assert.Equal("0 1 2", line.Origin.Value_As_String);
        Assert.Equal("1 0 0", line.Direction.Value_As_String);
        Assert.Null(line.Extra);

        var circle = Read<Grendgine_Collada_Circle>("circle", "<circle><radius>2.5</radius><extra/></circle>");
        // Here Radius is a float, and 0 when absent.
        Assert.Equal(2.5f, circle.Radius);
        Assert.Single(circle.Extra);
        Assert.Equal(0f, Read<Grendgine_Collada_Circle>("circle", "<circle/>").Radius);

        Assert.Equal(0.25f, Read<Grendgine_Collada_Parabola>("parabola", "<parabola><focal>0.25</focal></parabola>").Focal);
        Assert.Equal("3 4", Read<Grendgine_Collada_Hyperbola>("hyperbola", "<hyperbola><radius>3 4</radius></hyperbola>").Radius.Value_As_String);
        Assert.Null(Read<Grendgine_Collada_Hyperbola>("hyperbola", "<hyperbola/>").Radius);

        var nurbs = Read<Grendgine_Collada_Nurbs>("nurbs", "<nurbs/>");
        // An empty nurbs leaves every member at its default.
        Assert.Equal(0, nurbs.Degree);
        Assert.False(nurbs.Closed);
        Assert.Null(nurbs.Source);
        Assert.Null(nurbs.Control_Vertices);
    }

    [Fact]
    public void J32_TriggerList_HoldsEachColliderInsideOnce()
    {
        var zone = Script<denemeScript>("Zone");
        Trigger(zone, 2f);
        // The private list is read by reflection.
        var inside = (List<Collider>)typeof(denemeScript).GetField("collidersInside", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(zone);
        Rigidbody a = Body("A"), b = Body("B");
        // a enters, is deactivated and reactivated (a second Enter), and then b enters. The list
        // holds a only once, followed by b.
        MoveInto(a, zone);
        // Deactivated it gets no Exit, as in Unity, so coming back is a second Enter.
        a.gameObject.SetActive(false);
        Host.Frame();
        a.gameObject.SetActive(true);
        Host.Frame();
        MoveInto(b, zone);
        Assert.Equal(new Collider[] { a.GetComponent<Collider>(), b.GetComponent<Collider>() }, inside);

        MoveAway(a);
        // Leaving removes a and keeps b.
        Assert.Equal(new Collider[] { b.GetComponent<Collider>() }, inside);
    }
}
