/*
 * On start, asks SoundManager to play the elektrik_ic clip through this object's AudioSource.
 */
using UnityEngine;

public class BenMermi_elektrik_ic : MonoBehaviour {
    
    
    // Use this for initialization
    void Start () {
        SoundManager.Instance.Cal(gameObject.GetComponent<AudioSource>(), "elektrik_ic");

    }

}
