// Stand-in for Photon PUN's PhotonNetwork (a game server, not rebuilt): an in-process cloud. Rooms and
// players are held in memory; the client connects, joins the lobby, lists rooms, joins a random matching
// room or creates one, leaves, disconnects, loads levels through Application (the master client's level
// followed by a client that joins, with automaticallySyncScene), and instantiates and
// destroys networked copies of registered prefabs. PUN's callbacks go to the scene's scripts by name
// (Engine.Broadcast). Plain own code; the other side (rooms, other players) is set up by HostPhoton.cs.
//
// When callbacks come: as from a server, the answer to a call never comes inside the call. It is queued
// and delivered when PUN's own object ("PhotonMono", kept across loads, the first object to update) runs
// its Update: in the next frame for a call made from a script's Update or from a button between frames
// (in the same frame for a call made from Start). What the callbacks call in turn is answered a frame
// later: one server round trip a frame. So a script that joins a room from OnJoinedLobby, or retries from
// OnPhotonRandomJoinFailed, works as with the real server and never recurses. Disconnect ends the
// connection at once (its OnDisconnectedFromPhoton comes later) and drops the answers still owed on it.
// What the host does for the other side (rooms put in the cloud, other players, their copies and
// streams) happens at once, callbacks included.
using System;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using UnityEngine;

/// <summary>What the client is doing, as connectionStateDetailed reports it.</summary>
public enum ClientState
{
    PeerCreated, ConnectingToMasterserver, ConnectedToMaster, JoinedLobby, Joining, Joined, Leaving, Disconnected
}

/// <summary>The connection under PhotonNetwork.</summary>
public class NetworkingPeer
{
    /// <summary>Sends what the client queued. Calls reach the in-process cloud at once, so nothing waits
    /// to be sent; it answers whether the cloud still owes answers.</summary>
    public bool SendOutgoingCommands() => PhotonNetwork.pending.Count > 0;
}

/// <summary>PUN's own object: kept across loads and first to update, it delivers what the cloud sent.</summary>
internal sealed class PhotonHandler : MonoBehaviour
{
    void Update() => PhotonNetwork.Dispatch();
}

public static class PhotonNetwork
{
    // The cloud.
    internal static readonly List<Room> rooms = new List<Room>();
    internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
    // This client.
    internal static PhotonPlayer local = new PhotonPlayer("");
    internal static Room current;
    internal static ClientState state;
    internal static bool inLobby, failNextConnect;
    internal static readonly List<GameObject> instantiated = new List<GameObject>();
    internal static readonly List<(Action answer, int connection)> pending = new List<(Action, int)>();
    static int connection;
    static int roomNames;
    static System.Random cloudRandom = new System.Random(0);
    static GameObject handler;

    /// <summary>Joins the lobby on connecting (then OnJoinedLobby instead of OnConnectedToMaster), and
    /// again on leaving a room. On by default, as in PUN.</summary>
    public static bool autoJoinLobby { get; set; } = true;
    public static bool automaticallySyncScene { get; set; }
    public static string playerName { get => local.name; set => local.name = value ?? ""; }
    public static ClientState connectionStateDetailed => state;
    /// <summary>From the master server's answer until Disconnect.</summary>
    public static bool connected => state >= ClientState.ConnectedToMaster && state <= ClientState.Leaving;
    public static NetworkingPeer networkingPeer { get; } = new NetworkingPeer();
    /// <summary>The room we are in, or null.</summary>
    public static Room room => current;
    /// <summary>The players of our room by number; outside a room, only us.</summary>
    public static PhotonPlayer[] playerList => current == null ? new[] { local } : current.players.OrderBy(p => p.ID).ToArray();
    /// <summary>Players online: those in the cloud's rooms, and us while connected outside a room.</summary>
    public static int countOfPlayers => connected ? rooms.Sum(r => r.players.Count) + (current == null ? 1 : 0) : 0;

    internal static bool IsMasterOrAlone => current == null || ReferenceEquals(current.master, local);
    /// <summary>Whether we are our room's master client (false outside a room).</summary>
    public static bool isMasterClient => current != null && ReferenceEquals(current.master, local);

    // ---- connection and lobby ----
    /// <summary>Connects; the answer is OnJoinedLobby (autoJoinLobby) or OnConnectedToMaster, or, when the
    /// host made this connection fail, OnFailedToConnectToPhoton then OnDisconnectedFromPhoton.</summary>
    public static bool ConnectUsingSettings(string gameVersion)
    {
        if (state != ClientState.PeerCreated && state != ClientState.Disconnected)
        {
            Debug.LogError("ConnectUsingSettings: can only connect while disconnected; the state is " + state + ".");
            return false;
        }
        state = ClientState.ConnectingToMasterserver;
        bool fail = failNextConnect;
        failNextConnect = false;
        Answer(() =>
        {
            if (fail)
            {
                state = ClientState.Disconnected;
                Engine.Broadcast("OnFailedToConnectToPhoton");
                Engine.Broadcast("OnDisconnectedFromPhoton");
                return;
            }
            state = ClientState.ConnectedToMaster;
            if (autoJoinLobby) EnterLobby();
            else Engine.Broadcast("OnConnectedToMaster");
        });
        return true;
    }

    /// <summary>Ends the connection at once (leaving the room, whose network copies go); the answers owed
    /// on it are dropped, and OnDisconnectedFromPhoton comes. Nothing happens when already disconnected.</summary>
    public static void Disconnect()
    {
        if (state == ClientState.PeerCreated || state == ClientState.Disconnected) return;
        if (current != null) ExitRoom();
        inLobby = false;
        state = ClientState.Disconnected;
        connection++;
        Notice(() => Engine.Broadcast("OnDisconnectedFromPhoton"));
    }

    public static bool JoinLobby()
    {
        if (!OnMaster("JoinLobby")) return false;
        Answer(EnterLobby);
        return true;
    }

    static void EnterLobby()
    {
        inLobby = true;
        if (state == ClientState.ConnectedToMaster) state = ClientState.JoinedLobby;
        Engine.Broadcast("OnJoinedLobby");
        if (inLobby) Engine.Broadcast("OnReceivedRoomListUpdate");
    }

    /// <summary>The rooms the lobby lists (visible ones, with their lobby properties); empty outside the lobby.</summary>
    public static RoomInfo[] GetRoomList() =>
        inLobby ? rooms.Where(r => r.visible).Select(r => r.Listing()).ToArray() : new RoomInfo[0];

    // ---- rooms ----
    /// <summary>Joins, at random, a listed room with space whose lobby properties hold every expected one
    /// (and of that size, unless 0): OnJoinedRoom, or OnPhotonRandomJoinFailed when there is none.</summary>
    public static bool JoinRandomRoom(Hashtable expectedCustomRoomProperties, byte expectedMaxPlayers)
    {
        if (!OnMaster("JoinRandomRoom")) return false;
        Hashtable expected = expectedCustomRoomProperties?.Copy() ?? new Hashtable();
        state = ClientState.Joining;
        Answer(() =>
        {
            List<Room> matching = rooms.Where(r => r.visible && r.HasSpace
                && (expectedMaxPlayers == 0 || r.maxPlayers == expectedMaxPlayers)
                && expected.All(e => r.lobbyKeys.Contains(e.Key as string) && Equals(r.customProperties[e.Key], e.Value))).ToList();
            if (matching.Count == 0)
            {
                state = inLobby ? ClientState.JoinedLobby : ClientState.ConnectedToMaster;
                Engine.Broadcast("OnPhotonRandomJoinFailed");
                return;
            }
            Enter(matching[cloudRandom.Next(matching.Count)]);
            // With automaticallySyncScene, a client entering a room loads the level its master client loaded.
            if (automaticallySyncScene && current.loadedLevel != null) Application.LoadLevel(current.loadedLevel.Value);
            Engine.Broadcast("OnJoinedRoom");
        });
        return true;
    }

    /// <summary>Creates a room with the options (the cloud names it when the name is empty) and joins it as
    /// its master client: OnJoinedRoom, or OnPhotonCreateRoomFailed when the name is taken.</summary>
    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        if (!OnMaster("CreateRoom")) return false;
        RoomOptions options = roomOptions ?? new RoomOptions();
        Hashtable properties = options.customRoomProperties?.Copy() ?? new Hashtable();
        string[] lobbyKeys = (string[])options.customRoomPropertiesForLobby?.Clone();
        state = ClientState.Joining;
        Answer(() =>
        {
            string name = roomName;
            if (string.IsNullOrEmpty(name))
                do name = "room" + ++roomNames; while (rooms.Any(r => r.name == name));
            if (rooms.Any(r => r.name == name))
            {
                state = inLobby ? ClientState.JoinedLobby : ClientState.ConnectedToMaster;
                Engine.Broadcast("OnPhotonCreateRoomFailed");
                return;
            }
            var created = new Room(name, options.maxPlayers, properties, lobbyKeys, options.isVisible);
            rooms.Add(created);
            Enter(created);
            Engine.Broadcast("OnJoinedRoom");
        });
        return true;
    }

    /// <summary>Leaves the room: our network copies and the other players' go, and we are back on the
    /// master server (OnJoinedLobby with autoJoinLobby, else OnConnectedToMaster).</summary>
    public static bool LeaveRoom()
    {
        if (current == null || state != ClientState.Joined)
        {
            Debug.LogWarning("LeaveRoom: not in a room; the state is " + state + ".");
            return false;
        }
        state = ClientState.Leaving;
        Answer(() =>
        {
            ExitRoom();
            state = ClientState.ConnectedToMaster;
            if (autoJoinLobby) EnterLobby();
            else Engine.Broadcast("OnConnectedToMaster");
        });
        return true;
    }

    /// <summary>Loads a level through Application.LoadLevel (at the end of the frame). The master client, with
    /// automaticallySyncScene, keeps it on the room as the level the players who join load.</summary>
    public static void LoadLevel(int levelNumber)
    {
        if (automaticallySyncScene && isMasterClient) current.loadedLevel = levelNumber;
        Application.LoadLevel(levelNumber);
    }

    // ---- networked objects ----
    /// <summary>A copy of the prefab registered under that name (or a GameObject under Resources), whose
    /// PhotonViews are ours; its scripts get Awake, then OnPhotonInstantiate. Only in a room.</summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
    {
        if (current == null)
        {
            Debug.LogError("PhotonNetwork.Instantiate(" + prefabName + "): not in a room.");
            return null;
        }
        return Spawn(prefabName, position, rotation, local);
    }

    /// <summary>Destroys a networked object of ours (at the end of the frame); another player's is kept.</summary>
    public static void Destroy(GameObject targetGo)
    {
        PhotonView view = targetGo == null ? null : targetGo.GetComponentsInChildren<PhotonView>(true).FirstOrDefault();
        if (view == null)
        {
            Debug.LogError("PhotonNetwork.Destroy: " + (targetGo == null ? "the object is null." : "'" + targetGo.name + "' has no PhotonView."));
            return;
        }
        if (!view.isMine)
        {
            Debug.LogError("PhotonNetwork.Destroy: '" + targetGo.name + "' belongs to " + view.owner + ".");
            return;
        }
        instantiated.RemoveAll(g => ReferenceEquals(g, targetGo));
        UnityEngine.Object.Destroy(targetGo);
    }

    internal static GameObject Spawn(string prefabName, Vector3 position, Quaternion rotation, PhotonPlayer owner)
    {
        GameObject prefab = null;
        if (prefabName != null && !prefabs.TryGetValue(prefabName, out prefab))
            prefab = Resources.Load(prefabName, typeof(GameObject)) as GameObject;
        if (prefab == null)
        {
            Debug.LogError("PhotonNetwork.Instantiate: no prefab is registered as '" + prefabName + "'.");
            return null;
        }
        if (prefab.GetComponentsInChildren<PhotonView>(true).Length == 0)
        {
            Debug.LogError("PhotonNetwork.Instantiate: the prefab '" + prefabName + "' has no PhotonView.");
            return null;
        }
        GameObject copy = null;
        // Owners are set before the copy's Awake, as the copy arrives with them.
        Engine.Build(() =>
        {
            copy = UnityEngine.Object.Instantiate(prefab, position, rotation);
            foreach (PhotonView view in copy.GetComponentsInChildren<PhotonView>(true)) view.owner = owner;
        });
        instantiated.Add(copy);
        Engine.SendToObject(copy, "OnPhotonInstantiate", new PhotonMessageInfo(owner));
        return copy;
    }

    // ---- inside ----
    static bool OnMaster(string call)
    {
        if (state == ClientState.ConnectedToMaster || state == ClientState.JoinedLobby) return true;
        Debug.LogError(call + ": only when connected outside a room, with no call waiting; the state is " + state + ".");
        return false;
    }

    internal static void Enter(Room target)
    {
        target.Add(local);
        current = target;
        inLobby = false;
        state = ClientState.Joined;
    }

    static void ExitRoom()
    {
        current.players.Remove(local);
        if (current.players.Count == 0) rooms.Remove(current);
        current = null;
        local.ID = -1;
        foreach (GameObject go in instantiated) if (go != null) UnityEngine.Object.Destroy(go);
        instantiated.Clear();
    }

    /// <summary>Another player leaves our room: their copies go, then OnPhotonPlayerDisconnected.</summary>
    internal static void Drop(PhotonPlayer player)
    {
        current.players.Remove(player);
        foreach (GameObject go in instantiated.Where(g => g != null && Owner(g) == player)) UnityEngine.Object.Destroy(go);
        instantiated.RemoveAll(g => g == null || Owner(g) == player);
        Engine.Broadcast("OnPhotonPlayerDisconnected", player);
    }

    static PhotonPlayer Owner(GameObject go) => go.GetComponentsInChildren<PhotonView>(true).FirstOrDefault()?.owner;

    /// <summary>Drops the answers owed on the connection (the host moved the client on by itself).</summary>
    internal static void DropAnswers() => connection++;

    static void Answer(Action answer) { pending.Add((answer, connection)); EnsureHandler(); }
    static void Notice(Action notice) { pending.Add((notice, -1)); EnsureHandler(); }

    /// <summary>Delivers what was queued before this call; what it queues in turn waits for the next.</summary>
    internal static void Dispatch()
    {
        var due = pending.ToList();
        pending.Clear();
        foreach ((Action answer, int owedOn) in due)
            if (owedOn < 0 || owedOn == connection) answer();
    }

    static void EnsureHandler()
    {
        if (handler != null) return;
        bool building = Engine.building, assets = Engine.creatingAssets;
        Engine.building = Engine.creatingAssets = false;
        try { handler = new GameObject("PhotonMono", typeof(PhotonHandler)); }
        finally { Engine.building = building; Engine.creatingAssets = assets; }
        UnityEngine.Object.DontDestroyOnLoad(handler);
        Engine.objects.Remove(handler);
        Engine.objects.Insert(0, handler);
    }

    internal static void Reset()
    {
        rooms.Clear(); prefabs.Clear(); instantiated.Clear(); pending.Clear();
        local = new PhotonPlayer("");
        current = null;
        state = ClientState.PeerCreated;
        inLobby = failNextConnect = false;
        connection = roomNames = 0;
        cloudRandom = new System.Random(0);
        handler = null;
        autoJoinLobby = true;
        automaticallySyncScene = false;
    }
}
