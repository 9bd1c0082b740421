/*
 * Starts the tutorial game. It shows every listed object, picks the boy or girl mesh and the
 * matching portrait, and runs the first animation. It then enables the goalkeeper and starts the
 * multiplayer game through the StartMultiPlayerGame on MainScripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartTutorial : MonoBehaviour
{
    public GameObject[] ShowAllGOs;
    public GameObject GirlMeshGO;
    public GameObject BoyMeshGO;
    public StartMultiPlayerGame starmGame;
    public GameObject GoalKeeperGO;
    public Sprite GirlSprite;
    public Sprite BoySprite;
    public Image PortraitImage;
    public GameObject MainScripts;

    public void StartTutorialFunc(bool Boy)
    {
        for (int i = 0; i < ShowAllGOs.Length; i++)
        {
            ShowAllGOs[i].SetActive(true);
        }

        if (Boy)
        {
            BoyMeshGO.SetActive(true);
            PortraitImage.sprite = BoySprite;
        }
        else
        {
            GirlMeshGO.SetActive(true);
            PortraitImage.sprite = GirlSprite;
        }

        starmGame.StartFirstAnimation();

        GoalKeeperGO.SetActive(true);

        // This instance is looked up on MainScripts, separately from the starmGame field used
        // above.
        MainScripts.GetComponent<StartMultiPlayerGame>().Start_MultiPlayer_GameNow();
    }
}
