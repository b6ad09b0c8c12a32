/*
 * Drives the online mode through the test host's Photon calls: matchmaking on the multiplayer
 * menu's networkManager, player counts on multiLobby, and the race scenes run by photonn and
 * sceneManager. Builder helpers assemble each scene's objects inside Host.Build or Host.Asset and
 * register spawnable prefabs with Host.PhotonPrefab before a room is entered, so the first
 * Host.Frame can spawn our copy by name. Tests then step frames or game time and inject remote
 * events: a player joining or leaving, a remote copy appearing, or a stream arriving. They read
 * the results back from PlayerPrefs, PhotonNetwork state, the loaded level and the scene's
 * objects. Loops over cases call Host.Reset before building each case again.
 */
using System;
using System.Linq;
using System.Reflection;
using ExitGames.Client.Photon;
using RootMotion.FinalIK;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

/// <summary>J26-J27: online play through the Photon stand-in.</summary>
public class OnlineTests : GameTest
{
    /// <summary>
    /// Positions of the two checkpoints. The race object sits one unit above checkpoint 0, and the
    /// spawn tests expect our bike either there or at checkpoint 1 plus that checkpoint's collider
    /// centre.
    /// </summary>
    static readonly Vector3 Checkpoint0 = new Vector3(10, 0, 0), Checkpoint1 = new Vector3(45, 0, 0);

    /// <summary>The multiplayer menu's matchmaking object with its texts and failure panel.</summary>
    static networkManager Matchmaking()
    {
        // Captured by the lambda so the component made inside Host.Build can be returned once
        // Build has run.
        networkManager net = null;
        Host.Build(() =>
        {
            net = Make("NetworkManager").AddComponent<networkManager>();
            net.connectionText = Make("ConnectionText").AddComponent<Text>();
            net.roomList = Make("RoomList").AddComponent<Text>();
            // Faild starts hidden so the fee tests can assert that a refused tier is what turns it
            // on.
            net.Faild = Make("Faild").transform;
            net.Faild.gameObject.SetActive(false);
        });
        return net;
    }

    /// <summary>
    /// Room custom properties under the two keys matchmaking reads: MO for the mode and LV for the
    /// level. The level is typed object so an int goes in, which the tier test later compares as an
    /// int.
    /// </summary>
    static Hashtable Props(string mode, object level) => new Hashtable { { "MO", mode }, { "LV", level } };
    /// <summary>
    /// Integer PlayerPrefs read; an unset key gives 0, which several asserts rely on for "no tier"
    /// or "no money".
    /// </summary>
    static int Pref(string key) => PlayerPrefs.GetInt(key);

    /// <summary>The networked bike PUN instantiates by name "Player": six chassis built as the example's bike,
    /// none shown until motorsec shows the chosen one, each with its PhotonView, kontırolıbır, two rims on
    /// each wheel set, the clothes renderer where motorsec's path ends, and the parts kontırolıbır strips
    /// (their scripts resting); phonn and motorsec on the root.</summary>
    static GameObject BikePrefab()
    {
        // Built as an asset rather than a scene object so it serves as the template copied on
        // spawn; Host.PhotonPrefab below registers it under its name, "Player".
        GameObject prefab = Host.Asset(() =>
        {
            GameObject root = Make("Player", null, typeof(PhotonView), typeof(phonn));
            // Two materials; the second is named Blue, which the Motorsec test expects on the
            // opponent's clothes after clothes index 1 is received.
            root.AddComponent<motorsec>().mat = new[] { new Material { name = "Red" }, new Material { name = "Blue" } };
            for (int i = 0; i < 6; i++)
            {
                // RaceScene.Bike builds chassis i under the root, so root child i is chassis i,
                // which the tests read by index.
                Transform bike = RaceScene.Bike(root.transform, i);
                bike.gameObject.SetActive(false);
                bike.gameObject.AddComponent<PhotonView>();
                bike.gameObject.AddComponent<kontırolıbır>();
                // Four rims per chassis. r / 2 gives the names Jant0, Jant0, Jant1, Jant1, and 4 +
                // r % 2 alternates between children 4 and 5. Each wheel child therefore gets one
                // Jant0 first and one Jant1 second, both hidden.
                for (int r = 0; r < 4; r++) Make("Jant" + r / 2, bike.GetChild(4 + r % 2)).SetActive(false);
                // The clothes renderer sits at this fixed path inside the chassis; the Motorsec
                // test reads its material back at the same path.
                bike.GetChild(7).GetChild(7).GetChild(0).GetChild(0).GetChild(1).gameObject.AddComponent<MeshRenderer>();
                // The parts kontırolıbır must strip from the opponent's chassis. Their scripts are
                // switched off next, and the Kontirolibir test checks only whether each component
                // is kept or removed.
                GameObject sounds = Make("gulme", bike, typeof(gulme), typeof(onCollision), typeof(LookAtIK), typeof(maksimum), typeof(gidonRef));
                foreach (MonoBehaviour script in sounds.GetComponents<MonoBehaviour>()) script.enabled = false;
                // Both joint objects get kinematic Rigidbodies. The test expects these bodies
                // removed from the opponent's copy and kept on ours.
                Make("AdamCom", bike, typeof(ConfigurableJoint)).GetComponent<Rigidbody>().isKinematic = true;
                Make("GameObjectOrta", bike, typeof(FixedJoint)).GetComponent<Rigidbody>().isKinematic = true;
                // Carries no components, only a name the copy must get back with a trailing 1.
                Make("ArkaAgırlık", bike);
            }
            return root;
        });
        Host.PhotonPrefab(prefab.name, prefab);
        return prefab;
    }

    /// <summary>The online race scene as loaded after matchmaking (we are in the room, its master client);
    /// one frame run, so our bike is spawned.</summary>
    static photonn OnlineRace()
    {
        // Prefab registration and room entry come before the scene is built. The single Host.Frame
        // afterwards is what lets photonn spawn our bike under Yunuss.
        Transform prefab = BikePrefab().transform;
        Host.PhotonInRoom("race");
        photonn race = null;
        Host.Build(() => race = OnlineRaceScene(prefab));
        Host.Frame();
        return race;
    }

    /// <summary>The online race scene's objects: "multiControl" with photonn, its PhotonView and the start
    /// trigger over checkpoint 0, the checkpoints, the following camera, the countdown canvas, the waiting
    /// panel, the pedals and stick, two props, the advert wait and "Finish".</summary>
    static photonn OnlineRaceScene(Transform prefab)
    {
        // Scene objects found by name. Finish's finish.Motor must end up as our chassis, never the
        // opponent's.
        Make("Gas", null, typeof(gas));
        Make("Fren", null, typeof(fren));
        Make("MobileJoystick", null, typeof(Joystick));
        Make("Finish", null, typeof(finish));
        photonn race = Make("multiControl", null, typeof(PhotonView)).AddComponent<photonn>();
        // The race object carries the start trigger, one unit over checkpoint 0. Our bike spawns
        // at this position when Check is unset, and the opponent's first stream puts their copy
        // inside it.
        race.transform.position = Checkpoint0 + Vector3.up;
        Trigger(race, 4f);
        race.player = prefab;
        // Tagged MainCamera so Camera.main finds it. Its S1smootFollow2D must follow our bike,
        // then retarget to Motor0/cameraTarget once the opponent arrives.
        race.Cameraaa = Make("Main Camera", null, typeof(Camera), typeof(S1smootFollow2D)).transform;
        race.Cameraaa.tag = "MainCamera";
        race.canvas = Make("Canvas", null, typeof(AudioSource)).transform;
        // gerisayim writes the countdown into Gerisay, which reads GO about 3.8 game seconds after
        // the opponent's arrival.
        race.canvas.gameObject.AddComponent<gerisayim>().Gerisay = Make("Gerisay", race.canvas, typeof(Text)).GetComponent<Text>();
        race.chechkpoints = Make("Checkpoints").transform;
        for (int i = 0; i < 2; i++)
        {
            // Checkpoint i gets centre height 1 + i, so checkpoint 1 has centre (0, 2, 0). With
            // Check = 1 the spawn test expects (45, 0, 0) + (0, 2, 0) = (45, 2, 0).
            BoxCollider box = Trigger(Make("Checkpoint" + i, race.chechkpoints).transform);
            box.transform.position = i == 0 ? Checkpoint0 : Checkpoint1;
            box.center = new Vector3(0, 1 + i, 0);
        }
        race.waiting = Make("Waiting");
        // Seven children. Child 0 is a Text that later shows the prize; the other six are Images.
        // Child 5 gets a Message text below for the connection-lost note.
        for (int i = 0; i < 7; i++) Make("Waiting" + i, race.waiting.transform, i == 0 ? typeof(Text) : typeof(Image));
        Make("Message", race.waiting.transform.GetChild(5), typeof(Text));
        // Our spawned bike becomes a child of Yunuss, which is why the tests read it as
        // Yunuss.GetChild(0).
        race.Yunuss = Make("Yunus").transform;
        // scriptler[1] is the trampoline; on spawn its a4trampolin.motor and s4banthiz.kasa must
        // point at our bike.
        race.scriptler = new[] { Make("Sign").transform, Make("Trampoline", null, typeof(a4trampolin), typeof(s4banthiz)).transform };
        // The advert wait starts hidden; J27 expects it to appear about three seconds after the
        // opponent drops.
        race.reklemBekle = Make("ReklamBekle").transform;
        race.reklemBekle.gameObject.SetActive(false);
        return race;
    }

    /// <summary>The other player comes in: their bike's copy appears where ours did, and their first
    /// stream (pose, then chassis, rims, clothes 0) sets it there again, into the start trigger.</summary>
    static GameObject Opponent(photonn race)
    {
        // The remote player is counted in the room before their bike's copy appears at the spot
        // where ours spawned.
        Host.PhotonPlayerJoins();
        Vector3 at = race.Yunuss.GetChild(0).position;
        GameObject copy = Host.PhotonRemoteCopy("Player", at, Quaternion.identity);
        Host.Frame();
        // The first stream carries position and rotation, then chassis 0, rims 0 and clothes 0.
        // That is why the copy shows chassis 0 until a later stream changes it.
        Host.PhotonReceive(copy, at, Quaternion.identity, 0, 0, 0);
        // Two frames let the stream apply and the start trigger see the copy.
        Host.Frame(2);
        return copy;
    }

    /// <summary>A race scene that sceneManager holds: it spawns the rider prefab "Rider" (a CharacterController,
    /// its name label pinned by aynipos, its "Body" synced by positionAndRotation); the waiting panel, the
    /// connection text and the two name labels. We are in the room; one frame run.</summary>
    static sceneManager RiderRace()
    {
        // The rider prefab. Label carries aynipos and holds a TextMesh called Name. Body carries
        // positionAndRotation, whose two colours tint the name: yellow on ours and cyan on theirs,
        // as the pose test checks.
        GameObject prefab = Host.Asset(() =>
        {
            GameObject root = Make("Rider", null, typeof(PhotonView), typeof(CharacterController));
            Make("Name", Make("Label", root.transform, typeof(PhotonView), typeof(aynipos)).transform, typeof(TextMesh));
            var pose = Make("Body", root.transform, typeof(PhotonView)).AddComponent<positionAndRotation>();
            (pose.sari, pose.cyan) = (Color.yellow, Color.cyan);
            return root;
        });
        Host.PhotonPrefab(prefab.name, prefab);
        Host.PhotonInRoom("race");
        sceneManager spawn = null;
        Host.Build(() =>
        {
            // Name labels found by name: kendiismim takes our name and rakipismim the opponent's.
            Make("kendiismim", null, typeof(Text));
            Make("rakipismim", null, typeof(Text));
            spawn = Make("Spawn").AddComponent<sceneManager>();
            spawn.playerPrefab = prefab;
            spawn.connectionText = Make("ConnectionText", null, typeof(Text)).GetComponent<Text>();
            // waiting is a non-public field, so it is set by reflection inside the build, before
            // the first frame reads it.
            typeof(sceneManager).GetField("waiting", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(spawn, Make("Waiting"));
        });
        Host.Frame();
        return spawn;
    }

    /// <summary>
    /// Text of a scene object found by name; throws NullReferenceException if the object is
    /// missing.
    /// </summary>
    static string Label(string name) => GameObject.Find(name).GetComponent<Text>().text;

    // ---- J26 matchmaking ----

    [Fact]
    public void J26_QuickRaceWithoutAMatchingRoom_CreatesItsOwnAndLoadsALevel_AndATierNeedsItsFee()
    {
        // A tournament room is already open but does not match a quick race, so the quick race
        // must create a room of its own.
        Host.PhotonRoom("tierRoom", 2, new ExitGames.Client.Photon.Hashtable { { "MO", "tournement" }, { "LV", 1 } });
        networkManager net = Matchmaking();
        Host.Frame();

        net.quickRace();
        // Ten frames let the connect, the failed random join, room creation and the level load all
        // run.
        Host.Frame(10);

        Assert.NotNull(PhotonNetwork.room);
        Assert.NotEqual("tierRoom", PhotonNetwork.room.name);
        Assert.Equal("quickRace", PhotonNetwork.room.customProperties["MO"]);
        // As the room's creator it loads a race level, asserted only as a range.
        Assert.InRange(Application.loadedLevel, 1, 9);

        Host.Reset();
        net = Matchmaking();
        // One short of tier 2's fee of 30000. The press is refused: Faild shows, and both the
        // money and tournemen stay as they were.
        PlayerPrefs.SetInt("AnaaPara", 29999);
        net.tournementlevel2();
        Assert.True(net.Faild.gameObject.activeSelf);
        Assert.Equal(29999, PlayerPrefs.GetInt("AnaaPara"));
        Assert.Equal(0, PlayerPrefs.GetInt("tournemen"));
    }

    [Fact]
    public void RandomJoin_PassesRoomsOfAnotherModeOrLevel_AndTheRetryJoinsOneOfItsOwnKind()
    {
        // Neither room matches a quick race at level 0; one has the wrong level and the other the
        // wrong mode.
        Host.PhotonRoom("otherLevel", 2, Props("quickRace", 1));
        Host.PhotonRoom("otherMode", 2, Props("tournement", 0));
        networkManager net = Matchmaking();
        Host.Frame();
        PlayerPrefs.SetInt("AnaaPara", 5000); // a tier left at once keeps no level
        net.tournementlevel1();
        net.geriMainMenu();

        // With tournemen back at 0, the quick race looks for rooms with LV 0.
        net.quickRace();
        Host.Frame(2);
        // After two frames no matching room has been found, so none is held.
        Assert.Null(PhotonNetwork.room);

        // A matching room appears, and the retry joins it as the second player.
        Host.PhotonRoom("waiting", 2, Props("quickRace", 0));
        Host.Frame(2);
        Assert.Equal("waiting", PhotonNetwork.room.name);
        Assert.Equal(2, PhotonNetwork.room.playerCount);
        Assert.Equal((0, 0), (Application.loadedLevel, Pref("tournemen"))); // the master picks the level

        net.geriMainMenu(); // a new search after a failed join searches again
        net.quickRace();
        Host.Frame(2);
        // Going back and pressing quick race again repeats the search and finds the same room.
        Assert.Equal("waiting", PhotonNetwork.room.name);
    }

    [Fact]
    public void JoiningAWaitingRoom_LoadsTheLevelItsMasterIsOn_AndSpawnsOurBike()
    {
        // Each mode gets a fresh host and a level-4 scene, since the joiner must load whatever
        // level the room's master is on.
        foreach (string mode in new[] { "quickRace", "tournement", "vs" })
        {
            Host.Reset();
            Transform prefab = BikePrefab().transform;
            // Level 4 is registered with the online race scene, so loading it spawns our bike
            // under Yunus.
            Host.Scene(4, "Race4", () => OnlineRaceScene(prefab));
            // The vs room's PA value equals the password typed below and its VS value the room
            // name; the other modes use quick-race level 0 or tournament level 1.
            Host.PhotonRoom("waiting", 2, mode == "vs" ? new Hashtable { { "MO", "vs" }, { "PA", "1234" }, { "VS", "Ali" } }
                : Props(mode, mode == "quickRace" ? 0 : 1), masterLevel: 4);
            networkManager net = Matchmaking();
            Host.Frame();
            if (mode == "quickRace") net.quickRace();
            else if (mode == "tournement") { PlayerPrefs.SetInt("AnaaPara", 5000); net.tournementlevel1(); }
            else
            {
                // vs first opens the room list. odaadi and sifre then take the typed name and
                // password before vsJoinOrCreate joins the room.
                net.vs();
                Host.Frame(2);
                net.roomName = Make("RoomName", null, typeof(Text)).GetComponent<Text>();
                net.password = Make("Password", null, typeof(Text)).GetComponent<Text>();
                (net.roomName.text, net.password.text) = ("Ali", "1234");
                net.odaadi();
                net.sifre();
                net.vsJoinOrCreate();
            }
            Host.Frame(4);

            Assert.Equal("waiting", PhotonNetwork.room.name);
            Assert.Equal(4, Application.loadedLevel);
            // Our bike's copy was spawned under Yunus in the loaded level.
            Assert.Equal("Player(Clone)", GameObject.Find("Yunus").transform.GetChild(0).name);
        }
    }

    [Fact]
    public void TournamentTiers_TakeTheirFeeOrShowFaild_AndMatchInARoomOfTheirLevel()
    {
        // Each tier's fee is tried one short and then seven over, so a paid fee leaves exactly 7.
        foreach ((int tier, int fee) in new[] { (1, 5000), (2, 30000), (3, 70000) })
        {
            Host.Reset();
            networkManager net = Matchmaking();
            Host.Frame();
            // The cast on the last branch gives the conditional a delegate type to convert the
            // method groups to.
            Action join = tier == 1 ? net.tournementlevel1 : tier == 2 ? net.tournementlevel2 : (Action)net.tournementlevel3;
            if (tier != 2) // tier 2's refusal is in the J26 test
            {
                PlayerPrefs.SetInt("AnaaPara", fee - 1);
                join();
                Assert.True(net.Faild.gameObject.activeSelf);
                // Refused: money and tier are unchanged and no connection was started.
                Assert.Equal((fee - 1, 0), (Pref("AnaaPara"), Pref("tournemen")));
                Assert.False(PhotonNetwork.connected);
            }

            PlayerPrefs.SetInt("AnaaPara", fee + 7);
            join();
            // Accepted: the fee is taken at once (fee + 7 - fee = 7) and tournemen is set to the
            // tier before any frame runs.
            Assert.Equal((7, tier), (Pref("AnaaPara"), Pref("tournemen")));
            Host.Frame(10);
            // The room reached, joined or created, carries mode tournement and an LV equal to the
            // tier.
            Assert.Equal("tournement", PhotonNetwork.room.customProperties["MO"]);
            Assert.Equal(tier, PhotonNetwork.room.customProperties["LV"]);
        }
    }

    [Fact]
    public void VersusRoomList_FillsItsSlotsWithVersusRoomsOnEveryUpdate_AndTheChosenNameAndPasswordJoinOne()
    {
        // Only the vs room should be listed; the quick room has another mode.
        Host.PhotonRoom("Ali", 2, new Hashtable { { "MO", "vs" }, { "PA", "1234" }, { "VS", "Ali" } });
        Host.PhotonRoom("quick", 2, Props("quickRace", 0));
        networkManager net = Matchmaking();
        Text[] names = new Text[3], joins = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            // Three slots under roomList, each with a Join text, prefilled with "old" so the test
            // can see every slot rewritten or cleared.
            names[i] = Make("Slot" + i, net.roomList.transform, typeof(Text)).GetComponent<Text>();
            joins[i] = Make("Join", names[i].transform, typeof(Text)).GetComponent<Text>();
            (names[i].text, joins[i].text) = ("old", "old");
        }
        Host.Frame();

        net.vs();
        Host.Frame(2);
        // One vs room: slot 0 is filled and the unused slots are cleared to empty.
        Assert.Equal(new[] { "Ali", "", "" }, names.Select(t => t.text));
        Assert.Equal(new[] { "join", "", "" }, joins.Select(t => t.text));

        // With no frame run, the new room still appears in slot 1, because the list is refilled on
        // each room-list update.
        Host.PhotonRoom("Veli", 2, new Hashtable { { "MO", "vs" }, { "PA", "" }, { "VS", "Veli" } });
        Assert.Equal(new[] { "Ali", "Veli", "" }, names.Select(t => t.text));
        Assert.Equal(new[] { "join", "join", "" }, joins.Select(t => t.text));
        // Listing rooms joins none of them.
        Assert.Null(PhotonNetwork.room);

        net.roomName = Make("RoomName", null, typeof(Text)).GetComponent<Text>();
        net.password = Make("Password", null, typeof(Text)).GetComponent<Text>();
        foreach (string password in new[] { "0000", "1234" }) // a refused password, then the right one on one press
        {
            (net.roomName.text, net.password.text) = ("Ali", password);
            net.odaadi();
            net.sifre();
            net.vsJoinOrCreate();
            Host.Frame(5);
        }
        // The refused password left us outside, and the right one joined the named room.
        Assert.Equal("Ali", PhotonNetwork.room.name);
    }

    [Fact]
    public void BackToTheMainMenu_StopsTheSearch()
    {
        networkManager net = Matchmaking();
        Host.Frame();
        net.quickRace();
        Host.Frame();

        // Leaving while the quick-race search is still under way.
        net.geriMainMenu();
        Host.Frame(10);
        Assert.Null(PhotonNetwork.room);
        Assert.False(PhotonNetwork.connected);
        Assert.Equal("Disconnected", net.connectionText.text);
        // Assert.True on a Unity object checks it is not destroyed; the menu's networkManager
        // survives going back.
        Assert.True(net);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void MultiLobby_CountsThePlayersOfEachMode_ShowsAFigureWhenFewAreOnline_AndConnectError()
    {
        // The last argument sets a player count. q1 counts 2 and q2 counts 1, which gives the
        // quick total of 3 alongside tournament 2 and vs 1.
        Host.PhotonRoom("q1", 2, Props("quickRace", 0), 2);
        Host.PhotonRoom("q2", 2, Props("quickRace", 0));
        Host.PhotonRoom("t1", 2, Props("tournement", 1), 2);
        Host.PhotonRoom("v1", 2, new Hashtable { { "MO", "vs" } });
        // The lobby's four Text targets are set while it is made.
        multiLobby lobby = Script<multiLobby>("Lobby", l =>
            (l.onlineQuick, l.onlineTournement, l.onlineVs, l.connectError) =
                (Make("Quick", null, typeof(Text)), Make("Tournament", null, typeof(Text)), Make("Vs", null, typeof(Text)), Make("Error", null, typeof(Text))));
        lobby.Sttart();
        // A little over a second lets the counts arrive after Sttart connects.
        Host.Run(1.1f);
        Assert.Equal(("3", "2", "1"), (Label("Quick"), Label("Tournament"), Label("Vs")));
        // A reconnect recounts the same totals instead of adding to them.
        PhotonNetwork.Disconnect(); // the lobby joined again
        PhotonNetwork.ConnectUsingSettings("1.0");
        Host.Run(1.1f);
        Assert.Equal(("3", "2", "1"), (Label("Quick"), Label("Tournament"), Label("Vs")));

        Host.Reset();
        Host.PhotonRoom("q1", 2, Props("quickRace", 0));
        lobby = Script<multiLobby>("Lobby", l =>
            (l.onlineQuick, l.onlineTournement, l.onlineVs, l.connectError) =
                (Make("Quick", null, typeof(Text)), Make("Tournament", null, typeof(Text)), Make("Vs", null, typeof(Text)), Make("Error", null, typeof(Text))));
        // The next connect fails, so Sttart shows "Connect Error!" and leaves all three counts
        // blank.
        Host.PhotonFailNextConnect();
        lobby.Sttart();
        Host.Frame(2);
        Assert.Equal(("Connect Error!", "", "", ""), (Label("Error"), Label("Quick"), Label("Tournament"), Label("Vs")));

        // A retry clears the error. With a single player online, quick and tournament each show a
        // figure between 5 and 14, while vs shows 0.
        lobby.Sttart();
        Host.Run(1.1f);
        Assert.Equal("", Label("Error"));
        Assert.InRange(int.Parse(Label("Quick")), 5, 14);
        Assert.InRange(int.Parse(Label("Tournament")), 5, 14);
        Assert.Equal("0", Label("Vs"));
    }

    // ---- J27 online race ----

    [Fact]
    public void J27_OnlineRace_SpawnsOurBike_StartsWithTheOpponent_AndPaysTheTierOnceWhenTheyDrop()
    {
        // Tier 1 and 100 money; the later drop pays 15000, giving 15100.
        PlayerPrefs.SetInt("tournemen", 1);
        PlayerPrefs.SetInt("AnaaPara", 100);
        photonn race = OnlineRace();
        Transform ours = race.Yunuss.GetChild(0);
        gerisayim countdown = race.canvas.GetComponent<gerisayim>();
        // With Check unset, our bike spawns at the race object's position, one unit over
        // checkpoint 0.
        Assert.Equal(Checkpoint0 + Vector3.up, ours.position);
        // On spawn, every follower in the scene is pointed at our bike.
        Assert.Same(ours, race.Cameraaa.GetComponent<S1smootFollow2D>().MotorAna);
        Assert.Same(ours, countdown.MotorAna);
        Assert.Same(ours, race.scriptler[1].GetComponent<a4trampolin>().motor);
        Assert.Same(ours, race.scriptler[1].GetComponent<s4banthiz>().kasa);
        // Alone in the room, the waiting panel shows.
        Assert.True(race.waiting.activeSelf);

        Opponent(race);
        // The opponent's arrival hides the panel, starts the countdown and retargets the camera
        // without moving our bike.
        Assert.False(race.waiting.activeSelf);
        Assert.True(countdown.start);
        Assert.Equal(Checkpoint0 + Vector3.up, ours.position);
        Assert.Same(ours.Find("Motor0/cameraTarget"), race.Cameraaa.GetComponent<S1smootFollow2D>().target);

        Host.Run(3.8f);
        // GO shows by 3.8 s, but Motor1 on our chassis stays off until somewhere before 4.2 s,
        // when basladi is also set to 1.
        Assert.Equal("GO", countdown.Gerisay.text);
        Assert.False(ours.GetChild(0).GetComponent<Motor1>().enabled);
        Host.Run(0.4f);
        Assert.True(ours.GetChild(0).GetComponent<Motor1>().enabled);
        Assert.Equal(1, Pref("basladi"));

        // A drop after the start pays tier 1's 15000 once: 100 + 15000 = 15100.
        Host.PhotonPlayerLeaves();
        Host.Frame(10);
        Assert.Equal(15100, Pref("AnaaPara"));
        Assert.Equal("prize 15000", race.waiting.transform.GetChild(0).GetComponent<Text>().text);
        // The panel shows the prize and the connection-lost note, and we are disconnected as well.
        Assert.Equal("connection lost. please wait", race.waiting.transform.GetChild(5).GetChild(0).GetComponent<Text>().text);
        Assert.False(PhotonNetwork.connected);
        Assert.False(race.reklemBekle.gameObject.activeSelf);
        // About three seconds later the advert wait appears, and the money shows no second
        // payment.
        Host.Run(3f);
        Assert.True(race.reklemBekle.gameObject.activeSelf);
        Assert.Equal(15100, Pref("AnaaPara"));
    }

    [Fact]
    public void Photonn_SpawnsOurBikeAtCheckpointCheckAndItsColliderCentre()
    {
        PlayerPrefs.SetInt("Check", 1);
        photonn race = OnlineRace();
        // Check = 1 picks checkpoint 1; its centre (0, 2, 0) from OnlineRaceScene gives (45, 2,
        // 0).
        Assert.Equal(Checkpoint1 + new Vector3(0, 2, 0), race.Yunuss.GetChild(0).position);
    }

    [Fact]
    public void Photonn_StartsTheCountdownOnlyWithTwoPlayersIn()
    {
        photonn race = OnlineRace();
        // A body on layer 16 entering the start trigger sets photonn.start. With only one player
        // in, though, the panel stays up and the countdown waits.
        Rigidbody remotePart = Body("Rakip");
        remotePart.gameObject.layer = 16;
        MoveInto(remotePart, race);
        Host.Frame();
        Assert.True(race.start);
        Assert.True(race.waiting.activeSelf);
        Assert.False(race.canvas.GetComponent<gerisayim>().start);

        // The second player's join is what starts the countdown.
        Host.PhotonPlayerJoins();
        Host.Frame();
        Assert.False(race.waiting.activeSelf);
        Assert.True(race.canvas.GetComponent<gerisayim>().start);
    }

    [Fact]
    public void Photonn_PaysEachTiersPrizeForADropAfterTheStart_AndNothingForADropBefore()
    {
        // Drops at 4.2 s come after the start, so tier 2 pays 60000 and tier 3 pays 120000. A drop
        // at 2 s comes before GO and pays nothing. Money is unset after Reset, so the balance
        // equals the prize.
        foreach ((int tier, float dropAt, int prize) in new[] { (2, 4.2f, 60000), (3, 4.2f, 120000), (3, 2f, 0) })
        {
            Host.Reset();
            PlayerPrefs.SetInt("tournemen", tier);
            photonn race = OnlineRace();
            Opponent(race);
            Host.Run(dropAt);
            Host.PhotonPlayerLeaves();
            Host.Run(5f);
            Assert.Equal(prize, Pref("AnaaPara"));
            // In every case the room is left.
            Assert.Null(PhotonNetwork.room);
        }
    }

    [Fact]
    public void Kontirolibir_StripsTheOpponentsBike_KeepsOursWhole_AndHandsOnlyOursToFinish()
    {
        photonn race = OnlineRace();
        // ours is the chassis under our bike; theirs is the first chassis of the opponent's copy.
        Transform ours = race.Yunuss.GetChild(0).GetChild(0), theirs = Opponent(race).transform.GetChild(0);

        Assert.Same(ours, GameObject.Find("Finish").GetComponent<finish>().Motor);
        // Every transform in their chassis is moved to layer 16, and none of ours is.
        Assert.All(theirs.GetComponentsInChildren<Transform>(), t => Assert.Equal(16, t.gameObject.layer));
        Assert.DoesNotContain(ours.GetComponentsInChildren<Transform>(), t => t.gameObject.layer == 16);
        // Component types that must stay on ours and be gone from theirs.
        Type[] stripped = { typeof(onCollision), typeof(LookAtIK), typeof(Biker1), typeof(wheelIsGround_New), typeof(maksimum),
            typeof(gidonRef), typeof(gulme), typeof(FullBodyBipedIK), typeof(ConfigurableJoint), typeof(FixedJoint) };
        Type[] kept = ours.GetComponentsInChildren<Component>().Select(c => c.GetType()).ToArray();
        Type[] left = theirs.GetComponentsInChildren<Component>().Select(c => c.GetType()).ToArray();
        // Except being empty means every listed type is still on ours; Intersect being empty means
        // none is left on theirs.
        Assert.Empty(stripped.Except(kept));
        Assert.Empty(stripped.Intersect(left));
        // These names stay as they are on ours and get a trailing 1 on theirs.
        string[] renamed = { "gulme", "AdamCom", "SONADAM (1)", "mixamorig:Hips", "ArkaAgırlık", "GameObjectOrta" };
        Assert.Empty(renamed.Except(ours.GetComponentsInChildren<Transform>().Select(t => t.name)));
        Assert.Empty(renamed.Select(n => n + "1").Except(theirs.GetComponentsInChildren<Transform>().Select(t => t.name)));
        // Their copy also loses the joint objects' Rigidbodies, and its Motor1 is off.
        Assert.Null(theirs.Find("AdamCom1").GetComponent<Rigidbody>());
        Assert.Null(theirs.Find("GameObjectOrta1").GetComponent<Rigidbody>());
        Assert.NotNull(ours.Find("AdamCom").GetComponent<Rigidbody>());
        Assert.False(theirs.GetComponent<Motor1>().enabled);
    }

    [Fact]
    public void Motorsec_OurBikeStreamsTheChosenParts_AndTheOpponentsCopyShowsWhatItReceives()
    {
        PlayerPrefs.SetInt("SecilenChassis", 2);
        PlayerPrefs.SetInt("SecilenRims", 1);
        PlayerPrefs.SetInt("SecilenClothes", 1);
        photonn race = OnlineRace();
        Transform ours = race.Yunuss.GetChild(0), theirs = Opponent(race).transform;
        // Chassis 2, rims 1 and clothes 1: our bike shows chassis 2 from spawn.
        Assert.True(ours.GetChild(2).gameObject.activeSelf);

        object[] sent = Host.PhotonStreamed(ours.gameObject);
        // The first two streamed values are the pose, and the rest are the chosen chassis, rims
        // and clothes.
        Assert.Equal(new object[] { 2, 1, 1 }, sent.Skip(2));
        // Their copy still shows chassis 0 from the first stream sent in Opponent.
        Assert.True(theirs.GetChild(0).gameObject.activeSelf);
        Host.PhotonReceive(theirs.gameObject, sent);
        Host.Frame();
        // After receiving our stream, only chassis 2 is shown.
        Assert.Equal(new[] { false, false, true, false, false, false }, Enumerable.Range(0, 6).Select(i => theirs.GetChild(i).gameObject.activeSelf));
        Transform bike = theirs.GetChild(2);
        // On wheel children 4 and 5, rims 1 shows the second rim (Jant1) and hides Jant0.
        Assert.Equal(new[] { false, true, false, true }, new[] { 4, 5 }.SelectMany(w => new[] { bike.GetChild(w).GetChild(0), bike.GetChild(w).GetChild(1) }).Select(j => j.gameObject.activeSelf));
        // Clothes 1 selects the material named Blue.
        Assert.Equal("Blue", bike.GetChild(7).GetChild(7).GetChild(0).GetChild(0).GetChild(1).GetComponent<Renderer>().sharedMaterial.name);
    }

    [Fact]
    public void SceneManager_HoldsOurRiderUntilTheOpponentComes_AndLeavesWhenTheyDrop()
    {
        sceneManager spawn = RiderRace();
        // Found by its clone name; the spawn happened in RiderRace's frame.
        GameObject ours = GameObject.Find("Rider(Clone)"), waiting = GameObject.Find("Waiting");
        Host.Frame();
        Assert.True(waiting.activeSelf);
        Assert.False(ours.GetComponent<CharacterController>().enabled);
        // Alone in the room, our rider waits: the panel shows, its CharacterController is off, and
        // the text reads the room name and then Joined.
        Assert.Equal("race\nJoined", spawn.connectionText.text);

        Host.PhotonPlayerJoins();
        Host.Frame();
        Assert.False(waiting.activeSelf);
        // The opponent's join hides the panel and lets our rider move.
        Assert.True(ours.GetComponent<CharacterController>().enabled);

        Host.PhotonPlayerLeaves();
        Host.Frame();
        Assert.Null(PhotonNetwork.room);
        Assert.False(PhotonNetwork.connected);
        // A drop leaves the room, disconnects and destroys our rider; a destroyed Unity object
        // compares as false.
        Assert.False(ours);
        Host.Frame();
        // A further frame must log no exception from anything still referring to the destroyed
        // rider.
        Assert.DoesNotContain(Host.Log, l => l.StartsWith("Exception"));
    }

    [Fact]
    public void PoseNameAndLabel_TheOpponentsCopyTakesWhatItsOwnerSent_OursKeepsItsOwnAndSendsIt()
    {
        PlayerPrefs.SetString("OyuncuAdi", "Ali");
        RiderRace();
        Transform ours = GameObject.Find("Rider(Clone)").transform;
        Host.PhotonPlayerJoins();
        Transform theirs = Host.PhotonRemoteCopy("Rider", Vector3.zero, Quaternion.identity).transform;
        Host.Frame();

        // Their Body receives position (5, 0, 0), a 30 degree turn about z, and the name Veli.
        Host.PhotonReceive(theirs.Find("Body").gameObject, new Vector3(5, 0, 0), Quaternion.Euler(0, 0, 30), "Veli");
        ours.Find("Body").position = new Vector3(3, 0, 0);
        ours.Find("Label").localPosition = theirs.Find("Label").localPosition = Vector3.up;
        Host.Frame();

        // One frame moves their body only part of the way, the same 4 percent on both: x goes 0.04
        // × 5 = 0.2 and the z angle 0.04 × 30 = 1.2.
        Assert.Equal(0.2f, theirs.Find("Body").position.x, 4);
        Assert.Equal(1.2f, theirs.Find("Body").eulerAngles.z, 1);
        // Their name goes to rakipismim and to their label, which is tinted cyan.
        Assert.Equal(("Veli", "Veli", Color.cyan), (Label("rakipismim"), theirs.Find("Label/Name").GetComponent<TextMesh>().text, theirs.Find("Label/Name").GetComponent<TextMesh>().color));
        // Their label is pinned back to zero local position, while ours keeps the Vector3.up it
        // was given.
        Assert.Equal(Vector3.zero, theirs.Find("Label").localPosition);

        Assert.Equal(new Vector3(3, 0, 0), ours.Find("Body").position);
        Assert.Equal(("Ali", "Ali", Color.yellow), (Label("kendiismim"), ours.Find("Label/Name").GetComponent<TextMesh>().text, ours.Find("Label/Name").GetComponent<TextMesh>().color));
        Assert.Equal(Vector3.up, ours.Find("Label").localPosition);
        // Ours streams its own pose and name and ignores nothing it did not receive.
        Assert.Equal(new object[] { new Vector3(3, 0, 0), Quaternion.identity, "Ali" }, Host.PhotonStreamed(ours.Find("Body").gameObject));
    }
}
