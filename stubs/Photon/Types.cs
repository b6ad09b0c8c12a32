// Stand-in for Photon PUN (a game server, not rebuilt): the types the scripts name around PhotonNetwork:
// Photon.MonoBehaviour, PhotonView, PhotonStream, PhotonMessageInfo, PhotonPlayer, RoomInfo, Room,
// RoomOptions, TypedLobby, and ExitGames' Hashtable. Plain own code; the in-process cloud is in
// PhotonNetwork.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using UnityEngine;

namespace ExitGames.Client.Photon
{
    /// <summary>Photon's property table: keys and values of any type; a missing key reads as null.</summary>
    public class Hashtable : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get => TryGetValue(key, out object value) ? value : null;
            set => base[key] = value;
        }

        internal Hashtable Copy(Func<object, bool> keep = null)
        {
            var copy = new Hashtable();
            foreach (KeyValuePair<object, object> e in this)
                if (keep == null || keep(e.Key)) copy[e.Key] = e.Value;
            return copy;
        }
    }
}

namespace Photon
{
    /// <summary>A script of a networked object; its photonView is the PhotonView on the same object.</summary>
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView => GetComponent<PhotonView>();
    }
}

/// <summary>
/// Makes an object networked. A copy made by PhotonNetwork.Instantiate belongs to the player who made it
/// (ours, or another player's remote copy); a view on a scene object belongs to the room's master client
/// (to us when we are not in a room).
/// </summary>
public class PhotonView : MonoBehaviour
{
    internal PhotonPlayer owner;

    public bool isMine => owner != null ? ReferenceEquals(owner, PhotonNetwork.local) : PhotonNetwork.IsMasterOrAlone;

    // A plain Object.Instantiate copy is not a network copy: it is a scene view again.
    internal override void OnCloned() { base.OnCloned(); owner = null; }
}

/// <summary>The values a networked script sends (writing) or receives (reading) in OnPhotonSerializeView.</summary>
public class PhotonStream
{
    readonly List<object> values;
    int next;

    internal PhotonStream(bool writing, IEnumerable<object> received = null)
    {
        isWriting = writing;
        values = received?.ToList() ?? new List<object>();
    }

    public bool isWriting { get; }

    public void SendNext(object obj)
    {
        if (!isWriting) throw new InvalidOperationException("SendNext on a stream that is reading.");
        values.Add(obj);
    }

    /// <summary>The next value, in the order the owner sent them.</summary>
    public object ReceiveNext()
    {
        if (isWriting) throw new InvalidOperationException("ReceiveNext on a stream that is writing.");
        if (next >= values.Count) throw new InvalidOperationException("ReceiveNext: the stream holds only " + values.Count + " values.");
        return values[next++];
    }

    internal object[] Values => values.ToArray();
}

/// <summary>Who sent a network message.</summary>
public struct PhotonMessageInfo
{
    internal PhotonMessageInfo(PhotonPlayer sender) { this.sender = sender; }
    public PhotonPlayer sender { get; }
    public override string ToString() => "from " + sender;
}

/// <summary>A player in the cloud: its ID is its number in the room (-1 outside a room).</summary>
public class PhotonPlayer
{
    internal PhotonPlayer(string name) { this.name = name ?? ""; }
    public int ID { get; internal set; } = -1;
    public string name { get; internal set; }
    public override string ToString() => "player " + ID + " '" + name + "'";
}

/// <summary>A room as the lobby lists it: its name, player count and the properties shown in the lobby.</summary>
public class RoomInfo
{
    readonly int listedCount;

    internal RoomInfo(string name, int playerCount, Hashtable customProperties)
    {
        this.name = name;
        listedCount = playerCount;
        this.customProperties = customProperties;
    }

    public string name { get; }
    public virtual int playerCount => listedCount;
    public Hashtable customProperties { get; }
}

/// <summary>A room of the cloud, as its players see it: all its custom properties.</summary>
public class Room : RoomInfo
{
    internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
    internal readonly byte maxPlayers;
    internal readonly string[] lobbyKeys;
    internal readonly bool visible;
    /// <summary>The level the master client loaded with automaticallySyncScene, or null.</summary>
    internal int? loadedLevel;
    int lastId;

    internal Room(string name, byte maxPlayers, Hashtable properties, string[] lobbyKeys, bool visible)
        : base(name, 0, properties)
    {
        this.maxPlayers = maxPlayers;
        this.lobbyKeys = lobbyKeys ?? new string[0];
        this.visible = visible;
    }

    public override int playerCount => players.Count;

    /// <summary>The player with the lowest number: the room's master client.</summary>
    internal PhotonPlayer master => players.OrderBy(p => p.ID).FirstOrDefault();
    internal bool HasSpace => maxPlayers == 0 || players.Count < maxPlayers;
    internal PhotonPlayer Add(PhotonPlayer player) { player.ID = ++lastId; players.Add(player); return player; }
    internal RoomInfo Listing() => new RoomInfo(name, players.Count, customProperties.Copy(k => lobbyKeys.Contains(k as string)));
}

/// <summary>How CreateRoom makes a room: its size (0: no limit), whether the lobby lists it, its
/// properties and which of them the lobby shows (and random joins filter on).</summary>
public class RoomOptions
{
    public byte maxPlayers;
    public bool isVisible = true;
    public Hashtable customRoomProperties;
    public string[] customRoomPropertiesForLobby = new string[0];
}

/// <summary>A lobby; the cloud has one, the default.</summary>
public class TypedLobby
{
    public static readonly TypedLobby Default = new TypedLobby();
}
