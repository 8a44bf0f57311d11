/*
 * A blue ball that reaches its target along a single Bezier curve instead of through physics.
 * Start picks a tween duration from the vertical gap to the target and builds two control points
 * from the same gap. It then hands the four points to LeanTween, which also turns the ball along
 * the path. FixedUpdate only updates the facing when the target moves; a Dusman hit spawns an
 * effect, damages the enemy and destroys the ball.
 */
using UnityEngine;


public class BenMermi_mavitop : MonoBehaviour
{
    public Transform hedef;
    public GameObject patlamaSesi;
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
        // Three seconds exceeds the longest possible duration of 1.2 s, so the tween normally ends
        // before this timer fires.
        Invoke("KendiniYoket", 3);
        eskiPozisyonu = hedef.transform.position;
        hedefAdi = hedef.transform.name;
        // Has to run before LeanTween.move, because the spead it raises becomes the tween
        // duration.
        TimeHesapla(transform.position, hedef.transform.position);
        Vector3 mavi_top_baslangic = transform.position;
        // The end point sits 0.3 left of the target with the same y, so the height bands picked
        // below match those for the raw target.
        Vector3 mavi_top_hedef = new Vector3(hedef.transform.position.x - 0.3f, hedef.transform.position.y, hedef.transform.position.z);
        Vector3 dengele_finish = DengeleFinish(mavi_top_baslangic, mavi_top_hedef);
        Vector3 dengele_start = DengeleStart(mavi_top_baslangic, mavi_top_hedef);
        // LeanTween reads four points as one Bezier curve in the order start, end control, start
        // control, end, which is why the finish-side control point comes second.
        Vector3[] mavi_yol = new[] { mavi_top_baslangic, dengele_finish, dengele_start, mavi_top_hedef };
        LeanTween.move(gameObject, mavi_yol, spead).setOrientToPath2d(true);
        SoundManager.Instance.Cal( gameObject.GetComponent<AudioSource>(), "mavitop");

    }
    /// <summary>
    /// Shifts the start control sideways only when the ball begins more than 2 units above the end:
    /// +0.3 beyond 6, −0.5 beyond 4, +0.8 beyond 2. Otherwise it returns the start point itself.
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
    /// Places the end control 3 left of the end and above it by 3, 2.6, 2.3 or 2, depending on
    /// whether the gap in either direction exceeds 6, 4, 2 or none. For example, start y 5 and end
    /// y 0 give end.y + 2.6.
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
    /// Adds 0.2, 0.1 or 0.05 s for vertical gaps over 6, 4 or 2 either way. The bounds are strict,
    /// so a gap of exactly 6 adds 0.1, and within 2 the duration stays 1.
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
                if (eskiPozisyonu != hedef.transform.position)
                {
                   
                        // LeanTween moves the ball, so this block only changes its facing.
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
            GameObject prefabPatlama = (GameObject)Resources.Load("dusman/patlama/mermi_mavi_top_patlama");
            float patlama_mavitop_x = Random.Range(collision.transform.position.x - 0.4f, collision.transform.position.x + 0.4f);
            float patlama_mavitop_y = Random.Range(collision.transform.position.y - 0.2f, collision.transform.position.y + 0.2f);
            Vector3 patlama_mavitop_spawn = new Vector3(patlama_mavitop_x, patlama_mavitop_y);
            GameObject patlama_mavitop = Instantiate(prefabPatlama, patlama_mavitop_spawn, Quaternion.identity);
            patlama_mavitop.transform.parent = collision.gameObject.transform;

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
