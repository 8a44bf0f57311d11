/*
 * Rotates this object about Z by −100 degrees each second, independent of frame rate.
 */
using UnityEngine;

public class BenMermi_mayintopu_ic : MonoBehaviour {

    private void Update()
    {
        transform.Rotate(0f, 0f, -100 * Time.deltaTime);
    }
}
