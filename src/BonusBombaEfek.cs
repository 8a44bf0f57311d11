/*
 * Bonus bomb that homes on its target for up to 10 seconds at a fixed 1100 speed factor, which is
 * 22 units per second at a 0.02 s step. Unlike the flat-damage projectiles, a hit on a
 * Dusman-tagged trigger removes a percentage of the enemy's total from live_strong, shakes it with
 * Salla and destroys the bomb.
 */
using UnityEngine;

public class BonusBombaEfek : MonoBehaviour
{
    public Transform hedef;

    private Vector3 eskiPozisyonu;
    private float detatimeKontrolu;
    private string hedefAdi;

    private Rigidbody2D rb;
    public float power = 50;

    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        Invoke("KendiniYoket", 10);
        eskiPozisyonu = hedef.transform.position;
        hedefAdi = hedef.transform.name;

        SoundManager.Instance.Cal(transform.gameObject.GetComponent<AudioSource>(), "bonusbomba");
        
    }


    void FixedUpdate()
    {
        if ((detatimeKontrolu > 0.05) && (hedef != null))
        {
            // Aims 0.5 units left of the target's position, and does so on every throttled step
            // whether or not the target moved.
            Vector3 aim = new Vector3(hedef.transform.position.x -0.5f,hedef.transform.position.y,hedef.transform.position.z) - transform.position;
            float angle = Mathf.Atan2(aim.y, aim.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
            eskiPozisyonu = hedef.transform.position;
            detatimeKontrolu = 0;
        }

        detatimeKontrolu += Time.deltaTime;

        // The speed is hard-coded here rather than read from a field.
        rb.velocity = transform.right * 1100 * Time.deltaTime ;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Dusman")
        {
            GameObject exp = (GameObject)Resources.Load("dusman/patlama/bonus_patlama");


            float x = Random.Range(collision.transform.position.x - 0.4f, collision.transform.position.x + 0.4f);
            float y = Random.Range(collision.transform.position.y - 0.2f, collision.transform.position.y + 0.2f);


            Vector3 position = new Vector3(x, y);

            GameObject obje = Instantiate(exp, position, Quaternion.identity);
            obje.transform.parent = collision.gameObject.transform;

            float toplam = collision.gameObject.GetComponent<dusman_kat_deneme>().GetTotalPower();
            // power is a percentage: with power 50 and a total of 200, solanhasar is 200 * 50 /
            // 100 = 100.
            float solanhasar = toplam * power/100;
            collision.gameObject.GetComponent<dusman_kat_deneme>().live_strong -= solanhasar;
            collision.gameObject.GetComponent<dusman_kat_deneme>().Salla();
            KendiniYoket();

            
        }
    }

    void KendiniYoket()
    {
        Destroy(this.gameObject);
    }
}
