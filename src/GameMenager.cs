/*
 * Runs one tower battle scene. At start it shows a random background, reads the level list from a
 * Resources JSON and the player's build from Player.json, then instantiates floor and silah
 * prefabs under the player and enemy slot objects. It sums their live_strong values as each side's
 * full strength. FixedUpdate then polls both sides about every 0.1 s, ends the match when one side
 * has no floors left, and moves the two health-bar masks. Touches raycast into the scene to select
 * towers and to aim the dondurma or bomba bonus picked through the four toggle methods, whose
 * counts live in PlayerPrefs; it also animates the coin counter, cooldown fills and level-1
 * tutorial hands.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Firebase.Analytics;
using Firebase.Extensions;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameMenager : MonoBehaviour
{
    [Header("Kat ekleme Noktları ------------------------------------------------------------------------")]
    public GameObject[] kat_ekleme_noktasi;

    /// <summary>
    /// Enemy floor slots; entries beyond the level's KatSayisi are replaced by null at load, and
    /// FixedUpdate counts any non-null entry as a living enemy floor.
    /// </summary>
    public GameObject[] dusman_kat_ekleme_noktasi;

    [Header("Katlar Silahlar ------------------------------------------------------------------------")]
    public string[] katlar_sira;

    public string[] silahlar_sira;

    public List<GameObject> bgLer;

    [Header("Genel Nesneler ------------------------------------------------------------------------")]
    public GameObject PanelUI;

    public GameObject GiftPozisyon;
    public Transform BombaBaslangicefekNoktasi;

    [Header("Bonus Nesneleri ------------------------------------------------------------------------")]
    public GameObject KalkanText;

    public GameObject IksirText;
    public GameObject DondurmaText;
    public GameObject BombaText;

    [Header("Kule Güçleri ------------------------------------------------------------------------")]
    public static float PlayerPower;

    public static float DusmanPower;
    /// <summary>
    /// Also static: ZorlukYildizAyarla writes it only when the enemy has more than two floors,
    /// otherwise the value from an earlier load stays.
    /// </summary>
    public static int zorluk = 1;

    [Header("Hayat Maskeleri ------------------------------------------------------------------------")]
    public GameObject Player_bar_maske;

    public GameObject Dusman_bar_maske;

    [Header("Bonus Timerler ------------------------------------------------------------------------")]
    public GameObject kalkanPanel;

    public GameObject iksirPanel;
    public GameObject dondurmaPanel;
    public GameObject bombaPanel;

    [Header("Efek Timer Süreleri ------------------------------------------------------------------------")]
    public float korumaTimerEfegiSuresi;

    public float iksirTimerEfegiSuresi;
    public float dondurmaTimerEfegiSuresi;
    public float bombaTimerEfegiSuresi;

    [Header("Efek Süreleri ------------------------------------------------------------------------")]
    public int korumaEfegiSuresi;

    public int iksirEfegiSuresi;
    public int dondurmaEfegiSuresi;

    [Header("Nasıl Kullanılır ------------------------------------------------------------------------")]
    public GameObject hendBen;

    public GameObject hendDusman;
    public GameObject hendOyunBitti;

    private LevelDataList levelData;
    private PlayerModel pm;
    /// <summary>
    /// Full player strength summed from prefab values at load; the health bar divides the live sum
    /// by it.
    /// </summary>
    float PlayerPowerToplam;
    /// <summary>
    /// Player strength from the previous poll; the win branch reads it before this poll's value is
    /// stored, so the stars use the prior tick.
    /// </summary>
    float PlayerPowerToplamGO;
    /// <summary>
    /// Enemy full strength, the denominator for the enemy bar.
    /// </summary>
    float DusmanPowerToplam;

    /// <summary>
    /// Raised only after both towers are built, so FixedUpdate never judges the match on
    /// still-empty slots.
    /// </summary>
    bool katlarDuzenlendi;

    [Header("Genel Ayarlar Zorluk ------------------------------------------------------------------------")]
    public int loadedLevel = 1; // kendi ilerleme seviyem

    public int loadedLevelCPU = 1; // secilen oyun secenegi

    //-----------------

    float totalCoin;
    int yenilmeSayisi;

    RaycastHit2D hit;
    int dusmanKatSayisi;

    /// <summary>
    /// Seconds accumulated since the last poll in FixedUpdate.
    /// </summary>
    float detatimeKontrolu;
    bool oyunBitti;

    public GameObject parasay;

    /// <summary>
    /// Values 0, 1, 2 and 3 are set by KalkanTimer, IksirTimer, DondurmaTimer and BombaTimer
    /// respectively.
    /// </summary>
    public int selectedBonusIndex = -1; // -1 seçilmemiş 
    float duration = 0.5f;

    /// <summary>
    /// Hides every background and shows one at random; the int Random.Range excludes its upper
    /// bound, so any index from 0 to Count-1 can come up, and the list needs at least one entry.
    /// </summary>
    private void Awake()
    {
        foreach (var item in bgLer)
        {
            item.SetActive(false);
        }

        bgLer[Random.Range(0, bgLer.Count)].SetActive(true);
    }

    /// <summary>
    /// Order matters: LevelBul sets loadedLevelCPU before DusmanKatlariEkle picks the enemy level,
    /// LoadJson and PlayerOku supply the data the build steps read, ZorlukYildizAyarla needs
    /// dusmanKatSayisi, and katlarDuzenlendi is raised only once both totals exist.
    /// </summary>
    private void Start()
    {
        LevelBul();
        LoadJson();
        PlayerOku();
        KatlariEklePlayer();
        DusmanKatlariEkle();
        ZorlukYildizAyarla();
        katlarDuzenlendi = true;
        CoinBaslat();
        BonusGoster();
        TimerBgTemizle();
        HowtoplayStart();
        MuzikAyarla();
    }

    /// <summary>
    /// The "zorluk" key counts consecutive losses (FixedUpdate adds one per loss and clears it on a
    /// win); with more than two enemy floors a count of 4 gives zorluk 2, while 3 gives 1.
    /// </summary>
    private void ZorlukYildizAyarla()
    {
        if (dusmanKatSayisi > 2)
        {
            yenilmeSayisi = PlayerPrefs.GetInt("zorluk");

            if (yenilmeSayisi > 3)
            {
                zorluk = 2;
            }
            else
            {
                zorluk = 1;
            }
        }
    }

    private void MuzikAyarla()
    {
        // The leading slash makes Find match only a root-level object named SoundManager.
        GameObject so = GameObject.Find("/SoundManager");
        so.GetComponent<SoundManager>().MuzikSesiAyarla(0.1f, true);
    }

    public void PlayBounusMusic()
    {
        if (SoundManager.Instance.soundaktifmi)
        {
            // Stop before Play restarts the clip from its beginning even if it is still playing.
            AudioSource audioSource = this.gameObject.GetComponent<AudioSource>();
            audioSource.Stop();
            audioSource.Play();
        }
    }

    public void BonusGoster()
    {
        // Bonus counts are stored as floats in PlayerPrefs; a missing key reads as 0.
        KalkanText.GetComponent<TextMeshProUGUI>().text = PlayerPrefs.GetFloat("koruma").ToString();
        IksirText.GetComponent<TextMeshProUGUI>().text = PlayerPrefs.GetFloat("iksir").ToString();
        DondurmaText.GetComponent<TextMeshProUGUI>().text = PlayerPrefs.GetFloat("dondurma").ToString();
        BombaText.GetComponent<TextMeshProUGUI>().text = PlayerPrefs.GetFloat("bomba").ToString();
    }

    void CeciciIlkDegerler()
    {
    }

    void LevelBul()
    {
        // GetInt returns 0 for a missing key, so 0 means no saved level and the inspector default
        // of loadedLevelCPU stays.
        int levelcpu = PlayerPrefs.GetInt("levelcpu");

        if (levelcpu != 0)
        {
            loadedLevelCPU = levelcpu;
        }

        PanelUI.SetActive(false);
    }

    public void NextLevel()
    {
        // Pre-increment stores the next level and updates the field together, e.g. 3 becomes 4 in
        // both; the reloaded scene's LevelBul reads it back.
        PlayerPrefs.SetInt("levelcpu", ++loadedLevelCPU);

        zorluk = PlayerPrefs.GetInt("hard");
        PlayerPrefs.SetInt("hard", zorluk);

        LevelAc();
    }

    public void SelectLevel()
    {
        LevelAc();
    }

    public void SelectLevelGameOver()
    {
        LevelAc();
    }

    public void ReplayLevel()
    {
        // timeScale is global and survives a scene load, so it is set back to 1 before reloading.
        Time.timeScale = 1;
        PlayerPrefs.SetInt("levelcpu", loadedLevelCPU);
        LevelAc();
    }

    void LevelAc()
    {
        StartCoroutine(levelYuklseScyn());
    }

    IEnumerator levelYuklseScyn()
    {
        // Every level entry reloads the same "level" scene; which level appears comes from the
        // saved levelcpu key.
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("level");

        while (!asyncLoad.isDone)
        {
            Debug.Log(asyncLoad.progress.ToString());
            yield return null;
        }
    }

    public void LoadJson()
    {
        string path = "json/LevelsData";
        TextAsset targetFile = Resources.Load<TextAsset>(path);
        // JsonUtility cannot parse a top-level array, so the file holds an object whose Levels
        // field the LevelDataList wrapper maps.
        levelData = JsonUtility.FromJson<LevelDataList>(targetFile.ToString());
    }

    void PlayerOku()
    {
        // File.ReadAllText throws if Player.json is absent from persistentDataPath.
        string text = System.IO.File.ReadAllText(Path.Combine(Application.persistentDataPath, "Player.json"));
        pm = JsonUtility.FromJson<PlayerModel>(text);
    }

    void KatlariEklePlayer()
    {
        for (int i = 0; i < pm.KatSayisi; i++)
        {
            if (i >= pm.KatSayisi)
            {
                kat_ekleme_noktasi[i] = null;
            }
            else
            {
                // A floor id of -1 marks an empty slot: nothing spawns there and it adds no
                // strength.
                if (pm.Katlar[i] != -1)
                {
                    string prefabKatAdress = "katlar/kat" + pm.Katlar[i];
                    GameObject prefabKat = (GameObject)Resources.Load(prefabKatAdress);
                    GameObject instatiatePrefabKat =
                        Instantiate(prefabKat, kat_ekleme_noktasi[i].transform.position, Quaternion.identity);
                    // Parenting under the slot gives it a child, which is what FixedUpdate checks
                    // to see the floor as alive.
                    instatiatePrefabKat.transform.parent = kat_ekleme_noktasi[i].transform; // parent ayarlaması

                    // Strength is read from the prefab, not the instance, so the total is the
                    // undamaged maximum.
                    PlayerPowerToplam += prefabKat.GetComponent<kat_deneme>().live_strong;

                    // A silah id of -1 leaves the floor without one; otherwise the silah is placed
                    // at and parented under the floor's first child.
                    if (pm.Silahlar[i] != -1)
                    {
                        string prefabSilahAdress = "silahlar/silah" + pm.Silahlar[i];
                        GameObject prefabSilah = (GameObject)Resources.Load(prefabSilahAdress);
                        GameObject instatiatetePrefabSilah = Instantiate(prefabSilah,
                            instatiatePrefabKat.transform.GetChild(0).position, Quaternion.identity);

                        instatiatetePrefabSilah.transform.parent =
                            instatiatePrefabKat.transform.GetChild(0).transform; // Silah, kat_deneme scriptine bakmak içim       
                    }
                }
            }
        }
    }

    void DusmanKatlariEkle()
    {
        // Picks the entry whose list index equals loadedLevelCPU - 1; LevelNo is not consulted, so
        // list order defines level numbers.
        for (int i = 0; i < levelData.Levels.Count; i++)
        {
            if (i == loadedLevelCPU - 1) // 1.level ise [0]  eşittir 
            {
                dusmanKatSayisi = levelData.Levels[i].KatSayisi;
                Debug.Log("Dusman kat sayisi:" + dusmanKatSayisi);
                //düşman katları ekle
                for (int j = 0; j < dusman_kat_ekleme_noktasi.Length; j++)
                {
                    // Slots from KatSayisi on stay empty, so Katlar and Silahlar need KatSayisi
                    // entries. Enemy floors have no -1 empty marker.
                    if (j >= levelData.Levels[i].KatSayisi)
                    {
                        dusman_kat_ekleme_noktasi[j] = null; // Editördeki ekleme noktası nesnelerini null la
                    }
                    else
                    {
                        // Katları insatate et ve parentlarını ayarla
                        string prefabKatAdress = "dusman/katlar/dusman_kat" + levelData.Levels[i].Katlar[j];
                        GameObject kat = (GameObject)Resources.Load(prefabKatAdress);
                        GameObject instatiatePrefabKat = Instantiate(kat, dusman_kat_ekleme_noktasi[j].transform.position,
                            Quaternion.identity);
                        instatiatePrefabKat.transform.parent = dusman_kat_ekleme_noktasi[j].transform;

                        // As on the player side, the prefab value is summed so DusmanPowerToplam
                        // holds the enemy's full strength.
                        DusmanPowerToplam += kat.GetComponent<dusman_kat_deneme>().live_strong;
                        // Silahları insatate et ve parentlarını ayarla
                        string prefabSilahAdress = "dusman/silahlar/dusman_silah" + levelData.Levels[i].Silahlar[j];
                        GameObject silah = (GameObject)Resources.Load(prefabSilahAdress);
                        GameObject instatiatetPrefabSilah = Instantiate(silah,
                            instatiatePrefabKat.transform.GetChild(0).position, Quaternion.identity);

                        instatiatetPrefabSilah.transform.parent =
                            instatiatePrefabKat.transform.GetChild(0).transform; // Silah, kat_deneme scriptine bakmak içim          
                    } // ilk if in , else bitimi
                } // for bitti
            } // ilk if bitti
        } // for (int i = 0; i < levelData.Levels.Count; i++) bitti
    }

    /// <summary>
    /// Time.deltaTime inside FixedUpdate returns the fixed step, so the body runs roughly every 0.1
    /// s of game time; oyunBitti stops the checks after the first result.
    /// </summary>
    void FixedUpdate()
    {
        if (detatimeKontrolu > 0.1 && oyunBitti == false && katlarDuzenlendi)
        {
            detatimeKontrolu = 0;
            // Hayatta olan kat var mı?
            bool playerkulehayatderdimi = false;
            foreach (var item in kat_ekleme_noktasi)
            {
                if (item != null && item.transform.childCount > 0)
                {
                    playerkulehayatderdimi = true;
                }
            }

            // Düşmandaki hayatta olna kat var mı derdimi
            if (playerkulehayatderdimi == false) // Hayatta olan olmadıysa
            {
                Debug.Log("Kaybettiniz.");
                // Adds one to the loss count that ZorlukYildizAyarla reads on later loads.
                PlayerPrefs.SetInt("zorluk", (PlayerPrefs.GetInt("zorluk") + 1));
                oyunBitti = true;

                ReklamMenagerLevel.oyunBitti = true;
                // Elemeye açık kod 
                this.gameObject.GetComponent<GameManagerButons>().Kaybettiniz(totalCoin, dusmanKatSayisi);
                OyunBitti();
            }
            else // Player da hayatta olna kat var. Düşmanda mı kat hayatta
            {
                bool dusmanKulehayatDerdimi = false;
                // Here a slot counts as alive whenever it is non-null, without checking its
                // children.
                foreach (var item in dusman_kat_ekleme_noktasi)
                {
                    if (item != null)
                    {
                        dusmanKulehayatDerdimi = true;
                    }
                }

                if (dusmanKulehayatDerdimi == false)
                {
                    Debug.Log("Kazandınız!!!");
                    // A win clears the loss count.
                    PlayerPrefs.SetInt("zorluk", 0);
                    oyunBitti = true;
                    ReklamMenagerLevel.oyunBitti = true;
                    // Elemeye açık kod
                    int yildiz = 0;
                    // Stars come from remaining strength against the full total: with a total of
                    // 100, more than about 25.6 left gives 3, more than 10 gives 2, anything else
                    // 1.
                    if (PlayerPowerToplamGO > PlayerPowerToplam / 3.9f)
                    {
                        yildiz = 3;
                    }
                    else if (PlayerPowerToplamGO > PlayerPowerToplam / 10)
                    {
                        yildiz = 2;
                    }
                    else
                    {
                        yildiz = 1;
                    }

                    this.gameObject.GetComponent<GameManagerButons>()
                        .Kazandiniz(yildiz, totalCoin, loadedLevelCPU, dusmanKatSayisi);
                    GameObject.Find("ReklamMenagerLevel").GetComponent<ReklamMenagerLevel>().OyunBitti();
                    OyunBitti();
                }
            }


            //----------------------- bar power

            //  BAR barının gücünü tutan dizi
            PlayerPower = 0;

            for (int i = 0; i < kat_ekleme_noktasi.Length; i++)
            {
                if (kat_ekleme_noktasi[i] != null && kat_ekleme_noktasi[i].transform.childCount > 0)
                {
                    PlayerPower += kat_ekleme_noktasi[i].transform.GetChild(0).GetComponent<kat_deneme>().live_strong;
                }
            }

            PlayerPowerToplamGO = PlayerPower;
            // Maps the remaining share onto the mask's local y: full strength gives 1.75 - 1.25 =
            // 0.5, half gives -0.375, none gives -1.25.
            float bar_maske_y = ((PlayerPower / PlayerPowerToplam) * 1.75f);
            Player_bar_maske.transform.localPosition = new Vector3(Player_bar_maske.transform.localPosition.x,
                bar_maske_y - 1.25f,
                Player_bar_maske.transform.localPosition.z);


            //  BAR dizinin güç tutan dizi
            DusmanPower = 0;

            for (int i = 0; i < dusman_kat_ekleme_noktasi.Length; i++)
            {
                if (dusman_kat_ekleme_noktasi[i] != null && dusman_kat_ekleme_noktasi[i].transform.childCount > 0)
                {
                    DusmanPower += dusman_kat_ekleme_noktasi[i].transform.GetChild(0)
                        .GetComponent<dusman_kat_deneme>().live_strong;
                }
            }

            // Same mapping as the player bar, based on the enemy total.
            float dusman_bar_maske_y = ((DusmanPower / DusmanPowerToplam) * 1.75f);
            Dusman_bar_maske.transform.localPosition = new Vector3(Dusman_bar_maske.transform.localPosition.x,
                dusman_bar_maske_y - 1.25f, Dusman_bar_maske.transform.localPosition.z);
        } // ilk if kapandı 

        detatimeKontrolu += Time.deltaTime;
    }


    void Update()
    {
        // Touch input is handled only while GameManagerButons.isPause is true.
        if (GameManagerButons.isPause)
        {
            if (Input.GetMouseButtonDown(0))
            {
            }

            if (Input.touchCount > 0)
            {
                // Only the first touch is read; Began selects, Moved keeps hit-testing as the
                // finger slides.
                Touch touch = Input.touches[0];
                if (touch.phase == TouchPhase.Began)
                {
                    RaykestBul();
                    KulelerTiklandi();
                    HedefKulereTiklandimi();
                }
                else if (touch.phase == TouchPhase.Moved)
                {
                    RaykestBul();
                    ParmakDolasiyor();
                    HedefKulereTiklandimi();
                }
            }
        }
    }

    void RaykestBul()
    {
        // A zero-length ray returns the 2D collider under the point; the point comes from
        // Input.mousePosition in world space, not from the touch position.
        hit = Physics2D.Raycast(
            new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,
                Camera.main.ScreenToWorldPoint(Input.mousePosition).y),
            Vector2.zero, 0f);
    }

    void ParmakDolasiyor()
    {
        if (hit)
        {
            // Touching a collider tagged Ben advances the level-1 tutorial hint.
            if (hit.transform.gameObject.transform.tag == "Ben")
            {
                HowtoplaySelectedTower();
            }
        }
    }

    void KulelerTiklandi()
    {
        if (hit)
        {
            if (hit.transform.gameObject.transform.tag == "Ben")
            {
                HowtoplaySelectedTower();
            }
        }
    }

    void HedefKulereTiklandimi()
    {
        if (hit)
        {
            if (hit.transform.gameObject.transform.tag == "Dusman")
            {
                // Index 2 spawns the dondurma effect parented to the touched enemy, and only while
                // the stored count is above 0.
                if (selectedBonusIndex == 2)
                {
                    if (PlayerPrefs.GetFloat("dondurma") > 0)
                    {
                        string prefabAdress = "efekler/dondurma";
                        GameObject prefabEfek = (GameObject)Resources.Load(prefabAdress);
                        GameObject instatiatePrefabEfek = Instantiate(prefabEfek,
                            hit.transform.gameObject.transform.position, Quaternion.identity);
                        instatiatePrefabEfek.transform.parent = hit.transform.gameObject.transform;

                        // TimerlerBaslat reads selectedBonusIndex to choose the panel, so it must
                        // run before the index is cleared.
                        TimerBgTemizle();
                        TimerlerBaslat();

                        selectedBonusIndex = -1;
                        PlayerPrefs.SetFloat("dondurma", (PlayerPrefs.GetFloat("dondurma") - 1f));
                        BonusGoster();

                        // Freezes for dondurmaEfegiSuresi through the DusmanKuesiniDondurEkKod
                        // component two levels below the touched object.
                        hit.transform.GetChild(0).GetChild(0).gameObject.GetComponent<DusmanKuesiniDondurEkKod>()
                            .DusmanKuleyiDondur(dondurmaEfegiSuresi);
                    }
                }
                else if (selectedBonusIndex == 3)
                {
                    // Index 3 launches bomba2 from BombaBaslangicefekNoktasi toward the touched
                    // transform; the count check happens earlier, since BombaTimer selects index 3
                    // only when the count is above 0.
                    string prefabAdress = "efekler/bomba2";
                    GameObject prefabEfek = (GameObject)Resources.Load(prefabAdress);
                    GameObject instatiatePrefabEfek = Instantiate(prefabEfek, BombaBaslangicefekNoktasi.transform.position, Quaternion.identity);
                    instatiatePrefabEfek.GetComponent<BonusBombaEfek>().hedef = hit.transform;
                    // ResetTrigger clears any pending trigger so the new SetTrigger starts the
                    // animation once.
                    hit.transform.GetChild(1).GetComponent<Animator>().ResetTrigger("basla");
                    hit.transform.GetChild(1).GetComponent<Animator>().SetTrigger("basla");

                    TimerBgTemizle();
                    TimerlerBaslat();

                    selectedBonusIndex = -1;
                    PlayerPrefs.SetFloat("bomba", (PlayerPrefs.GetFloat("bomba") - 1f));
                    BonusGoster();
                }

                HowtoplaySelectedDusman();
            }
        }
    }

    IEnumerator CountTo(int target)
    {
        // The argument is the amount just added, so start is the old total; e.g. totalCoin 150
        // after adding 50 counts from 100 to 150 over duration seconds.
        int start = (int)totalCoin - target;
        target = (int)totalCoin;
        for (float timer = 0; timer < duration; timer += Time.deltaTime)
        {
            float progress = timer / duration;
            int totalCoinAra = (int)Mathf.Lerp(start, target, progress);
            parasay.GetComponent<TextMeshPro>().text = totalCoinAra.ToString();

            yield return null;
        }

        // Writes the exact total at the end, since the loop stops before progress reaches 1.
        parasay.GetComponent<TextMeshPro>().text = target.ToString();
    }

    public void CoinSay(float para)
    {
        // The total must grow before CountTo starts, because CountTo derives its start from it;
        // the int casts drop fractional coins.
        totalCoin = totalCoin + para;
        StartCoroutine(CountTo((int)para));
    }

    void CoinBaslat()
    {
        parasay.GetComponent<TextMeshPro>().text = totalCoin.ToString();
    }


    //------------------------------------- TİMER

    public void TimerBgTemizle()
    {
        // The first child of each panel is its selection highlight; clearing all four keeps at
        // most one visible.
        kalkanPanel.transform.GetChild(0).gameObject.SetActive(false);
        iksirPanel.transform.GetChild(0).gameObject.SetActive(false);
        dondurmaPanel.transform.GetChild(0).gameObject.SetActive(false);
        bombaPanel.transform.GetChild(0).gameObject.SetActive(false);
    }

    /// <summary>
    /// Toggle for index 0: with a stored count above 0, a press from none or another bonus selects
    /// it, and a second press clears the selection.
    /// </summary>
    public void KalkanTimer(int saniye)
    {
        if (PlayerPrefs.GetFloat("koruma") > 0)
        {
            TimerBgTemizle();
            if (selectedBonusIndex == -1)
            {
                selectedBonusIndex = 0;
                kalkanPanel.transform.GetChild(0).gameObject.SetActive(true);
            }
            else if (selectedBonusIndex == 0)
            {
                selectedBonusIndex = -1;
                kalkanPanel.transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                selectedBonusIndex = 0;
                kalkanPanel.transform.GetChild(0).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Same toggle as KalkanTimer, for index 1 and the "iksir" count.
    /// </summary>
    public void IksirTimer(int saniye)
    {
        if (PlayerPrefs.GetFloat("iksir") > 0)
        {
            TimerBgTemizle();

            if (selectedBonusIndex == -1)
            {
                selectedBonusIndex = 1;
                iksirPanel.transform.GetChild(0).gameObject.SetActive(true);
            }
            else if (selectedBonusIndex == 1)
            {
                selectedBonusIndex = -1;
                iksirPanel.transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                selectedBonusIndex = 1;
                iksirPanel.transform.GetChild(0).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Same toggle, for index 2 and the "dondurma" count.
    /// </summary>
    public void DondurmaTimer(int saniye)
    {
        if (PlayerPrefs.GetFloat("dondurma") > 0)
        {
            TimerBgTemizle();

            if (selectedBonusIndex == -1)
            {
                selectedBonusIndex = 2;
                dondurmaPanel.transform.GetChild(0).gameObject.SetActive(true);
            }
            else if (selectedBonusIndex == 2)
            {
                selectedBonusIndex = -1;
                dondurmaPanel.transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                selectedBonusIndex = 2;
                dondurmaPanel.transform.GetChild(0).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Same toggle, for index 3 and the "bomba" count.
    /// </summary>
    public void BombaTimer(int saniye)
    {
        if (PlayerPrefs.GetFloat("bomba") > 0)
        {
            TimerBgTemizle();
            if (selectedBonusIndex == -1)
            {
                selectedBonusIndex = 3;
                bombaPanel.transform.GetChild(0).gameObject.SetActive(true);
            }
            else if (selectedBonusIndex == 3)
            {
                selectedBonusIndex = -1;
                bombaPanel.transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                selectedBonusIndex = 3;
                bombaPanel.transform.GetChild(0).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The third child of each panel is a cooldown image, shown and drained over that bonus's timer
    /// duration.
    /// </summary>
    public void TimerlerBaslat()
    {
        if (selectedBonusIndex == 0)
        {
            GameObject timer = kalkanPanel.transform.GetChild(2).gameObject;
            timer.SetActive(true);
            StartCoroutine(Timerlar(timer, korumaTimerEfegiSuresi));
        }
        else if (selectedBonusIndex == 1)
        {
            GameObject timer = iksirPanel.transform.GetChild(2).gameObject;
            timer.SetActive(true);
            StartCoroutine(Timerlar(timer, iksirTimerEfegiSuresi));
        }
        else if (selectedBonusIndex == 2)
        {
            GameObject timer = dondurmaPanel.transform.GetChild(2).gameObject;
            timer.SetActive(true);
            StartCoroutine(Timerlar(timer, dondurmaTimerEfegiSuresi));
        }
        else if (selectedBonusIndex == 3)
        {
            GameObject timer = bombaPanel.transform.GetChild(2).gameObject;
            timer.SetActive(true);
            StartCoroutine(Timerlar(timer, bombaTimerEfegiSuresi));
        }
    }

    IEnumerator Timerlar(GameObject timerNesnesi, float saniye)
    {
        // fillAmount runs from 1 toward 0, e.g. with saniye 4 it is 0.75 after one second; a
        // saniye of 0 skips the loop and hides the object at once.
        for (float timer = saniye; timer > 0; timer -= Time.deltaTime)
        {
            float progress = timer / saniye;
            timerNesnesi.GetComponent<Image>().fillAmount = progress;
            yield return null;
        }

        timerNesnesi.SetActive(false);
        yield return null;
    }


    #region how to play

    /// <summary>
    /// The hand hints run only on level 1: start shows hendBen, touching an own tower moves to
    /// hendDusman, touching an enemy hides both, and the match end shows hendOyunBitti.
    /// </summary>
    void HowtoplayStart()
    {
        if (loadedLevelCPU == 1)
        {
            hendBen.SetActive(true);
            hendBen.GetComponent<Animator>().SetTrigger("basla");
        }
    }

    void HowtoplaySelectedTower()
    {
        if (loadedLevelCPU == 1)
        {
            hendBen.SetActive(false);
            hendDusman.SetActive(true);
            hendDusman.GetComponent<Animator>().SetTrigger("basla");
        }
    }

    void HowtoplaySelectedDusman()
    {
        if (loadedLevelCPU == 1)
        {
            hendBen.SetActive(false);
            hendDusman.SetActive(false);
        }
    }

    void OyunBitti()
    {
        if (loadedLevelCPU == 1)
        {
            hendBen.SetActive(false);
            hendDusman.SetActive(false);

            hendOyunBitti.SetActive(true);
            hendOyunBitti.GetComponent<Animator>().SetTrigger("basla");
        }
    }

    #endregion
}
