/*
 * A mine ball that follows one tweened Bezier curve to its target. Start sizes the duration from
 * the vertical separation, derives two control points, starts the LeanTween move with path-facing
 * and plays its sound. FixedUpdate turns the ball toward the target whenever the target moves. A
 * Dusman hit or the three-second Invoke destroys it.
 */
using UnityEngine;

public class BenMermi_mayintopu : MonoBehaviour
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
    public float spead = 1;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        Invoke("KendiniYoket", 3);
        eskiPozisyonu = hedef.transform.position;
        hedefAdi = hedef.transform.name;
        // Called for its effect on spead, which has to be final before the tween is created just
        // below.
        TimeHesapla(transform.position, hedef.transform.position);
        Vector3 mayintop_baslangic = transform.position;
        // Aims 0.3 left of the target; y and z are unchanged, so the band choices stay the same.
        Vector3 mayintop_hedef = new Vector3(hedef.transform.position.x - 0.3f, hedef.transform.position.y, hedef.transform.position.z);
        Vector3 dengele_finish = DengeleFinish(mayintop_baslangic, mayintop_hedef);
        Vector3 dengele_start = DengeleStart(mayintop_baslangic, mayintop_hedef);
        // Four points make one curve, taken by LeanTween as start, end control, start control,
        // end.
        Vector3[] mayintop_yol = new[] { mayintop_baslangic, dengele_finish, dengele_start, mayintop_hedef };
        LeanTween.move(gameObject, mayintop_yol, spead).setOrientToPath2d(true);
        SoundManager.Instance.Cal( gameObject.GetComponent<AudioSource>(), "mermi_mayintopu");

    }
    /// <summary>
    /// Moves the start control only for starts more than 2 above the end. For example, a start 5
    /// above lands in the second band and shifts x by −0.5.
    /// </summary>
    Vector3 DengeleStart(Vector3 goStart, Vector3 goFinish)
    {
        Vector3 dengele = new Vector3();
        if (goStart.y > goFinish.y + 6)
        {
            dengele = new Vector3(goStart.x + 0.3f, goStart.y, goStart.z);
        }
        else if (goStart.y > goFinish.y + 4)
        {
            dengele = new Vector3(goStart.x - 0.5f, goStart.y, goStart.z);
        }
        else if (goStart.y > goFinish.y + 2)
        {
            dengele = new Vector3(goStart.x + 0.8f, goStart.y, goStart.z);
        }
        else
        {
            dengele = new Vector3(goStart.x, goStart.y, goStart.z);
        }
        return dengele;
    }
    /// <summary>
    /// The end control is always above the end, even when the ball starts lower. For example,
    /// starting 7 below puts it at end.x − 3, end.y + 3, so the curve arrives from above-left.
    /// </summary>
    Vector3 DengeleFinish(Vector3 goStart, Vector3 goFinish)
    {
        Vector3 dengele = new Vector3();
        if (goStart.y > goFinish.y + 6)
        {
            dengele = new Vector3(goFinish.x - 3, goFinish.y + 3, goFinish.z);
        }
        else if (goStart.y > goFinish.y + 4)
        {
            dengele = new Vector3(goFinish.x - 3, goFinish.y + 2.6f, goFinish.z);
        }
        else if (goStart.y > goFinish.y + 2)
        {
            dengele = new Vector3(goFinish.x - 3, goFinish.y + 2.3f, goFinish.z);
        }
        else if (goStart.y < goFinish.y - 6)
        {
            dengele = new Vector3(goFinish.x - 3, goFinish.y + 3, goFinish.z);
        }
        else if (goStart.y < goFinish.y - 4)
        {
            dengele = new Vector3(goFinish.x - 3, goFinish.y + 2.6f, goFinish.z);
        }
        else if (goStart.y < goFinish.y - 2)
        {
            dengele = new Vector3(goFinish.x - 3, goFinish.y + 2.3f, goFinish.z);
        }

        else
        {
            dengele = new Vector3(goFinish.x - 3, goFinish.y + 2, goFinish.z);
        }
        return dengele;
    }
    /// <summary>
    /// Lengthens the tween with the size of the vertical gap: 8 units gives 1.2 s, 3 units gives
    /// 1.05 s and 1 unit leaves 1 s.
    /// </summary>
    Vector3 TimeHesapla(Vector3 goStart, Vector3 goFinish)
    {
        Vector3 dengele = new Vector3();
        if (goStart.y > goFinish.y + 6)
        {
            spead += 0.2f;
        }
        else if (goStart.y > goFinish.y + 4)
        {
            spead += 0.1f;
        }
        else if (goStart.y > goFinish.y + 2)
        {
            spead += 0.05f;
        }
        else if (goStart.y < goFinish.y - 6)
        {
            spead += 0.2f;
        }
        else if (goStart.y < goFinish.y - 4)
        {
            spead += 0.1f;
        }
        else if (goStart.y < goFinish.y - 2)
        {
            spead += 0.05f;
        }

        else
        {
            dengele = new Vector3(goFinish.x - 3, goFinish.y + 2, goFinish.z);
        }
        return dengele;
    }
    private void FixedUpdate()
    {
        if (detatimeKontrolu > 0.05)
        {
            if (hedef != null)
            {
                // There is no name check here, so any movement of hedef re-aims the ball.
                if (eskiPozisyonu != hedef.transform.position)
                {

                    Vector3 diff = hedef.transform.position - transform.position;
                    float rotZ = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
                    transform.rotation = Quaternion.AngleAxis(rotZ, Vector3.forward);
                    eskiPozisyonu = hedef.transform.position;


                }
                detatimeKontrolu = 0;
            }
        }
        detatimeKontrolu += Time.deltaTime;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {



        if (collision.gameObject.tag == "Dusman")
        {
            // Loads the same effect prefab path as BenMermi_mavitop.
            GameObject prefabPatlama = (GameObject)Resources.Load("dusman/patlama/mermi_mavi_top_patlama");
            float patlama_mayintopu_x = Random.Range(collision.transform.position.x - 0.4f, collision.transform.position.x + 0.4f);
            float patlama_mayintopu_y = Random.Range(collision.transform.position.y - 0.2f, collision.transform.position.y + 0.2f);
            Vector3 patlama_mayintopu_spawn = new Vector3(patlama_mayintopu_x, patlama_mayintopu_y);
            GameObject patlama_mayintopu = Instantiate(prefabPatlama, patlama_mayintopu_spawn, Quaternion.identity);
            patlama_mayintopu.transform.parent = collision.gameObject.transform;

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
