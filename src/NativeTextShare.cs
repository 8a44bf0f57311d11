/*
 * Social actions bound to UI: ShareText sends a title plus two store links through
 * NatShare.ShareText, while ReteUs and Facebook open fixed store and page addresses.
 */
using UnityEngine;
using UnityEngine.UI;

using NatShareU;

public class NativeTextShare : MonoBehaviour
{
    public Button shareButton;
    /// <summary>
    /// Mirrors the latest focus state reported by OnApplicationFocus.
    /// </summary>
    bool isFocus = false;
    bool isProcessing = false;

    private void OnApplicationFocus(bool focus)
    {
        isFocus = focus;
    }

    //Text sharing
    public void ShareText()
    {
        string title = "Challenging battle awaits you " + "\n";
        string linkapps = "For Android: https://play.google.com/store/apps/details?id=com.milelio.towerwar " + "\n";
        linkapps += "For IOS: https://itunes.apple.com/us/app/tower-of-war/id1440777040 " + "\n";
        Debug.Log("paylaş");
        // Shares the title and store links.
        NatShare.ShareText(title + linkapps, null);
            
    }

        public void ReteUs()
        {
        string packageName = "com.milelio.towerwar";
        // The market scheme opens the app's listing in the device's store app.
        string url = "market://details?id=" + packageName; //android
            Application.OpenURL(url);
        }

    public void Facebook()
    {
        string url = "https://www.facebook.com/Tower-War-259540914695882/";
        Application.OpenURL(url);
    }
}
