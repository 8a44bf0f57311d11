/*
 * Shows the win or loss panel when a level ends, sets the stars and the money text, and adds that
 * money to the saved "para" total. The static isPause is set true in Start and false by either
 * ending.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// The level's win and game-over panels; isPause is true while the level takes touches.
/// </summary>
public class GameManagerButons : MonoBehaviour
{
    public static bool isPause;
    public bool kazandimi;

    public GameObject PanelKazandiniz;
    public GameObject[] Yildizlar;
    public GameObject KazanilanPara;

    public GameObject PanelKaybettiniz;
    public GameObject KaybedilenPara;

    void Start()
    {
        isPause = true;
        PanelKazandiniz.SetActive(false);
        PanelKaybettiniz.SetActive(false);
    }

    public void Kazandiniz(int yildiz, float para, int level, int katSayisi)
    {
        isPause = false;
        kazandimi = true;
        PanelKazandiniz.SetActive(true);
        for (int i = 0; i < Yildizlar.Length; i++)
        {
            // With yildiz 2 and three stars, the first two show; 0 hides all of them.
            Yildizlar[i].SetActive(i < yildiz);
        }

        ParaKaydet(KazanilanPara, para);
    }

    public void Kaybettiniz(float para, int katSayisi)
    {
        isPause = false;
        PanelKaybettiniz.SetActive(true);
        ParaKaydet(KaybedilenPara, para);
    }

    void ParaKaydet(GameObject paraText, float para)
    {
        paraText.GetComponent<TextMeshProUGUI>().text = para.ToString();
        // Read, then write: a saved 100 plus a para of 50 stores 150.
        PlayerPrefs.SetFloat("para", PlayerPrefs.GetFloat("para") + para);
    }
}
