using UnityEngine;

/// <summary>
/// A floor of the player's tower; it is gone once its health runs out.
/// </summary>
public class kat_deneme : MonoBehaviour
{
    public float live_strong;

    void Update()
    {
        // With no child left its spawn point counts as a lost floor in GameMenager.
        if (live_strong <= 0)
        {
            Destroy(gameObject);
        }
    }
}
