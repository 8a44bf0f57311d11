/*
 * Builds a more-games panel from a remote list. When the network is reachable, Start runs Indir,
 * which downloads a JSON text and passes it to Processjson. If its aktif flag is 1, ResimIndir
 * fills in the panel icon and one button per listed game asynchronously, and each button opens the
 * store page for its game's link.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Networking;

public class MoreGames : MonoBehaviour
{

    public GameObject PanelGames;
    public GameObject GamesIcon;

    public GameObject GameEklenmeAlani;

    // Use this for initialization
    void Start()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            try
            {
                StartCoroutine(Indir());
            }
            catch (Exception hata)
            {

            }
        }
    }

    IEnumerator Indir()
    {
        string url = "http://www.milelio.example/games.txt";
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            Processjson(www.text);
            Debug.Log("basarili: " + www.text);
        }
        else
        {
            Debug.Log("ERROR: " + www.error);
        }

    }

    void Processjson(string jsonString)
    {
        MoreGamesModel mgModel = JsonUtility.FromJson<MoreGamesModel>(jsonString);
        // Stores the current local time under the games key whenever a response is parsed, even if
        // aktif is not 1.
        PlayerPrefs.SetString("games", DateTime.Now.ToString());
        if (mgModel.aktif == 1)
        {
            StartCoroutine(ResimIndir(GamesIcon, mgModel.icon));
            // url and link are indexed by the same i, so each must hold at least games entries.
            for (int i = 0; i < mgModel.games; i++)
            {
                GameObject prefab = (GameObject)Resources.Load("Game");

                GameObject obje = Instantiate(prefab, prefab.transform.position, Quaternion.identity);
                obje.transform.parent = GameEklenmeAlani.transform;
                RectTransform rect = obje.GetComponent<RectTransform>();
                // Assigning transform.parent keeps world scale, so local scale is reset to 1 to
                // undo any scaling from the new parent.
                rect.localScale = new Vector3(1, 1, 1);
                Button btn = obje.GetComponent<Button>();
                // Copying i gives each listener its own index; capturing i directly would make
                // every button use the loop's final value.
                int index = i;
                btn.onClick.AddListener(() =>
                {
                    GoToGame(mgModel.link[index]);
                });
                StartCoroutine(ResimIndir(obje, mgModel.url[i]));
            }
        }
    }



    void GoToGame(string message)
    {
        string url = "market://details?id=" + message;
        Application.OpenURL(url);
    }

    IEnumerator ResimIndir(GameObject go, string url)
    {
        WWW www = new WWW(url);
        yield return www;

        Image img = go.GetComponent<Image>();
        img.sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
        go.SetActive(true);
    }

    public void OpenGames()
    {
        PanelGames.SetActive(true);
    }

    public void CloseGames()
    {
        PanelGames.SetActive(false);
    }
}

public class MoreGamesModel
{
    public int aktif;
    public string icon;
    public int games;
    public string[] url;
    public string[] link;
}
