/*
 * Pages through a tutorial of image and text pairs, children 0 to sayi of Resimler and Yazilar, so
 * both need five children. Goster shows only the current pair and sets the arrows: page 0 hides
 * Left, the last page hides Right and shows Play. Playgame closes the panel and starts the level
 * saved under levelcpu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HowToPlay : MonoBehaviour
{
    public GameObject PanelHowtoplay;
    public GameObject Resimler;
    public GameObject Yazilar;
    public GameObject LeftOk;
    public GameObject RightOk;
    public GameObject PlayOk;
    public GameObject StartMenagerItem;

    private int aktifSayi;
    private int sayi = 4;

    void Start()
    {
        PanelHowtoplay.SetActive(false);
        LeftOk.SetActive(false);
        PlayOk.SetActive(false);
        RightOk.SetActive(true);
        Goster();
    }

    void Goster()
    {
        for (int i = 0; i <= sayi; i++)
        {
            Resimler.transform.GetChild(i).gameObject.SetActive(false);
            Yazilar.transform.GetChild(i).gameObject.SetActive(false);
        }

        Resimler.transform.GetChild(aktifSayi).gameObject.SetActive(true);
        Yazilar.transform.GetChild(aktifSayi).gameObject.SetActive(true);

        if (aktifSayi <= 0)
        {
            Noleft();
        }
        else if (aktifSayi >= sayi)
        {
            NoRight();
        }
        else
        {
            YesRightLeft();
        }
    }

    public void LeftBtn()
    {
        // aktifSayi stays in range only because Goster hides Left on page 0 and Right on the last
        // page.
        aktifSayi--;
        Goster();
    }

    public void RightBtn()
    {
        aktifSayi++;
        Goster();
    }

    void Noleft()
    {
        LeftOk.SetActive(false);
        PlayOk.SetActive(false);
        RightOk.SetActive(true);
    }

    void NoRight()
    {
        LeftOk.SetActive(true);
        PlayOk.SetActive(true);
        RightOk.SetActive(false);
    }

    void YesRightLeft()
    {
        LeftOk.SetActive(true);
        PlayOk.SetActive(false);
        RightOk.SetActive(true);
    }

    public void OpenHowtoplay()
    {
        PanelHowtoplay.SetActive(true);
    }

    public void CloseHowtoplay()
    {
        PanelHowtoplay.SetActive(false);
    }

    public void Playgame()
    {
        PanelHowtoplay.SetActive(false);
        // GetInt gives 0 when no level has been saved.
        StartMenagerItem.GetComponent<StartMenager>().LevelPlayFrom(PlayerPrefs.GetInt("levelcpu"));
    }
}
