/*
 * Serializable shapes JsonUtility fills from the level JSON: a Levels list, each with KatSayisi
 * and per-slot floor and silah ids.
 */
using System.Collections.Generic;

[System.Serializable]
public class LevelDataList
{
    public List<LevelData> Levels;
}

[System.Serializable]
public class LevelData
{
    public int LevelNo;
    public int KatSayisi;
    public int[] Katlar;
    public int[] Silahlar;
}
