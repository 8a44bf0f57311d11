/*
 * Green homing projectile that lives up to 5 seconds. It moves along its facing every physics step
 * at faster 550, which is 11 units per second at a 0.02 s step. On the throttled steps it re-aims
 * while the target has moved and keeps its Start name. On striking a Dusman-tagged trigger it
 * drops the green hit effect near the enemy, subtracts power from live_strong, calls Salla and
 * destroys itself.
 */
using UnityEngine;

public class BenMermi_yesiliksir : MonoBehaviour
{
    public Transform hedef;

    private Vector3 eskiPozisyonu;
    private float detatimeKontrolu;
    private string hedefAdi;

   private Rigidbody2D rb;
    public float power = 10;
    public float faster = 550;


    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        Invoke("KendiniYoket", 5);
        eskiPozisyonu = hedef.transform.position;
        hedefAdi = hedef.transform.name;

        SoundManager.Instance.Cal(transform.gameObject.GetComponent<AudioSource>(), "yesil_mermi");

    }


    void FixedUpdate()
    {

        if ((detatimeKontrolu > 0.05) && (hedef != null))
        {
            
            if (eskiPozisyonu != hedef.transform.position && hedefAdi == hedef.transform.name)
            {
                Vector3 aim = hedef.transform.position - transform.position;
                float angle = Mathf.Atan2(aim.y, aim.x) * Mathf.Rad2Deg;
                transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                eskiPozisyonu = hedef.transform.position;

            }
            else if (hedef == null)
            {
            }
            // The timer is reset whenever the throttle passes, even when no turn was made, so
            // checks stay about 0.05 s apart.
            detatimeKontrolu = 0;
        }

        detatimeKontrolu += Time.deltaTime;

        rb.velocity = transform.right * faster * Time.deltaTime ;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Dusman")
        {
            GameObject exp = (GameObject)Resources.Load("dusman/patlama/yesilmermi");


            float x = Random.Range(collision.transform.position.x - 0.4f, collision.transform.position.x + 0.4f);
            float y = Random.Range(collision.transform.position.y - 0.2f, collision.transform.position.y + 0.2f);


            Vector3 position = new Vector3(x, y);

            GameObject obje = Instantiate(exp, position, Quaternion.identity);
            obje.transform.parent = collision.gameObject.transform;

            // Damage is flat: each hit removes power, 10 by default, whatever the enemy's total
            // is.
            collision.GetComponent<dusman_kat_deneme>().live_strong -= power;
            collision.GetComponent<dusman_kat_deneme>().Salla();
            Destroy(this.gameObject);

        }
    }

    void KendiniYoket()
    {
        Destroy(this.gameObject);
    }
}
