using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Starts the ad services in the menu; the video and interstitial are shared through statics.
/// </summary>
public class ReklamStart : MonoBehaviour
{
    // Ad ids: settings, placeholders until the game's own ids are filled in.
    public string unity_video_adroid = "0000000";
    public string unity_video_ios = "0000000";
    public string admob_video = "ca-app-pub-0000000000000000/0000000000";
    public string admob_gecis = "ca-app-pub-0000000000000000/0000000000";

    public static RewardBasedVideoAd rewardBasedVideo;
    public static bool admobReveded;
    public static int FullScrean_int;

    private static InterstitialAd gecisReklami;

    void Start()
    {
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdRewarded += (sender, args) =>
        {
            admobReveded = true;
            VideoIste();
        };
        VideoIste();

        gecisReklami = new InterstitialAd(admob_gecis);
        gecisReklami.LoadAd(new AdRequest());

#if UNITY_IOS
        Advertisement.Initialize(unity_video_ios, Debug.isDebugBuild);
#else
        Advertisement.Initialize(unity_video_adroid, Debug.isDebugBuild);
#endif
    }

    void VideoIste()
    {
        rewardBasedVideo.LoadAd(new AdRequest(), admob_video);
    }

    public static bool Fullscrean_show()
    {
        if (gecisReklami.IsLoaded())
        {
            gecisReklami.Show();
            gecisReklami.LoadAd(new AdRequest());
            return true;
        }

        return false;
    }
}
