/*
 * Checks that a first start writes default records to PlayerPrefs and that a restart reads changed
 * records back into Config; a Japanese locale selects the Japanese texts.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartUpTests
{
    [Fact]
    public void FirstStartStoresTheDefaultsAndALaterStartReadsTheRecordsBack()
    {
        var phone = new Phone("ja_JP.UTF-8");
        Assert.Equal("エジプト古代遺跡ＤＣ３０１６", Config.courseName[1]);
        Assert.Equal("主催者になる", Config.MultiPeerMenu[1]);
        Assert.Equal(6, Config.courseLev[12]);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstFlg", 0));
        // Each of the 13 stored best times is 3601 on a first start.
        Assert.Equal(new int[13], System.Array.ConvertAll(PlayerPrefsX.GetIntArray("BestTime"), t => t - 3601));
        Assert.Equal(new bool[13], PlayerPrefsX.GetBoolArray("WinLose"));

        int[] best = (int[])Config.myBestTime.Clone();
        best[5] = 2345;
        PlayerPrefsX.SetIntArray("BestTime", best);
        bool[] won = new bool[13];
        won[5] = true;
        PlayerPrefsX.SetBoolArray("WinLose", won);
        PlayerPrefs.SetInt("GameId", 3);

        phone.Restart();
        Assert.Equal(2345, Config.myBestTime[5]);
        Assert.True(Config.myWinLose[5]);
        // A stored GameId of 3 reads back as gameMode.VR, and slot 4, left untouched, keeps 3601.
        Assert.Equal(Config.gameMode.VR, Config.gameId);
        Assert.Equal(3601, Config.myBestTime[4]);
    }
}
