using UnityEngine;

public class SendMultiPlayerStart : MonoBehaviour {

    public GameObject MainScripts;

	/// <summary>
	/// Forwards to StartMultiPlayerGame, which MainScripts must carry.
	/// </summary>
	public void Send_MultiPlayer_Start ()
    {

        MainScripts.GetComponent<StartMultiPlayerGame>().Start_MultiPlayer_GameNow();

    }

	/// <summary>
	/// Forwards the end of the closing camera move to StartScript, which MainScripts must carry.
	/// </summary>
	public void StartWinboard ()
    {
        MainScripts.GetComponent<StartScript>().StartWinboard();
    }
}
