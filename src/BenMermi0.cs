/*
 * Homing projectile: on Start it records its target, schedules self-destruction after 3 seconds
 * and plays a sound. Each physics step it drives itself along its facing, turning toward the
 * target now and then if the target has moved. Hitting an enemy-tagged trigger spawns a hit effect
 * on the enemy, subtracts power from its live_strong and destroys the projectile.
 */
using UnityEngine;

public class BenMermi0 : MonoBehaviour
{
    public Transform hedef;

    private Vector3 eskiPozisyonu;
    private float detatimeKontrolu;
    private string hedefAdi;

   private Rigidbody2D rb;
    public float power = 10;
    public float faster = 1000;

    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        Invoke("KendiniYoket", 3);
        eskiPozisyonu = hedef.transform.position;
        hedefAdi = hedef.transform.name;
       
        SoundManager.Instance.Cal(transform.gameObject.GetComponent<AudioSource>(), "mermi0");
        
    }


    void FixedUpdate()
    {

        // The timer throttles re-aiming: after three 0.02 s fixed steps it exceeds 0.05, so a turn
        // can happen about every 0.06 s.
        if ( (detatimeKontrolu > 0.05) && ( hedef != null))
        {
            if (eskiPozisyonu != hedef.transform.position)
            {
                Vector3 aim = hedef.transform.position - transform.position;
                float angle = Mathf.Atan2(aim.y, aim.x) * Mathf.Rad2Deg;
                transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                eskiPozisyonu = hedef.transform.position;

        
            }
            detatimeKontrolu = 0;
        }
        else if (hedef == null)
        {
        }

        detatimeKontrolu += Time.deltaTime;

        // Inside FixedUpdate, Time.deltaTime is the fixed step, so faster 1000 at 0.02 s gives a
        // speed of 20 units per second.
        rb.velocity = transform.right * faster * Time.deltaTime ;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Dusman")
        {
            GameObject exp = (GameObject)Resources.Load("dusman/patlama/mermi0_patlama");


            float x = Random.Range(collision.gameObject.transform.position.x - 0.5f, collision.gameObject.transform.position.x + 0.5f);
            float y = Random.Range(collision.gameObject.transform.position.y - 0.3f, collision.gameObject.transform.position.y + 0.3f);


            Vector3 position = new Vector3(x, y);

            GameObject obje = Instantiate(exp, position, Quaternion.identity);
            obje.transform.parent = collision.gameObject.transform;

              collision.gameObject.GetComponent<dusman_kat_deneme>().live_strong -= power;

             Destroy(this.gameObject);

           
        }
    }

    void KendiniYoket()
    {
        Destroy(this.gameObject);
    }
}
