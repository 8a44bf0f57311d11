/*
 * A homing laser bullet. After Start records the target, FixedUpdate checks about every 0.05 s and
 * re-aims whenever the target has moved and kept its name. It also sets the Rigidbody2D velocity
 * to 600 times the step length along its facing. A trigger hit on Dusman spawns the laser effect
 * near the enemy, lowers live_strong, calls Salla and destroys the bullet; a five-second Invoke
 * removes it if nothing is hit.
 */
using UnityEngine;

public class BenMermi_laser : MonoBehaviour
{
    public Transform hedef;
    Vector3 eskiPozisyonu;
    float detatimeKontrolu = 0;
    
    //-hedef adi  
    string hedefAdi;
    Rigidbody2D rb;

    [HideInInspector]
    public float power = 10;
    [HideInInspector]
    public float faster = 600;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        Invoke("KendiniYoket", 5);

        eskiPozisyonu = hedef.transform.position;
        hedefAdi = hedef.transform.name;
         SoundManager.Instance.Cal( gameObject.GetComponent<AudioSource>(), "lazer_mermi");

    }
    private void FixedUpdate()
    {
        if (detatimeKontrolu > 0.05)
        {
            if (hedef != null)
            {
                if (eskiPozisyonu != hedef.transform.position)
                {
                    if (hedefAdi == hedef.transform.name)
                    {
                        Vector3 diff = hedef.transform.position - transform.position;
                        // Atan2 of the offset gives the angle in degrees, so rotating about Z
                        // makes transform.right point at the target; an offset of (0, 1) gives
                        // 90°.
                        float rotZ = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
                        transform.rotation = Quaternion.AngleAxis(rotZ, Vector3.forward);
                        eskiPozisyonu = hedef.transform.position;
                    }

                }
                detatimeKontrolu = 0;
            }
        }
        detatimeKontrolu += Time.deltaTime;
        rb.velocity = transform.right * faster * Time.deltaTime;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Dusman")
        {
            GameObject prefabPatlama = (GameObject)Resources.Load("dusman/patlama/lasermermi");
            // Random.Range with floats includes both ends, so the effect lands within 0.4
            // horizontally and 0.2 vertically of the enemy, at z = 0.
            float patlama_lazer_x = Random.Range(collision.transform.position.x - 0.4f, collision.transform.position.x + 0.4f);
            float patlama_lazer_y = Random.Range(collision.transform.position.y - 0.2f, collision.transform.position.y + 0.2f);
            Vector3 patlama_lazer_spawn = new Vector3(patlama_lazer_x, patlama_lazer_y);
            GameObject patlama_lazer = Instantiate(prefabPatlama, patlama_lazer_spawn, Quaternion.identity);
            patlama_lazer.transform.parent = collision.gameObject.transform;
            collision.gameObject.GetComponent<dusman_kat_deneme>().live_strong -= power;
            collision.gameObject.GetComponent<dusman_kat_deneme>().Salla();
            Destroy(gameObject);
        }

    }
    void KendiniYoket()
    {
        Destroy(gameObject);
    }
}
