/*
 * A homing rocket. It records its target in Start and, about every 0.05 s, rotates to face the
 * target while the target keeps moving under its original name. Its Rigidbody2D is pushed along
 * the facing at 800 times the step length. On entering a Dusman trigger it spawns an explosion
 * effect near the enemy and parents it there, subtracts power, calls Salla and destroys itself;
 * otherwise it expires after five seconds.
 */
using UnityEngine;
public class BenMermi_roket : MonoBehaviour
{
    public Transform hedef;
    Vector3 eskiPozisyonu;
    float detatimeKontrolu = 0;
    Rigidbody2D rb;
    GameMenager gm;
    //-hedef adi  
    string hedefAdi;
    [HideInInspector]
    public float power = 10;
    [HideInInspector]
    public float faster = 800;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        Invoke("KendiniYoket", 5);

        eskiPozisyonu = hedef.transform.position;
        hedefAdi = hedef.transform.name;
        SoundManager.Instance.Cal( gameObject.GetComponent<AudioSource>(), "roket");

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
            GameObject patlama = (GameObject)Resources.Load("dusman/patlama/roket_patlama");

            // The rocket's effect spreads wider than the other bullets', up to 0.5 horizontally
            // and 0.3 vertically from the enemy's centre.
            float x = Random.Range(collision.gameObject.transform.position.x - 0.5f, collision.gameObject.transform.position.x + 0.5f);
            float y = Random.Range(collision.gameObject.transform.position.y - 0.3f, collision.gameObject.transform.position.y + 0.3f);

            Vector3 patlama_pos = new Vector3(x, y);
            GameObject obj = Instantiate(patlama, patlama_pos, Quaternion.identity);
            // As a child of the enemy, the explosion keeps its world position but travels with the
            // enemy afterwards.
            obj.transform.parent = collision.gameObject.transform;
            // Every object tagged Dusman must carry dusman_kat_deneme, because both calls read it
            // through GetComponent before the bullet is destroyed.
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
