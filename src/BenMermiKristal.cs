/*
 * Homing crystal projectile with a 5 second lifetime. Each physics step it moves along its facing,
 * and every few steps it turns toward its target, but only while the target keeps the name it had
 * at Start. On hitting an enemy-tagged trigger it places a hit effect near the enemy, takes power
 * off its live_strong, calls Salla on it and destroys itself.
 */
using UnityEngine;

public class BenMermiKristal : MonoBehaviour
{
    public Transform hedef;

    private Vector3 eskiPozisyonu;
    private float detatimeKontrolu;
    private string hedefAdi;

   private Rigidbody2D rb;
   public float power = 10;
    public float faster = 800;


    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        Invoke("KendiniYoket", 5);
        eskiPozisyonu = hedef.transform.position;
        hedefAdi = hedef.transform.name;

        SoundManager.Instance.Cal(transform.gameObject.GetComponent<AudioSource>(), "kristal");
        
    }


    void FixedUpdate()
    {

        if ((detatimeKontrolu > 0.05) && ( hedef != null))
        {
            
            // Re-aims only when the target has moved and still carries the name captured in Start;
            // otherwise the current heading is kept.
            if (eskiPozisyonu != hedef.transform.position && hedefAdi == hedef.transform.name)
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

        rb.velocity = transform.right * faster * Time.deltaTime ;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Dusman")
        {
            GameObject exp = (GameObject)Resources.Load("dusman/patlama/mermi0_patlama");


            // The effect lands within 0.4 horizontally and 0.2 vertically of the enemy's position
            // and is parented to it, so it moves with the enemy.
            float x = Random.Range(collision.transform.position.x - 0.4f, collision.transform.position.x + 0.4f);
            float y = Random.Range(collision.transform.position.y - 0.2f, collision.transform.position.y + 0.2f);


            Vector3 position = new Vector3(x, y);

            GameObject obje = Instantiate(exp, position, Quaternion.identity);
            obje.transform.parent = collision.gameObject.transform;

            collision.GetComponent<dusman_kat_deneme>().live_strong -= power;
            collision.GetComponent<dusman_kat_deneme>().Salla();
            KendiniYoket();

        }
    }

    void KendiniYoket()
    {
        Destroy(this.gameObject);
    }
}
