/*
 * A homing electric bullet that keeps the same lifetime, periodic re-aiming and velocity rules as
 * the other straight-flying bullets, at 500 times the step length. When it hits a Dusman-tagged
 * object, it places its effect exactly on that enemy and parents the effect so it follows, then
 * subtracts power from live_strong and destroys itself.
 */
using UnityEngine;

public class BenMermi_elektrik : MonoBehaviour
{
    public Transform hedef;
    Vector3 eskiPozisyonu;
    float detatimeKontrolu = 0;


    Rigidbody2D rb;
    //-hedef adi  
    string hedefAdi;

    [HideInInspector]
    public float power = 10;
    [HideInInspector]
    public float faster = 500;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // Invoke finds KendiniYoket by this string, so the name and the string must stay
        // identical.
        Invoke("KendiniYoket", 5);

        eskiPozisyonu = hedef.transform.position;
        hedefAdi = hedef.transform.name;

    }
    private void FixedUpdate()
    {
        if (detatimeKontrolu > 0.05)
        {
            // A destroyed target compares equal to null in Unity, so the bullet then keeps its
            // last heading and the counter is no longer reset.
            if (hedef != null)
            {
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
        rb.velocity = transform.right * faster * Time.deltaTime;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Dusman")
        {
            GameObject patlamaEffectObject = (GameObject)Resources.Load("dusman/patlama/mermi4_electric");
            float patlama_x = Random.Range(transform.position.x - 0.4f, transform.position.x - 0.3f);
            float patlama_y = Random.Range(transform.position.y - 0.01f, transform.position.y + 0.01f);
            Vector3 patlama_spawn = collision.gameObject.transform.position;
            GameObject patlama = Instantiate(patlamaEffectObject, patlama_spawn, Quaternion.identity);
            // Parenting keeps the effect's world position, but from then on it moves with the
            // enemy and is destroyed with it.
            patlama.transform.parent = collision.gameObject.transform;

            collision.gameObject.GetComponent<dusman_kat_deneme>().live_strong -= power;
            Destroy(gameObject);

        }
    }
    void KendiniYoket()
    {
        Destroy(gameObject);
    }
}
