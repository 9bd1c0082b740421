/*
 * Runs on Awake to show a click hint until a player has been selected and to set up the save data
 * on the first run. On that first run it loads every resource under "PlayerPrefabs/" and creates a
 * card for each prefab flagged as available at start. It stores a card count, level and exists
 * marker for each of those prefabs, writes the starting currencies and packs, sets "FirstTime" so
 * this runs once, and restarts the chest timer.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;

public class FirstTimeScript : MonoBehaviour {

    public List<GameObject> PlayersOnStart;
    public ChestTimer1 chestTimerScript;
    public GameObject PulsingClickGO;

	void Awake ()
    {


        int PulsingShowINT = ObscuredPrefs.GetInt("SelectedPlayer");
        // HidePulsing sets "SelectedPlayer" to 1, which keeps the hint hidden on later loads.
        if(PulsingShowINT == 0)
        {
            PulsingClickGO.SetActive(true);
        }

        int FirstTime = ObscuredPrefs.GetInt("FirstTime");
        if (FirstTime == 0)
        {
            ObscuredPrefs.SetFloat("Volume", 1);
            Object[] PlayerPrefab = Resources.LoadAll("PlayerPrefabs/");
            for (int i = 0; i < PlayerPrefab.Length; i++)
            {
                GameObject go = PlayerPrefab[i] as GameObject;
                if (go.GetComponent<PlayerInfo>().AvaibleOnStart)
                {

                    GetComponent<CardLevelCheck>().CreateNewPlayer3(go);
                    PlayersOnStart.Add(go);
                    

                    //For Savegame etc.
                    ES2.Save(1, go.name + ".txt?tag=Cards");
                    ES2.Save(1, go.name + ".txt?tag=CurrentLevel");
                    ES2.Save("CardExist", go.name + ".txt?tag=CardExist");
                }
            }


            ObscuredPrefs.SetString("CurrentPlayer", "C1");
            ObscuredPrefs.SetInt("Level", 1);
            ObscuredPrefs.SetInt("Gold", 500);
            ObscuredPrefs.SetInt("Gems", 50);
            ObscuredPrefs.SetInt("Pack1", 3);
            ObscuredPrefs.SetInt("FirstEasyPacks", 10);
            ObscuredPrefs.SetInt("PACKCANBEOPEND", 0);
            ObscuredPrefs.SetInt("EndOFTimer", 1);
            ObscuredPrefs.SetInt("CLAIMPACK", 1);
            ObscuredPrefs.SetInt("FirstTime", 1);

            // The chest timer is restarted after the pack and timer keys above are written, so it
            // starts from those values.
            chestTimerScript.RefreshStart();



        }
    }

    public void HidePulsing()
    {
        ObscuredPrefs.SetInt("SelectedPlayer", 1);
        PulsingClickGO.SetActive(false);
    }
}
