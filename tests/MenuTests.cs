/*
 * Tests the menu's panels and buttons: How to play, daily reward, share and rate, shop
 * affordability, and the More Games list fetched over HTTP. Printed "Share:" and "OpenURL:" lines
 * are captured from the console to check what the buttons hand on. The More Games tests start a
 * local Python stub server on a free port and route HttpClient through it as the default proxy
 * before starting the game online.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void HowToPlayStepsThroughFiveSlidesOneAtATime()
    {
        Device.Start();
        var howToPlay = Device.Find("HowToPlay").GetComponent<HowToPlay>();
        // Lists, for the images group and then the texts group, the indexes of the active children
        // among the first five. "0,0" means slide 0 is shown in both.
        string Shown() => string.Join(",", new[] { howToPlay.Resimler, howToPlay.Yazilar }
            .SelectMany(group => Enumerable.Range(0, 5).Where(i => group.transform.GetChild(i).gameObject.activeSelf)));
        // The left arrow is hidden on the first slide, the right arrow on the last, and Play shows
        // only on the last.
        string Arrows() => $"{howToPlay.LeftOk.activeSelf} {howToPlay.RightOk.activeSelf} {howToPlay.PlayOk.activeSelf}";

        Assert.False(howToPlay.PanelHowtoplay.activeSelf);
        Device.Do("click OpenHowtoplay");
        Assert.True(howToPlay.PanelHowtoplay.activeSelf);
        Assert.Equal("0,0", Shown());
        Assert.Equal("False True False", Arrows());

        // Two right clicks move from slide 0 to slide 2, with both arrows now up.
        Device.Do("click RightOk", "click RightOk");
        Assert.Equal("2,2", Shown());
        Assert.Equal("True True False", Arrows());

        Device.Do("click RightOk", "click RightOk");
        Assert.Equal("4,4", Shown());
        Assert.Equal("True False True", Arrows());

        // A left click from the last slide goes back one, to slide 3.
        Device.Do("click LeftOk");
        Assert.Equal("3,3", Shown());
        Device.Do("click CloseHowtoplay");
        Assert.False(howToPlay.PanelHowtoplay.activeSelf);
    }

    [Fact]
    public void DailyRewardPanelOpensAndCloses()
    {
        Device.Start();
        var panel = Device.Find("GunlukOdul").GetComponent<GunlukOdul>().PanelGunlukOdul;

        Assert.False(panel.activeSelf);
        Device.Do("click OpenGunlukOdul");
        Assert.True(panel.activeSelf);
        Device.Do("click CloseGunlukOdul");
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void ShareAndRateHandTheStoreLinksOn()
    {
        Device.Start();

        var shared = Device.Output(() => Device.Do("click Share"));
        Assert.Contains("Share: Challenging battle awaits you \nFor Android: https://play.google.com/store/apps/details?id=", shared);
        Assert.Contains("For IOS: https://itunes.apple.com/", shared);
        // The rate button opens a market details link whose id is three dot-separated words.
        Assert.Matches(@"OpenURL: market://details\?id=\w+\.\w+\.\w+\n", Device.Output(() => Device.Do("click RateUs")));
        Assert.StartsWith("> click Facebook\nOpenURL: https://www.facebook.com/", Device.Output(() => Device.Do("click Facebook")));
    }

    [Fact]
    public void ShopItemsAreBuyableOnlyUpToTheMoney()
    {
        Device.Start();

        // Sets the shop's money to 500 directly, through a command on GameMenager, rather than
        // through a save.
        Device.Do("click GameMenager MagazaSatisParaAyarla 500");

        var shop = Device.Find("GameMenager").GetComponent<ShopMenager>();
        Assert.Equal(new[] { true, true, false }, shop.satisButonlari.Select(button => button.interactable));
    }

    static int FreePort()
    {
        // Binding port 0 lets the system choose an unused loopback port. The listener is stopped
        // so the server can take that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    static void WaitFor(int port)
    {
        // Tries up to 50 times, 100 ms apart (about 5 s), returning on the first accepted
        // connection. If every try fails, it returns without throwing.
        for (int i = 0; i < 50; i++)
        {
            try
            {
                using var client = new TcpClient("127.0.0.1", port);
                return;
            }
            catch (SocketException)
            {
                System.Threading.Thread.Sleep(100);
            }
        }
    }

    [Fact]
    public void MoreGamesListsTheServersGamesAsButtons()
    {
        int port = FreePort();
        // The stub script is found four folders above the test build output.
        var serve = Path.Combine(AppContext.BaseDirectory, "../../../../stubs/games-server/serve.py");
        using var server = Process.Start(new ProcessStartInfo("python3", $"{serve} {port}") { RedirectStandardError = true });
        try
        {
            WaitFor(port);
            // Sending HttpClient's default proxy to the stub makes it answer the game's More Games
            // request.
            HttpClient.DefaultProxy = new WebProxy($"http://127.0.0.1:{port}");
            Device.Start(online: true);
            Device.Do("wait 0.1");

            var moreGames = Device.Find("MoreGames").GetComponent<MoreGames>();
            // After a fetch, the "games" preference holds a parseable date.
            Assert.True(DateTime.TryParse(PlayerPrefs.GetString("games"), out _));
            Assert.Equal(64, moreGames.GamesIcon.GetComponent<Image>().sprite.texture.width);
            var games = moreGames.GameEklenmeAlani.transform;
            // The stub lists two games, and each becomes an active button under the list area.
            Assert.Equal(2, games.childCount);
            Assert.All(Enumerable.Range(0, 2), i => Assert.True(games.GetChild(i).gameObject.activeSelf));

            Device.Do("click GamesIcon");
            Assert.True(moreGames.PanelGames.activeSelf);
            // The second button's click opens that game's market link.
            Assert.Contains("OpenURL: market://details?id=com.example.game2", Device.Output(() => Device.Do("click Game(Clone)#2")));
            Device.Do("click CloseGames");
            Assert.False(moreGames.PanelGames.activeSelf);
        }
        finally
        {
            // The stub is killed in finally so it does not outlive a failed assertion.
            server.Kill();
        }
    }

    [Fact]
    public void MoreGamesPrintsTheErrorWhenTheServerIsDown()
    {
        // No one listens on the fresh port, so the fetch fails: the error is printed and no
        // buttons are added.
        HttpClient.DefaultProxy = new WebProxy($"http://127.0.0.1:{FreePort()}");

        var output = Device.Output(() => Device.Start(online: true));

        Assert.Contains("ERROR: ", output);
        Assert.Equal(0, Device.Find("MoreGames").GetComponent<MoreGames>().GameEklenmeAlani.transform.childCount);
    }
}
