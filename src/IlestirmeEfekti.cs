/*
 * Destroys its own object kendiniYoket seconds after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class IlestirmeEfekti : MonoBehaviour
{
    public int kendiniYoket;

    void Start()
    {
        Invoke("Yokol", kendiniYoket);
    }

    void Yokol()
    {
        Destroy(this.gameObject);
    }
}
