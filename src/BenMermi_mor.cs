/*
 * A homing purple bullet. Start stores the target's position and name, plays its sound and
 * schedules removal after five seconds. FixedUpdate turns toward the target roughly every 0.05 s
 * while it moves under the same name, then drives the Rigidbody2D forward at 750 times the step
 * length. On a Dusman trigger it spawns its effect near the enemy, lowers live_strong, calls Salla
 * and removes itself.
 */
using UnityEngine;

public class BenMermi_mor : MonoBehaviour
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
    public float faster = 750;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        Invoke("KendiniYoket", 5);

        eskiPozisyonu = hedef.transform.position;
        hedefAdi = hedef.transform.name;
        SoundManager.Instance.Cal( gameObject.GetComponent<AudioSource>(), "mor_mermi");

    }
    private void FixedUpdate()
    {
        if (detatimeKontrolu > 0.05)
        {
            if (hedef != null)
            {
                // Comparing positions skips the angle calculation whenever the target has not
                // moved since the last turn.
                if (eskiPozisyonu != hedef.transform.position)
                {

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
        // Velocity is replaced every step, so the speed never builds up; at a 0.02 s step it is 15
        // units per second.
        rb.velocity = transform.right * faster * Time.deltaTime;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Dusman")
        {
            GameObject prefabPatlama = (GameObject)Resources.Load("dusman/patlama/mormermi");
            float patlama_mormermi_x = Random.Range(collision.transform.position.x - 0.4f, collision.transform.position.x + 0.4f);
            float patlama_mormermi_y = Random.Range(collision.transform.position.y - 0.2f, collision.transform.position.y + 0.2f);
            Vector3 patlama_mormermi_spawn = new Vector3(patlama_mormermi_x, patlama_mormermi_y);
            GameObject patlama_mormermi = Instantiate(prefabPatlama, patlama_mormermi_spawn, Quaternion.identity);
            patlama_mormermi.transform.parent = collision.gameObject.transform;

            collision.gameObject.GetComponent<dusman_kat_deneme>().live_strong -= power;
            collision.gameObject.GetComponent<dusman_kat_deneme>().Salla();

            // KendiniYoket performs the same Destroy as the five-second timer.
            this.KendiniYoket();
        }

    }
    void KendiniYoket()
    {
        Destroy(gameObject);
    }
}
