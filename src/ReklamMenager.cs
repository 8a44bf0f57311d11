using UnityEngine;
using TMPro;

using UnityEngine.Advertisements;

public class ReklamMenager : MonoBehaviour
{
    public GameObject videoAktif;
    public GameObject videoPasif;
    public GameObject Para;
    public GameObject GenelPara;
    public GameObject SatisGenelPara;

    private GoogleMobileAds.Api.RewardBasedVideoAd admobVideo;

    private float detatimeKontrolu;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (detatimeKontrolu > 0.05)
        {
            Kontrol();
            detatimeKontrolu = 0;

            if (ReklamStart.admobReveded == true)
            {
                ReklamStart.admobReveded = false;
                ParaKaydet(250);
            }
        }

        detatimeKontrolu += Time.deltaTime;
    }

    void Kontrol()
    {
        if (ReklamStart.rewardBasedVideo.IsLoaded())
        {
            admobVideo = ReklamStart.rewardBasedVideo;
            VideoVar("250");
        }
        else if (Advertisement.IsReady())
        {

      VideoVar("250");

        }
        else
        {
            VideoYok();
        }
    }

    public void VideoGoster()
    {
        SoundManager.Instance.ButtonSesiCal();
        if (ReklamStart.rewardBasedVideo.IsLoaded())
        {
           
          
            ReklamStart.rewardBasedVideo.Show();
        }
        else if (Advertisement.IsReady())
        {
            ShowOptions options = new ShowOptions { resultCallback = AdCallbackhandler };
            Advertisement.Show(options);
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
        GenelPara.GetComponent<TextMeshProUGUI>().text = toplamPara.ToString();
        SatisGenelPara.GetComponent<TextMeshProUGUI>().text = toplamPara.ToString();

        GameObject GameMen = GameObject.Find("GameMenager");
        GameMen.GetComponent<ShopMenager>().MagazaSatisParaAyarla(toplamPara);
    }

    void VideoVar(string para)
    {
        Para.GetComponent<TextMeshProUGUI>().text = para;
        videoAktif.SetActive(true);
        videoPasif.SetActive(false);
    }

    void VideoYok()
    {
        videoAktif.SetActive(false);
        videoPasif.SetActive(true);
    }
}
