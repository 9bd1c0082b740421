/*
 * Exposes one public method that quits the application.
 */
using UnityEngine;

public class EXITgame : MonoBehaviour
{
    public void ExitGame()
    {
        Application.Quit();
    }
}
