/*
 * Plays the sound named by patlama through this object's AudioSource once, on Start.
 */
using UnityEngine;

public class Mermi_patlama : MonoBehaviour
{
    public string patlama = string.Empty;


    void Start()
    {
        
          SoundManager.Instance.Cal(transform.gameObject.GetComponent<AudioSource>(), patlama);
        
        
    }
}
