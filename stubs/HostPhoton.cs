// The host's side of the Photon stand-in (PhotonNetwork.cs): what the cloud and the other online player
// do, which is not PUN API. It registers networked prefabs, puts rooms in the cloud, puts us in a room,
// brings another player in and takes them out, makes a connection fail, makes the other player's copies
// and hands them what that player streamed, and reads what our own objects stream. It acts at once,
// callbacks included. ResetOthers resets the state of the stand-ins for outside code.
using System;
using System.Linq;
using System.Reflection;
using ExitGames.Client.Photon;
using UnityEngine;

public static partial class Host
{
    static partial void ResetOthers()
    {
        PhotonNetwork.Reset();
        ReklamScript.interstitials = 0;
    }

    /// <summary>Registers a prefab under a name for PhotonNetwork.Instantiate (PUN finds it in Resources).</summary>
    public static void PhotonPrefab(string name, GameObject prefab) => PhotonNetwork.prefabs[name] = prefab;

    /// <summary>Puts a room in the cloud, listed in the lobby with all its properties, holding that many
    /// other players, its master client on the level given (a joining client that syncs the scene loads
    /// it); the lobby gets OnReceivedRoomListUpdate.</summary>
    public static Room PhotonRoom(string name, int maxPlayers, Hashtable properties = null, int playerCount = 1, int? masterLevel = null)
    {
        if (PhotonNetwork.rooms.Any(r => r.name == name)) throw new InvalidOperationException("The cloud already has a room '" + name + "'.");
        Hashtable props = properties?.Copy() ?? new Hashtable();
        var room = new Room(name, (byte)maxPlayers, props, props.Keys.OfType<string>().ToArray(), true);
        for (int i = 0; i < playerCount; i++) room.Add(new PhotonPlayer("player" + (i + 1)));
        room.loadedLevel = masterLevel;
        PhotonNetwork.rooms.Add(room);
        if (PhotonNetwork.inLobby) Engine.Broadcast("OnReceivedRoomListUpdate");
        return room;
    }

    /// <summary>Puts us, connected, in a room at once and without callbacks, as when a race scene starts
    /// after matchmaking: joins the cloud's room of that name, or makes it with us as master client.</summary>
    public static Room PhotonInRoom(string name = "room", int maxPlayers = 2)
    {
        if (PhotonNetwork.current != null) throw new InvalidOperationException("Already in room '" + PhotonNetwork.current.name + "'.");
        Room room = PhotonNetwork.rooms.FirstOrDefault(r => r.name == name);
        if (room == null) PhotonNetwork.rooms.Add(room = new Room(name, (byte)maxPlayers, new Hashtable(), new string[0], true));
        if (!room.HasSpace) throw new InvalidOperationException("Room '" + name + "' is full.");
        PhotonNetwork.DropAnswers();
        PhotonNetwork.Enter(room);
        return room;
    }

    /// <summary>Another player enters our room: OnPhotonPlayerConnected(player) goes to the scripts.</summary>
    public static PhotonPlayer PhotonPlayerJoins(string name = "rakip")
    {
        Room room = PhotonNetwork.current ?? throw new InvalidOperationException("Not in a room.");
        if (!room.HasSpace) throw new InvalidOperationException("Room '" + room.name + "' is full.");
        PhotonPlayer player = room.Add(new PhotonPlayer(name));
        Engine.Broadcast("OnPhotonPlayerConnected", player);
        return player;
    }

    /// <summary>Another player (the first other one when none is given) leaves our room: their copies go
    /// (at the end of the frame) and OnPhotonPlayerDisconnected(player) goes to the scripts.</summary>
    public static void PhotonPlayerLeaves(PhotonPlayer player = null)
    {
        PhotonNetwork.Drop(Other(player));
    }

    /// <summary>Makes the next ConnectUsingSettings fail: OnFailedToConnectToPhoton, then OnDisconnectedFromPhoton.</summary>
    public static void PhotonFailNextConnect() => PhotonNetwork.failNextConnect = true;

    /// <summary>Our copy of a registered prefab that another player (the first other one when none is
    /// given) instantiated: its PhotonViews are that player's, not ours.</summary>
    public static GameObject PhotonRemoteCopy(string prefabName, Vector3 position, Quaternion rotation, PhotonPlayer owner = null) =>
        PhotonNetwork.Spawn(prefabName, position, rotation, Other(owner));

    /// <summary>Hands another player's copy what its owner streamed: each script on that object gets
    /// OnPhotonSerializeView with a reading stream, in component order, reading on through the values.</summary>
    public static void PhotonReceive(GameObject copy, params object[] values)
    {
        PhotonView view = copy.GetComponent<PhotonView>();
        if (view == null || view.isMine) throw new InvalidOperationException("'" + copy.name + "' is not another player's copy.");
        Serialize(copy, new PhotonStream(false, values), view.owner);
    }

    /// <summary>What our own networked object streams: each script on it gets OnPhotonSerializeView with a
    /// writing stream, in component order; the values written.</summary>
    public static object[] PhotonStreamed(GameObject ours)
    {
        PhotonView view = ours.GetComponent<PhotonView>();
        if (view == null || !view.isMine) throw new InvalidOperationException("'" + ours.name + "' is not ours.");
        var stream = new PhotonStream(true);
        Serialize(ours, stream, PhotonNetwork.local);
        return stream.Values;
    }

    static PhotonPlayer Other(PhotonPlayer player)
    {
        Room room = PhotonNetwork.current ?? throw new InvalidOperationException("Not in a room.");
        PhotonPlayer other = player ?? room.players.FirstOrDefault(p => p != PhotonNetwork.local);
        if (other == null || other == PhotonNetwork.local || !room.players.Contains(other))
            throw new InvalidOperationException("No such other player in room '" + room.name + "'.");
        return other;
    }

    static void Serialize(GameObject go, PhotonStream stream, PhotonPlayer sender)
    {
        var info = new PhotonMessageInfo(sender);
        foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = null;
            for (Type t = script.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod("OnPhotonSerializeView", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                    null, new[] { typeof(PhotonStream), typeof(PhotonMessageInfo) }, null);
            if (m == null) continue;
            try { m.Invoke(script, new object[] { stream, info }); }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
        }
    }
}
