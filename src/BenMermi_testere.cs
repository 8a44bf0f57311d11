/*
 * Homing saw projectile that lives at most 3 seconds. Each physics step it flies along its own
 * right axis at faster scaled by the fixed step, and about every 0.05 s it rotates toward the
 * target if the target moved since the last aim. A trigger hit on a Dusman-tagged object spawns
 * the saw hit effect there, reduces that enemy's live_strong by power and removes the projectile.
 */
using UnityEngine;

public class BenMermi_testere : MonoBehaviour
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
       
        SoundManager.Instance.Cal(transform.gameObject.GetComponent<AudioSource>(), "mermi_testere");
        
    }


    void FixedUpdate()
    {

        if ( (detatimeKontrolu > 0.05) && ( hedef != null))
        {
            if (eskiPozisyonu != hedef.transform.position)
            {
                // Atan2 of the offset gives the angle in degrees about Z that turns the right axis
                // toward the target; for example, an offset of (1,1) gives 45.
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

        rb.velocity = transform.right * faster * Time.deltaTime ;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Dusman")
        {
            GameObject exp = (GameObject)Resources.Load("dusman/patlama/testeremermi");


            // A random spread of ±0.5 horizontally and ±0.3 vertically around the enemy spreads
            // out the effects of repeated hits.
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
