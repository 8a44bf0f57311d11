/*
 * Builds in code the prefabs and scenes the game scripts expect. Register creates the floor,
 * weapon, effect, bomb and Game prefabs, stores them under Resources paths, and registers builders
 * for the "menu" and "level" scenes. BuildMenu and BuildLevel create the hierarchy, fill every
 * public field the scripts read, and hook each button's onClick to a script method, so Host can
 * press it by name. Obj, Text, Button, BonusPanel, Hand and Floor make the objects; their child
 * order matters where scripts reach children by index. Register has to run before either scene
 * loads.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// What the Unity editor holds: the prefabs under Resources and the menu and level scenes, with
/// every field the scripts read wired. Art is left blank and clips are names.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each tower gets six points 1.2 apart from y -3: indexes 0 to 5 give -3, -1.8, -0.6, 0.6, 1.8
    /// and 3.
    /// </summary>
    public const int SpawnPoints = 6;

    /// <summary>
    /// Each name becomes an effect prefab under dusman/patlama/ and is also added as a clip to
    /// SoundManager.sesler, so one name finds both.
    /// </summary>
    static readonly string[] Effects =
    {
        "mermi0_patlama", "mermi_buz_patlama", "mermi4_electric", "lasermermi", "mormermi", "roket_patlama",
        "testeremermi", "yesilmermi", "mermi_mavi_top_patlama", "bonus_patlama",
    };

    /// <summary>
    /// Names only; BuildMenu appends the Effects names after these to make the clip list.
    /// </summary>
    static readonly string[] Clips =
    {
        "mermi0", "kristal", "buz_mermi", "lazer_mermi", "mor_mermi", "roket", "mermi_testere", "yesil_mermi",
        "mavitop", "mermi_mayintopu", "bonusbomba", "elektrik_ic",
    };

    public static void Register()
    {
        // Three of each prefab, suffixes 0 to 2, with floor health 100 + 50 * i, giving 100, 150
        // and 200.
        for (int i = 0; i < 3; i++)
        {
            // Resources.Register takes the floor out of the scene and renames it to the last path
            // part, here "kat0", "kat1" or "kat2".
            var kat = Floor("Ben");
            kat.AddComponent<kat_deneme>().live_strong = 100 + 50 * i;
            Resources.Register("katlar/kat" + i, kat);
            Resources.Register("silahlar/silah" + i, Obj("silah"));
            var dusmanKat = Floor("Dusman");
            dusmanKat.AddComponent<dusman_kat_deneme>().live_strong = 100 + 50 * i;
            Resources.Register("dusman/katlar/dusman_kat" + i, dusmanKat);
            var silah = Obj("silah");
            silah.AddComponent<Animator>();
            // DusmanKuesiniDondurEkKod disables every other Behaviour on the object, so freezing
            // stops this weapon's Animator.
            silah.AddComponent<DusmanKuesiniDondurEkKod>();
            Resources.Register("dusman/silahlar/dusman_silah" + i, silah);
        }

        foreach (var name in Effects)
        {
            var effect = Obj(name);
            effect.AddComponent<AudioSource>();
            effect.AddComponent<IlestirmeEfekti>().kendiniYoket = 1;
            // patlama is set to the prefab's own name.
            effect.AddComponent<Mermi_patlama>().patlama = name;
            // Only the electric effect gets an inner child with its own AudioSource and
            // BenMermi_elektrik_ic.
            if (name == "mermi4_electric")
            {
                var inner = Obj("elektrik_ic", effect);
                inner.AddComponent<AudioSource>();
                inner.AddComponent<BenMermi_elektrik_ic>();
            }
            Resources.Register("dusman/patlama/" + name, effect);
        }

        var dondurma = Obj("dondurma");
        dondurma.AddComponent<IlestirmeEfekti>().kendiniYoket = 3;
        Resources.Register("efekler/dondurma", dondurma);

        var bomba = Obj("bomba2");
        bomba.AddComponent<AudioSource>();
        bomba.AddComponent<Rigidbody2D>();
        bomba.AddComponent<BoxCollider2D>().size = new Vector2(0.1f, 0.1f);
        bomba.AddComponent<BonusBombaEfek>();
        Resources.Register("efekler/bomba2", bomba);

        // Game is built inactive with RectTransform, Image and Button before it is registered.
        var game = Obj("Game", active: false);
        game.AddComponent<RectTransform>();
        game.AddComponent<Image>();
        game.AddComponent<Button>();
        Resources.Register("Game", game);

        // These builders match the names that Host (menu) and StartMenager.LevelPlayFrom (level)
        // load.
        SceneManager.Register("menu", BuildMenu);
        SceneManager.Register("level", BuildLevel);
    }

    /// <summary>A floor: a box the player can touch, child 0 holds the weapon, child 1 the bomb animation.</summary>
    static GameObject Floor(string tag)
    {
        // The tag tells player floors ("Ben") from enemy floors ("Dusman"); the collider is 2 wide
        // and 1 high.
        var floor = Obj("kat");
        floor.tag = tag;
        floor.AddComponent<BoxCollider2D>().size = new Vector2(2, 1);
        // Child 0 at local y 0.3; Obj adds children in call order, so this must come before
        // animasyon.
        Obj("silah_yeri", floor, 0, 0.3f);
        Obj("animasyon", floor).AddComponent<Animator>();
        return floor;
    }

    static void BuildMenu()
    {
        var soundObject = Obj("SoundManager");
        var sound = soundObject.AddComponent<SoundManager>();
        // 12 clip names followed by 10 effect names, 22 clips in all; Cal looks them up by name,
        // so their order does not matter.
        sound.sesler = Clips.Concat(Effects).Select(name => new AudioClip(name)).ToList();
        sound.butonKaynak = Obj("ButonSesi", soundObject).AddComponent<AudioSource>();
        sound.butonSesi = new AudioClip("buton");
        sound.muzikKaynak = Obj("Muzik", soundObject).AddComponent<AudioSource>();
        sound.muzikKaynak.clip = new AudioClip("muzik");

        var ui = Obj("Canvas");
        // The same object is later handed to ReklamMenager.GenelPara.
        var genelPara = Text<TextMeshProUGUI>("GenelPara", ui, "");

        var shop = Obj("GameMenager").AddComponent<ShopMenager>();
        var magaza = Obj("PanelMagaza", ui);
        var satisGenelPara = Text<TextMeshProUGUI>("SatisGenelPara", magaza, "");
        // satisButonlari is built from this array, so both have three entries, as
        // MagazaSatisParaAyarla needs when it indexes fiyatlar by button; the product buttons'
        // listeners do nothing.
        shop.fiyatlar = new float[] { 100, 500, 1000 };
        shop.satisButonlari = shop.fiyatlar.Select((price, i) => Button("Urun" + i, magaza, () => { }).GetComponent<Button>()).ToArray();

        var start = Obj("StartMenager");
        start.AddComponent<StartMenager>();

        var howToPlay = Obj("HowToPlay").AddComponent<HowToPlay>();
        howToPlay.StartMenagerItem = start;
        var panel = howToPlay.PanelHowtoplay = Obj("PanelHowtoplay", ui);
        howToPlay.Resimler = Obj("Resimler", panel);
        howToPlay.Yazilar = Obj("Yazilar", panel);
        // Five steps, each with an image Resim i under Resimler and a text Yazi i under Yazilar at
        // the same child index.
        string[] steps = { "Touch your tower", "Touch an enemy floor", "Pick a bonus", "Freeze or bomb a floor", "Bring down every floor" };
        for (int i = 0; i < steps.Length; i++)
        {
            Obj("Resim" + i, howToPlay.Resimler).AddComponent<Image>();
            Text<TextMeshProUGUI>("Yazi" + i, howToPlay.Yazilar, steps[i]);
        }
        // Button returns the GameObject, so LeftOk, RightOk and PlayOk hold objects, not Button
        // components.
        howToPlay.LeftOk = Button("LeftOk", panel, howToPlay.LeftBtn);
        howToPlay.RightOk = Button("RightOk", panel, howToPlay.RightBtn);
        howToPlay.PlayOk = Button("PlayOk", panel, howToPlay.Playgame);
        Button("CloseHowtoplay", panel, howToPlay.CloseHowtoplay);
        Button("OpenHowtoplay", ui, howToPlay.OpenHowtoplay);

        var gunlukOdul = Obj("GunlukOdul").AddComponent<GunlukOdul>();
        gunlukOdul.PanelGunlukOdul = Obj("PanelGunlukOdul", ui);
        Button("CloseGunlukOdul", gunlukOdul.PanelGunlukOdul, gunlukOdul.CloseGunlukOdul);
        Button("OpenGunlukOdul", ui, gunlukOdul.OpenGunlukOdul);

        var share = Obj("NativeTextShare").AddComponent<NativeTextShare>();
        // shareButton needs the Button component, so it is read off the returned object.
        share.shareButton = Button("Share", ui, share.ShareText).GetComponent<Button>();
        Button("RateUs", ui, share.ReteUs);
        Button("Facebook", ui, share.Facebook);

        var moreGames = Obj("MoreGames").AddComponent<MoreGames>();
        // The games panel starts inactive, and so do its children under Host's active search.
        moreGames.PanelGames = Obj("PanelGames", ui, active: false);
        moreGames.GameEklenmeAlani = Obj("GameEklenmeAlani", moreGames.PanelGames);
        Button("CloseGames", moreGames.PanelGames, moreGames.CloseGames);
        moreGames.GamesIcon = Button("GamesIcon", ui, moreGames.OpenGames);

        // Start on ReklamStart sets up the ad services and the shared statics that the menu and
        // level ads use.
        Obj("ReklamStart").AddComponent<ReklamStart>();
        var reklam = Obj("ReklamMenager").AddComponent<ReklamMenager>();
        reklam.videoAktif = Button("VideoAktif", ui, reklam.VideoGoster);
        // Para is a child of the VideoAktif button and is hidden along with it.
        reklam.Para = Text<TextMeshProUGUI>("Para", reklam.videoAktif, "");
        reklam.videoPasif = Obj("VideoPasif", ui);
        reklam.GenelPara = genelPara;
        // Both texts also belong to the menu and shop built above.
        reklam.SatisGenelPara = satisGenelPara;
    }

    static void BuildLevel()
    {
        var managerObject = Obj("GameMenager");
        // The bonus clip sits on the same object as GameMenager.
        managerObject.AddComponent<AudioSource>().clip = new AudioClip("bonus");
        var manager = managerObject.AddComponent<GameMenager>();
        var buttons = managerObject.AddComponent<GameManagerButons>();

        var playerTower = Obj("BenKule");
        var enemyTower = Obj("DusmanKule");
        // Player points sit at x -5 and enemy points at x 5, with heights as given for
        // SpawnPoints.
        manager.kat_ekleme_noktasi = Enumerable.Range(0, SpawnPoints).Select(i => Obj("KatNoktasi" + i, playerTower, -5, -3 + 1.2f * i)).ToArray();
        manager.dusman_kat_ekleme_noktasi = Enumerable.Range(0, SpawnPoints).Select(i => Obj("DusmanKatNoktasi" + i, enemyTower, 5, -3 + 1.2f * i)).ToArray();
        // Empty arrays, not null.
        manager.katlar_sira = new string[0];
        manager.silahlar_sira = new string[0];
        var backgrounds = Obj("Arkaplanlar");
        manager.bgLer = Enumerable.Range(0, 3).Select(i => Obj("Arkaplan" + i, backgrounds)).ToList();
        manager.GiftPozisyon = Obj("GiftPozisyon", null, -4, 4);
        manager.BombaBaslangicefekNoktasi = Obj("BombaBaslangic").transform;

        var ui = Obj("Canvas");
        manager.PanelUI = Obj("PanelUI", ui);
        // Clicking a bonus panel calls the matching timer with 0.
        manager.kalkanPanel = BonusPanel("KalkanPanel", ui, () => manager.KalkanTimer(0));
        manager.iksirPanel = BonusPanel("IksirPanel", ui, () => manager.IksirTimer(0));
        manager.dondurmaPanel = BonusPanel("DondurmaPanel", ui, () => manager.DondurmaTimer(0));
        manager.bombaPanel = BonusPanel("BombaPanel", ui, () => manager.BombaTimer(0));
        // Child 1 is Sayi, the count text, because BonusPanel adds Secili, Sayi and Timer in that
        // order.
        manager.KalkanText = manager.kalkanPanel.transform.GetChild(1).gameObject;
        manager.IksirText = manager.iksirPanel.transform.GetChild(1).gameObject;
        manager.DondurmaText = manager.dondurmaPanel.transform.GetChild(1).gameObject;
        manager.BombaText = manager.bombaPanel.transform.GetChild(1).gameObject;
        // Chained assignment sets both durations to 5.
        manager.korumaTimerEfegiSuresi = manager.iksirTimerEfegiSuresi = 5;
        manager.dondurmaTimerEfegiSuresi = manager.bombaTimerEfegiSuresi = 5;
        manager.korumaEfegiSuresi = manager.iksirEfegiSuresi = manager.dondurmaEfegiSuresi = 3;

        // Each bar mask is a child at local (0, 0.5) of a bar at (±5, 5) under the Canvas.
        manager.Player_bar_maske = Obj("BenBarMaske", Obj("BenBar", ui, -5, 5), 0, 0.5f);
        manager.Dusman_bar_maske = Obj("DusmanBarMaske", Obj("DusmanBar", ui, 5, 5), 0, 0.5f);
        // The hands are built inactive, each with an Animator.
        manager.hendBen = Hand("HendBen", -5, 0);
        manager.hendDusman = Hand("HendDusman", 5, 0);
        manager.hendOyunBitti = Hand("HendOyunBitti", 0, -2);
        // ParaSay is a world-space TextMeshPro with no parent, unlike the Canvas texts.
        manager.parasay = Text<TextMeshPro>("ParaSay", null, "");

        var win = buttons.PanelKazandiniz = Obj("PanelKazandiniz", ui);
        // Stars Yildiz1 to Yildiz3; Kazandiniz shows the first yildiz of them.
        buttons.Yildizlar = Enumerable.Range(1, 3).Select(i => Obj("Yildiz" + i, win)).ToArray();
        buttons.KazanilanPara = Text<TextMeshProUGUI>("KazanilanPara", win, "");
        Button("NextLevel", win, manager.NextLevel);
        Button("ReplayLevel", win, manager.ReplayLevel);
        Button("SelectLevel", win, manager.SelectLevel);
        var loss = buttons.PanelKaybettiniz = Obj("PanelKaybettiniz", ui);
        buttons.KaybedilenPara = Text<TextMeshProUGUI>("KaybedilenPara", loss, "");
        // A second button named ReplayLevel in the loss panel; Host's NAME#2 form tells the two
        // apart when both are active.
        Button("ReplayLevel", loss, manager.ReplayLevel);
        Button("SelectLevelGameOver", loss, manager.SelectLevelGameOver);

        var reklam = Obj("ReklamMenagerLevel").AddComponent<ReklamMenagerLevel>();
        reklam.GameMen = managerObject;
        reklam.videoAktif = Button("VideoAktif", win, reklam.VideoGoster);
        reklam.videoAktifGameOver = Button("VideoAktifGameOver", loss, reklam.VideoGoster);
        // Both video buttons start hidden.
        reklam.videoAktif.SetActive(false);
        reklam.videoAktifGameOver.SetActive(false);
        // The money texts are shared with GameManagerButons.
        reklam.ToplamPara = buttons.KazanilanPara;
        reklam.ToplamParaGameOver = buttons.KaybedilenPara;
    }

    /// <summary>A bonus button: child 0 the highlight, 1 the count, 2 the cooldown fill.</summary>
    static GameObject BonusPanel(string name, GameObject parent, Action click)
    {
        // The click is wired on the panel itself; its three children only show state.
        var panel = Button(name, parent, click);
        Obj("Secili", panel, active: false);
        Text<TextMeshProUGUI>("Sayi", panel, "");
        Obj("Timer", panel, active: false).AddComponent<Image>();
        return panel;
    }

    static GameObject Hand(string name, float x, float y)
    {
        // Passed positionally: no parent, position (x, y), inactive.
        var hand = Obj(name, null, x, y, false);
        hand.AddComponent<Animator>();
        return hand;
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var go = new GameObject(name);
        // The parent is set first, so the following localPosition is relative to it.
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// T must be a TMP_Text with a parameterless constructor for AddComponent&lt;T&gt;.
    /// </summary>
    static GameObject Text<T>(string name, GameObject parent, string text) where T : TMP_Text, new()
    {
        var go = Obj(name, parent);
        go.AddComponent<T>().text = text;
        return go;
    }

    static GameObject Button(string name, GameObject parent, Action click)
    {
        var go = Obj(name, parent);
        go.AddComponent<Image>();
        go.AddComponent<Button>().onClick.AddListener(click);
        return go;
    }
}
