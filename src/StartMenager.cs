using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Menu start: lays the default tower on a fresh install and opens a level.
/// </summary>
public class StartMenager : MonoBehaviour
{
    void Start()
    {
        // GameMenager.PlayerOku reads Player.json from persistentDataPath.
        string path = Path.Combine(Application.persistentDataPath, "Player.json");
        if (!File.Exists(path))
        {
            File.WriteAllText(path, Resources.Load<TextAsset>("json/Player").text);
        }
    }

    public void LevelPlayFrom(int level)
    {
        PlayerPrefs.SetInt("levelcpu", level);
        SceneManager.LoadSceneAsync("level");
    }
}
