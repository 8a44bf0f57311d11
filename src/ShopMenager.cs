using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop items: one can be bought only while the money covers its price.
/// </summary>
public class ShopMenager : MonoBehaviour
{
    public Button[] satisButonlari;
    public float[] fiyatlar;

    public void MagazaSatisParaAyarla(float para)
    {
        for (int i = 0; i < satisButonlari.Length; i++)
        {
            satisButonlari[i].interactable = fiyatlar[i] <= para;
        }
    }
}
