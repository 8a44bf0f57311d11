/*
 * Tests level play from the menu's Play button to the win and lose panels. Each test passes a
 * saved-preferences JSON to Device.Level to choose the level (levelcpu), the difficulty counter
 * (zorluk), the bonus counts and the coins. It then writes floor health (live_strong) directly or
 * sends touches and clicks, and lets game time pass before checking the towers, labels, panels and
 * saved preferences. Towers are compared as floor+weapon prefab names read from the spawn points.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void PlaygameOnAFreshInstallBuildsLevelOneFromTheData()
    {
        var manager = Device.Level();

        // A fresh install builds level one: two enemy floors, with every later spawn point left
        // empty.
        Assert.Equal("dusman_kat0+dusman_silah0,dusman_kat0+dusman_silah1", Device.Tower(manager.dusman_kat_ekleme_noktasi));
        Assert.All(manager.dusman_kat_ekleme_noktasi.Skip(2), point => Assert.True(point == null));
        // The player's second floor carries no weapon.
        Assert.Equal("kat0+silah0,kat1", Device.Tower(manager.kat_ekleme_noktasi));
        // The player-side tutorial hand is up on this first level, unlike the level-3 save below.
        Assert.True(manager.hendBen.activeSelf);
    }

    [Fact]
    public void SetUpReadsTheSavedLevelAndBonusCounts()
    {
        // Level 3 builds three enemy floors. The bonus preferences feed the shield, potion, freeze
        // and bomb labels in that order.
        var manager = Device.Level("{\"Int\":{\"levelcpu\":3},\"Float\":{\"koruma\":1,\"iksir\":2,\"dondurma\":3,\"bomba\":4}}");

        Assert.Equal("dusman_kat1+dusman_silah2,dusman_kat1+dusman_silah1,dusman_kat2+dusman_silah0",
            Device.Tower(manager.dusman_kat_ekleme_noktasi));
        Assert.Equal(new[] { "1", "2", "3", "4" },
            new[] { manager.KalkanText, manager.IksirText, manager.DondurmaText, manager.BombaText }.Select(Device.Text));
        // No "para" was saved, so the coin counter starts at 0.
        Assert.Equal("0", Device.Text(manager.parasay));
        // Exactly one background is active.
        Assert.Single(manager.bgLer, bg => bg.activeSelf);
        Assert.False(manager.PanelUI.activeSelf);
        Assert.False(manager.hendBen.activeSelf);
        var music = SoundManager.Instance.muzikKaynak;
        // Menu music loops at volume 0.1.
        Assert.True(music.isPlaying && music.loop && music.volume == 0.1f);
    }

    [Fact]
    public void TouchesMoveTheTutorialHandOnlyWhileTheLevelRuns()
    {
        var manager = Device.Level();

        // A touch on the left at (-5, -3) hides the player's hand and raises the enemy's hand with
        // its "basla" trigger.
        Device.Do("touch -5 -3");
        Assert.False(manager.hendBen.activeSelf);
        Assert.True(manager.hendDusman.activeSelf);
        Assert.Contains("basla", manager.hendDusman.GetComponent<Animator>().triggers);

        // A right-side touch keeps the enemy hand up while the static isPause flag is false, and
        // hides it when the flag is true.
        GameManagerButons.isPause = false;
        Device.Do("touch 5 -3");
        Assert.True(manager.hendDusman.activeSelf);

        GameManagerButons.isPause = true;
        Device.Do("touch 5 -3");
        Assert.False(manager.hendDusman.activeSelf);
    }

    [Fact]
    public void BonusButtonsSelectOneBonusAtATimeWhileItsCountLasts()
    {
        // One shield and one potion are saved; the freeze count is zero.
        var manager = Device.Level("{\"Float\":{\"koruma\":1,\"iksir\":1}}");
        GameObject Highlight(GameObject panel) => panel.transform.GetChild(0).gameObject;

        // Selecting a bonus sets its index and lights its panel's first child.
        Device.Do("click KalkanPanel");
        Assert.Equal(0, manager.selectedBonusIndex);
        Assert.True(Highlight(manager.kalkanPanel).activeSelf);

        // Picking another bonus moves both the index and the highlight.
        Device.Do("click IksirPanel");
        Assert.Equal(1, manager.selectedBonusIndex);
        Assert.False(Highlight(manager.kalkanPanel).activeSelf);
        Assert.True(Highlight(manager.iksirPanel).activeSelf);

        // Clicking the selected bonus again clears the selection to -1.
        Device.Do("click IksirPanel");
        Assert.Equal(-1, manager.selectedBonusIndex);
        Assert.False(Highlight(manager.iksirPanel).activeSelf);

        // A bonus with a count of 0 cannot be selected.
        Device.Do("click DondurmaPanel");
        Assert.Equal(-1, manager.selectedBonusIndex);
        Assert.False(Highlight(manager.dondurmaPanel).activeSelf);
    }

    [Fact]
    public void FreezeStopsTheTouchedFloorsWeaponForItsTime()
    {
        var manager = Device.Level("{\"Float\":{\"dondurma\":2}}");
        var floor = Device.Dusman(manager, 1).transform;
        var weapon = floor.GetChild(0).GetChild(0).GetComponent<Animator>();

        // The touch at (5, -1.8) lands on the enemy's second floor, which takes the freeze effect
        // as its last child.
        Device.Do("click DondurmaPanel", "touch 5 -1.8", "wait 1");

        Assert.Equal("dondurma(Clone)", floor.GetChild(floor.childCount - 1).name);
        var timer = manager.dondurmaPanel.transform.GetChild(2).gameObject;
        // The panel's third child is the cooldown image, already draining below full.
        Assert.True(timer.activeSelf && timer.GetComponent<Image>().fillAmount < 1);
        // One use takes the count from 2 to 1 in both the save and the label, and clears the
        // selection.
        Assert.Equal(1, PlayerPrefs.GetFloat("dondurma"));
        Assert.Equal("1", Device.Text(manager.DondurmaText));
        Assert.Equal(-1, manager.selectedBonusIndex);
        Assert.False(weapon.enabled);

        // The weapon's animator is off 1 s after the touch and back on by 3.1 s.
        Device.Do("wait 2.1");
        Assert.True(weapon.enabled);
    }

    [Fact]
    public void BombFliesToTheTouchedFloorAndTakesHalfItsFullPower()
    {
        var manager = Device.Level("{\"Float\":{\"bomba\":1}}");
        var floor = Device.Dusman(manager, 0);
        // The floor is set to 80 so the bomb's damage is visible: 80 − 50 = 30, half of a floor's
        // full 100.
        floor.live_strong = 80;

        Device.Do("click BombaPanel", "touch 5 -3");

        // The bomb appears at the launch point, and the floor's second child gets the "basla"
        // trigger.
        Assert.Equal(manager.BombaBaslangicefekNoktasi.position, Device.Find("bomba2(Clone)").transform.position);
        Assert.Contains("basla", floor.transform.GetChild(1).GetComponent<Animator>().triggers);
        Assert.Equal(0, PlayerPrefs.GetFloat("bomba"));
        Assert.Equal("0", Device.Text(manager.BombaText));

        Device.Do("wait 1");
        Assert.Equal(30, floor.live_strong);
        Assert.Null(Device.Find("bomba2(Clone)"));
    }

    [Fact]
    public void BarsFollowHealthAndAFallenEnemyFloorPaysCoins()
    {
        var manager = Device.Level();

        // One enemy floor falls while the player's second floor is dropped to 100.
        Device.Dusman(manager, 0).live_strong = 0;
        Device.Ben(manager, 1).live_strong = 100;
        Device.Do("wait 0.2");
        // The fallen floor's spawn point empties within 0.2 s, but its coins are not yet counted.
        Assert.True(manager.dusman_kat_ekleme_noktasi[0] == null);
        Assert.NotEqual("100", Device.Text(manager.parasay));

        Device.Do("wait 0.5");
        Assert.Equal("100", Device.Text(manager.parasay));
        // Each bar mask sits at remaining/full × 1.75 − 1.25. The enemy has 100 of 200 left,
        // giving −0.375; the player has 200 of 250, giving 0.15.
        Assert.Equal(100f / 200 * 1.75f - 1.25f, manager.Dusman_bar_maske.transform.localPosition.y, 4);
        Assert.Equal(200f / 250 * 1.75f - 1.25f, manager.Player_bar_maske.transform.localPosition.y, 4);
    }

    [Theory]
    [InlineData(250, 3)]
    [InlineData(40, 2)]
    [InlineData(20, 1)]
    public void WinningShowsStarsForTheHealthLeftAndSavesTheCoins(float health, int stars)
    {
        var manager = Device.Level("{\"Int\":{\"zorluk\":3},\"Float\":{\"para\":50}}");
        // For a lower health, the player's second floor falls first and 0.2 s pass before the win,
        // so the result sees the reduced total. Stars follow that total: 250 gives 3, 40 gives 2,
        // 20 gives 1.
        if (health < 250)
        {
            Device.Ben(manager, 0).live_strong = health;
            Device.Ben(manager, 1).live_strong = 0;
            Device.Do("wait 0.2");
        }
        Device.Dusman(manager, 0).live_strong = Device.Dusman(manager, 1).live_strong = 0;

        Device.Do("wait 0.3");
        var buttons = manager.GetComponent<GameManagerButons>();
        Assert.True(buttons.kazandimi && buttons.PanelKazandiniz.activeSelf);
        Assert.Equal(stars, buttons.Yildizlar.Count(star => star.activeSelf));
        // A win pays 200 whatever the stars: saved coins go 50 → 250 and the zorluk counter resets
        // to 0.
        Assert.Equal("200", Device.Text("KazanilanPara"));
        Assert.Equal(250, PlayerPrefs.GetFloat("para"));
        Assert.Equal(0, PlayerPrefs.GetInt("zorluk"));
        Assert.True(manager.hendOyunBitti.activeSelf);
        Assert.False(GameManagerButons.isPause);

        Device.Do("wait 1");
        // The interstitial win counter goes from 0 to 1 about a second after the win.
        Assert.Equal(1, ReklamStart.FullScrean_int);
    }

    [Fact]
    public void LosingCountsTowardHarderTowersOfThreeFloorsOrMore()
    {
        var manager = Device.Level("{\"Int\":{\"levelcpu\":2,\"zorluk\":3}}");
        // The static difficulty still reads 1 here, whatever the saved counter holds.
        Assert.Equal(1, GameMenager.zorluk);

        Device.Ben(manager, 0).live_strong = Device.Ben(manager, 1).live_strong = 0;
        Device.Do("wait 0.3");
        Assert.True(Device.Find("PanelKaybettiniz").activeSelf);
        Assert.Equal("0", Device.Text("KaybedilenPara"));
        // Losing raises the saved counter from 3 to 4 and pays nothing.
        Assert.Equal(4, PlayerPrefs.GetInt("zorluk"));

        // Replay restores a slowed time scale to 1 and keeps level 2. It leaves the static
        // difficulty at 2, and the rebuilt tower still has three floors.
        Time.timeScale = 0.5f;
        Device.Do("click ReplayLevel", "wait 0.2");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, PlayerPrefs.GetInt("levelcpu"));
        Assert.Equal(2, GameMenager.zorluk);
        Assert.Equal(3, Device.Tower(Device.Find("GameMenager").GetComponent<GameMenager>().dusman_kat_ekleme_noktasi).Split(',').Length);
    }

    [Fact]
    public void NextLevelSavesAndLoadsTheNextLevel()
    {
        var manager = Device.Level();
        // Knocking out both of level one's enemy floors wins it.
        Device.Dusman(manager, 0).live_strong = Device.Dusman(manager, 1).live_strong = 0;

        Device.Do("wait 0.3", "click NextLevel", "wait 0.2");

        // NextLevel saves level 2, and a new GameMenager builds level 2's three-floor tower.
        Assert.Equal(2, PlayerPrefs.GetInt("levelcpu"));
        var next = Device.Find("GameMenager").GetComponent<GameMenager>();
        Assert.NotSame(manager, next);
        Assert.Equal("dusman_kat0+dusman_silah1,dusman_kat1+dusman_silah0,dusman_kat0+dusman_silah2", Device.Tower(next.dusman_kat_ekleme_noktasi));
    }

    [Theory]
    [InlineData("SelectLevel", false)]
    [InlineData("SelectLevelGameOver", true)]
    public void SelectLevelReloadsTheLevelScene(string button, bool lose)
    {
        var manager = Device.Level("{\"Int\":{\"levelcpu\":3}}");
        // Level 3 has three enemy floors, so a win needs all three at 0.
        if (lose) Device.Ben(manager, 0).live_strong = Device.Ben(manager, 1).live_strong = 0;
        else Device.Dusman(manager, 0).live_strong = Device.Dusman(manager, 1).live_strong = Device.Dusman(manager, 2).live_strong = 0;

        Device.Do("wait 0.3", "click " + button, "wait 0.2");

        var next = Device.Find("GameMenager").GetComponent<GameMenager>();
        Assert.NotSame(manager, next);
        // Both buttons reload level 3 with the win panel closed.
        Assert.Equal(3, next.loadedLevelCPU);
        Assert.False(next.GetComponent<GameManagerButons>().PanelKazandiniz.activeSelf);
    }
}
