using UnityEngine;

/// <summary>
/// Freezes an enemy weapon: its other scripts and Animator stop for a while.
/// </summary>
public class DusmanKuesiniDondurEkKod : MonoBehaviour
{
    public void DusmanKuleyiDondur(int saniye)
    {
        Ayarla(false);
        Invoke("Coz", saniye);
    }

    void Coz()
    {
        Ayarla(true);
    }

    void Ayarla(bool acik)
    {
        foreach (Behaviour item in GetComponents<Behaviour>())
        {
            if (item != this)
            {
                item.enabled = acik;
            }
        }
    }
}
