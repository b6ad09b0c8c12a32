using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J26-J27: online play through the Photon stand-in.</summary>
public class OnlineTests : GameTest
{
    /// <summary>The multiplayer menu's matchmaking object with its texts and failure panel.</summary>
    static networkManager Matchmaking()
    {
        networkManager net = null;
        Host.Build(() =>
        {
            net = Make("NetworkManager").AddComponent<networkManager>();
            net.connectionText = Make("ConnectionText").AddComponent<Text>();
            net.roomList = Make("RoomList").AddComponent<Text>();
            net.Faild = Make("Faild").transform;
            net.Faild.gameObject.SetActive(false);
        });
        return net;
    }

    [Fact]
    public void J26_QuickRaceWithoutAMatchingRoom_CreatesItsOwnAndLoadsALevel_AndATierNeedsItsFee()
    {
        Host.PhotonRoom("tierRoom", 2, new ExitGames.Client.Photon.Hashtable { { "MO", "tournement" }, { "LV", 1 } });
        networkManager net = Matchmaking();
        Host.Frame();

        net.quickRace();
        Host.Frame(10);

        Assert.NotNull(PhotonNetwork.room);
        Assert.NotEqual("tierRoom", PhotonNetwork.room.name);
        Assert.Equal("quickRace", PhotonNetwork.room.customProperties["MO"]);
        Assert.InRange(Application.loadedLevel, 1, 9);

        Host.Reset();
        net = Matchmaking();
        PlayerPrefs.SetInt("AnaaPara", 29999);
        net.tournementlevel2();
        Assert.True(net.Faild.gameObject.activeSelf);
        Assert.Equal(29999, PlayerPrefs.GetInt("AnaaPara"));
        Assert.Equal(0, PlayerPrefs.GetInt("tournemen"));
    }
}
