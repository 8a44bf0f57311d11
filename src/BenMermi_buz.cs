/*
 * A homing ice bullet works in three stages. Start caches the target's position and name and
 * schedules self-destruction after five seconds. FixedUpdate periodically turns the bullet toward
 * a moving target and pushes it along its right axis. Hitting a Dusman-tagged object spawns an
 * effect there, subtracts power from that enemy's live_strong and destroys the bullet.
 */
using UnityEngine;

public class BenMermi_buz : MonoBehaviour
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
    public float faster = 1000;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        Invoke("KendiniYoket", 5);

        eskiPozisyonu = hedef.transform.position;
        hedefAdi = hedef.transform.name;
        SoundManager.Instance.Cal( gameObject.GetComponent<AudioSource>(), "buz_mermi");

    }
    private void FixedUpdate()
    {
        // Re-aims at most about every 0.05 s: with a 0.02 s physics step the counter reads 0.02,
        // 0.04, then 0.06, so every third step turns the bullet.
        if (detatimeKontrolu > 0.05)
        {
            if (hedef != null)
            {
                if (eskiPozisyonu != hedef.transform.position)
                {
                    // Turns only while the target still carries the name recorded in Start.
                    if (hedefAdi == hedef.transform.name)
                    {
                        Vector3 diff = hedef.transform.position - transform.position;
                        float rotZ = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
                        transform.rotation = Quaternion.AngleAxis(rotZ, Vector3.forward);
                        eskiPozisyonu = hedef.transform.position;
                    }

                }
                detatimeKontrolu = 0;
            }
        }
        detatimeKontrolu += Time.deltaTime;
        // Speed is faster times the step length: 1000 × 0.02 gives 20 units per second along the
        // facing.
        rb.velocity = transform.right * faster * Time.deltaTime;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Dusman")
        {
            GameObject prefabPatlama = (GameObject)Resources.Load("dusman/patlama/mermi_buz_patlama");
            float patlama_buz_x = Random.Range(collision.transform.position.x - 0.4f, collision.transform.position.x + 0.4f);
            float patlama_buz_y = Random.Range(collision.transform.position.y - 0.2f, collision.transform.position.y + 0.2f);
            Vector3 patlama_buz_spawn = new Vector3(patlama_buz_x, patlama_buz_y);
            GameObject patlama_buz = Instantiate(prefabPatlama, patlama_buz_spawn, Quaternion.identity);
            patlama_buz.transform.parent = collision.gameObject.transform;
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
