/*
 * Tests the rewarded-video and interstitial ads in the menu and at a level's end by driving the
 * game through Device. Each test starts a fresh game, and NoAds runs as the setUp hook before the
 * menu starts, blanking the AdMob and/or Unity ad ids on the ReklamStart component. The tests then
 * check which video button is up, the coins added to the "para" preference and the labels, and the
 * "Ad: ..." lines the game prints.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdTests
{
    /// <summary>Leaves ad ids empty in the menu, so that service has no ad to load.</summary>
    static void NoAds(bool admob, bool unity)
    {
        var reklam = Device.Find("ReklamStart").GetComponent<ReklamStart>();
        // A chained assignment clears both AdMob ids, video and gecis, together.
        if (admob) reklam.admob_video = reklam.admob_gecis = "";
        if (unity) reklam.unity_video_adroid = "";
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void MenuVideoPays250WhileAnAdIsThere(bool unityAds)
    {
        // The save starts with 300 coins. With unityAds set, the AdMob ids are blanked and the
        // build is a release, so only Unity Ads has a video to give.
        Device.Start("{\"Float\":{\"para\":300}}", setUp: () => NoAds(admob: unityAds, unity: false), release: unityAds);
        var reklam = Device.Find("ReklamMenager").GetComponent<ReklamMenager>();

        Device.Do("wait 0.1");
        Assert.True(reklam.videoAktif.activeSelf);
        Assert.False(reklam.videoPasif.activeSelf);
        // The label shows the reward offered, not the balance: 300 saved + 250 = 550 after the
        // click.
        Assert.Equal("250", Device.Text("Para"));

        Device.Do("click VideoAktif", "wait 0.1");
        Assert.Equal(550, PlayerPrefs.GetFloat("para"));
        Assert.Equal("550", Device.Text("GenelPara"));
        Assert.Equal("550", Device.Text("SatisGenelPara"));
        var shop = Device.Find("GameMenager").GetComponent<ShopMenager>();
        // At 550 coins the first two shop items are affordable and the third is not, as with 500
        // in the menu shop test.
        Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(shop.satisButonlari, button => button.interactable));
        var button = SoundManager.Instance.butonKaynak;
        Assert.True(button.isPlaying && button.clip.name == "buton");
        Assert.True(reklam.videoAktif.activeSelf);
        // AdMob's rewarded video stays loaded only when its ids were left in place.
        Assert.Equal(!unityAds, ReklamStart.rewardBasedVideo.IsLoaded());
        Assert.True(Advertisement.IsReady());
        // A second click prints the Unity Ads line, showing the button is still live and which
        // service served it.
        if (unityAds) Assert.Contains("Ad: Unity Ads video", Device.Output(() => Device.Do("click VideoAktif")));
    }

    [Fact]
    public void MenuVideoButtonIsOffWithNoAd()
    {
        // With both services blanked, nothing loads, so the passive button stands in for the
        // active one.
        Device.Start(setUp: () => NoAds(admob: true, unity: true));
        var reklam = Device.Find("ReklamMenager").GetComponent<ReklamMenager>();

        Device.Do("wait 0.1");
        Assert.False(reklam.videoAktif.activeSelf);
        Assert.True(reklam.videoPasif.activeSelf);
    }

    [Theory]
    [InlineData(false, false, "KazanilanPara", "450")]
    [InlineData(true, true, "KaybedilenPara", "250")]
    public void LevelEndVideoShowsOnceAndPaysOnThePanelUp(bool lose, bool unityAds, string coins, string paid)
    {
        var manager = Device.Level(setUp: () => NoAds(admob: unityAds, unity: false), release: unityAds);
        var reklam = Device.Find("ReklamMenagerLevel").GetComponent<ReklamMenagerLevel>();
        // A loss shows the game-over button, a win the normal one; the other one must stay hidden.
        var up = lose ? reklam.videoAktifGameOver : reklam.videoAktif;
        // Zeroing floors 0 and 1 of the player's tower loses the level, and of the enemy's tower
        // wins it.
        for (int i = 0; i < 2; i++)
            if (lose) Device.Ben(manager, i).live_strong = 0;
            else Device.Dusman(manager, i).live_strong = 0;

        Device.Do("wait 0.3");
        Assert.True(up.activeSelf);
        Assert.False((lose ? reklam.videoAktif : reklam.videoAktifGameOver).activeSelf);

        Device.Do("click " + up.name, "wait 0.3");
        // A win pays 200 and a loss 0, so with the 250 reward the panel reads 450 or 250. The save
        // held no coins, so "para" ends at the same figure.
        Assert.Equal(paid, Device.Text(coins));
        Assert.Equal(float.Parse(paid), PlayerPrefs.GetFloat("para"));
        // The button hides after paying, so the video is offered once per panel.
        Assert.False(up.activeSelf);
        if (!unityAds) return;
        // Replaying and losing again shows the Unity video is offered on the game-over panel of a
        // new round. The click goes by name, not through the object held from the earlier scene.
        Device.Do("click ReplayLevel", "wait 0.2");
        manager = Device.Find("GameMenager").GetComponent<GameMenager>();
        Device.Ben(manager, 0).live_strong = Device.Ben(manager, 1).live_strong = 0;
        Device.Do("wait 0.3");
        Assert.Contains("Ad: Unity Ads video", Device.Output(() => Device.Do("click " + up.name)));
    }

    [Theory]
    [InlineData(false, 0)]
    [InlineData(true, 5)]
    public void EveryFifthWinShowsTheInterstitial(bool noAd, int count)
    {
        var manager = Device.Level(setUp: () => NoAds(admob: noAd, unity: false));
        // The win counter starts at 4, so this win is the fifth.
        ReklamStart.FullScrean_int = 4;
        Device.Dusman(manager, 0).live_strong = Device.Dusman(manager, 1).live_strong = 0;

        // The counter is checked after 1.3 s, because it moves about a second after the win. When
        // an interstitial is loaded, it is shown and the counter wraps 4 → 5 → 0. With no AdMob
        // ad, the counter stays at 5 and nothing is printed.
        var output = Device.Output(() => Device.Do("wait 1.3"));
        Assert.Equal(count, ReklamStart.FullScrean_int);
        Assert.Equal(!noAd, output.Contains("Ad: AdMob interstitial"));
    }
}
