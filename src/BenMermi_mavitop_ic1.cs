/*
 * Spins this object clockwise about Z at 100 degrees per second.
 */
using UnityEngine;

public class BenMermi_mavitop_ic1 : MonoBehaviour {

    private void Update()
    {
        transform.Rotate(0f, 0f, -100 * Time.deltaTime);
    }
   
}
