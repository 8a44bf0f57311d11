using UnityEngine;
using TMPro;

using UnityEngine.Advertisements;

public class ReklamMenagerLevel : MonoBehaviour
{
    public GameObject GameMen;
    public GameObject videoAktif;
    public GameObject videoAktifGameOver;

    public GameObject ToplamPara;
    public GameObject ToplamParaGameOver;

    private GoogleMobileAds.Api.RewardBasedVideoAd admobVideo;

    public static bool oyunBitti = false;

    private bool videoGosterildimi = false;
    private float detatimeKontrolu;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void OyunBitti()
    {
        Invoke("OyunBittiReklamGoster", 1);
    }

    private void OyunBittiReklamGoster()
    {
        ReklamStart.FullScrean_int++;
        if (ReklamStart.FullScrean_int >= 5)
        {
            bool fullshow = ReklamStart.Fullscrean_show();
            if (fullshow)
            {
                ReklamStart.FullScrean_int = 0;
            }
            else if (Advertisement.IsReady())
            {

            }
        }

        oyunBitti = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (oyunBitti == true) 
        {

            if (detatimeKontrolu > 0.05f)
            {
                if(videoGosterildimi == false)
                {
                    Kontrol();
                }
                else
                {
                    VideoYok();
                }
                
                detatimeKontrolu = 0;

                if (ReklamStart.admobReveded == true)
                {
                    ReklamStart.admobReveded = false;
                    ParaKaydet(250);
                }
            }

            detatimeKontrolu += Time.deltaTime;
        }
    }

    void Kontrol()
    {
        if (ReklamStart.rewardBasedVideo.IsLoaded())
        {
            admobVideo = ReklamStart.rewardBasedVideo;
            VideoVar();
        }
        else if (Advertisement.IsReady())
        {

            VideoVar();

        }
        else
        {
            VideoYok();
        }
    }

    public void VideoGoster()
    {
        if (ReklamStart.rewardBasedVideo.IsLoaded())
        {
            ReklamStart.rewardBasedVideo.Show();
            videoGosterildimi = true;
            VideoYok();
        }
        else if (Advertisement.IsReady())
        {
            ShowOptions options = new ShowOptions { resultCallback = AdCallbackhandler };
            Advertisement.Show(options);
            videoGosterildimi = true;
            VideoYok();
        }
    }

    void AdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding player...");
                ParaKaydet(250);
                UnityVideoAdsRequest();
                
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                UnityVideoAdsRequest();
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                UnityVideoAdsRequest();
                break;
        }
    }

    private void UnityVideoAdsRequest()
    {
        ReklamStart reklam = new ReklamStart();
        string gameId;
        #if UNITY_IOS
            gameId = reklam.unity_video_ios;
        #else
        gameId = reklam.unity_video_adroid;
        #endif
        #if UNITY_EDITOR
        gameId = reklam.unity_video_adroid;
        #endif
        Advertisement.Initialize(gameId, Debug.isDebugBuild);
    }

    void ParaKaydet(float para)
    {
        float toplamPara = PlayerPrefs.GetFloat("para") + para;
        PlayerPrefs.SetFloat("para", toplamPara);
        if (GameMen.GetComponent<GameManagerButons>().kazandimi == true)
        {
            float sonPara = float.Parse(ToplamPara.GetComponent<TextMeshProUGUI>().text);
            float yeniPara = para + sonPara;
            ToplamPara.GetComponent<TextMeshProUGUI>().text = yeniPara.ToString();
        }
        else
        {
            float sonPara = float.Parse(ToplamParaGameOver.GetComponent<TextMeshProUGUI>().text);
            float yeniPara = para + sonPara;
            ToplamParaGameOver.GetComponent<TextMeshProUGUI>().text = yeniPara.ToString();
        }
    }

    void VideoVar()
    {
        if (GameMen.GetComponent<GameManagerButons>().kazandimi == true)
        {
            videoAktif.SetActive(true);
            videoAktifGameOver.SetActive(false);
        }else
        {
            videoAktifGameOver.SetActive(true);
            videoAktif.SetActive(false);
        }
    }

    void VideoYok()
    {
        if (GameMen.GetComponent<GameManagerButons>().kazandimi == true)
        {
            videoAktif.SetActive(false);
            videoAktifGameOver.SetActive(false);
        }
        else
        {
            videoAktifGameOver.SetActive(false);
            videoAktif.SetActive(false);
        }
    }
}
