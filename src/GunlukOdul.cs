/*
 * Keeps a panel hidden at start and opens or closes it on demand.
 */
using Firebase.Analytics;
using Firebase.Extensions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GunlukOdul : MonoBehaviour
{
    public GameObject PanelGunlukOdul;

    void Start()
    {
        PanelGunlukOdul.SetActive(false);
    }

    public void OpenGunlukOdul()
    {
        PanelGunlukOdul.SetActive(true);
    }

    public void CloseGunlukOdul()
    {
        PanelGunlukOdul.SetActive(false);
    }
}
