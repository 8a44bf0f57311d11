using UnityEngine;

/// <summary>
/// A floor of the enemy tower: pays its full power in coins when it falls and takes its spawn
/// point with it, so that slot compares null in GameMenager.
/// </summary>
public class dusman_kat_deneme : MonoBehaviour
{
    public float live_strong;

    private float totalPower;
    private Vector3 ilkBoyut;
    private bool yikildi;

    void Start()
    {
        totalPower = live_strong;
        ilkBoyut = transform.localScale;
    }

    public float GetTotalPower()
    {
        return totalPower;
    }

    public void Salla()
    {
        transform.localScale = ilkBoyut;
        LeanTween.scale(gameObject, ilkBoyut * 1.1f, 0.1f).setEase(LeanTweenType.easeInOutQuad).setLoopPingPong(1);
    }

    void Update()
    {
        if (live_strong <= 0 && !yikildi)
        {
            yikildi = true;
            GameObject.Find("GameMenager").GetComponent<GameMenager>().CoinSay(GetTotalPower());
            Destroy(transform.parent.gameObject);
        }
    }
}
