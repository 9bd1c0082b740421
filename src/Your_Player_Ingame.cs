/*
 * Activates one character from AllAvaibleChars by the stored YourPlayer index: 0 or 1 picks that
 * entry, and any larger value falls back to entry 0.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Your_Player_Ingame : MonoBehaviour {

    public int NewPlayer_Int;

    public List<GameObject> AllAvaibleChars = new List<GameObject>();

    // Use this for initialization
    void Start ()
    {
        int GetYourPlayer = ObscuredPrefs.GetInt("YourPlayer");

        if (GetYourPlayer <= 1)
        {

            AllAvaibleChars[GetYourPlayer].SetActive(true);
        }
        else
        {

            AllAvaibleChars[0].SetActive(true);
        }
	}
	

}
