using UnityEngine;

public class PlayerModel {
    /// <summary>
    /// Current floor count.
    /// </summary>
    public int KatSayisi; //Şu anki kat sayisi
   
    /// <summary>
    /// Count per floor.
    /// </summary>
    public int[] Katlar; //her katın sayısı
    public int[] Silahlar; //oyunda ki toplam silah sayısı
    
    
}
