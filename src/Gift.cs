/*
 * Moves a reward object toward GiftPozisyon, read from the object named GameMenager, shrinking it
 * to 0.11 scale in 0.5 s while easing there over spead seconds. It then repeatedly pulses to 0.15
 * and back.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Gift : MonoBehaviour
{
    GameObject toPosition;
    public float spead;
    private GameMenager gm;

    private void Start()
    {
        toPosition = GameObject.Find("GameMenager").GetComponent<GameMenager>().GiftPozisyon;
        LeanTween.scale(gameObject, new Vector3(0.11f, 0.11f, 0.11f), 0.5f);
        LeanTween.move(gameObject, toPosition.transform.position, spead).setEase(LeanTweenType.easeInSine);

        StartCoroutine(SallaRepead());
    }

    void Salla()
    {
        LeanTween.scale(gameObject, new Vector3(0.15f, 0.15f, 0.15f), 0.5f).setEase(LeanTweenType.easeInOutQuad)
            .setLoopPingPong(1);
    }

    IEnumerator SallaRepead()
    {
        while (true)
        {
            yield return new WaitForSeconds(5.0f);
            // Each pass waits 5 s, then Invoke adds another 5 s, so the first pulse comes after 10
            // s and later ones every 5 s.
            Invoke("Salla", 5);
        }
    }

    void FixedUpdate()
    {
    }
}
