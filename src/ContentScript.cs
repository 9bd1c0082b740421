/*
 * Appends every asset loaded from the Characters resources folder to the character list when the
 * object wakes.
 */
using System.Collections.Generic;
using UnityEngine;

public class ContentScript : MonoBehaviour {
    //Characters list 
    // Список аватаров
    public List<GameObject> AllCharacters, AvaibleCharacters, NotAvaibleCharacters;

    private void Awake () {
        Object[] characters = Resources.LoadAll ("Characters");
        for (int i = 0; i < characters.Length; i++) {
            // Assets that are not GameObjects are added as null entries.
            AllCharacters.Add (characters[i] as GameObject);
        }
    }
}
