/*
 * Puts the player's chosen ball texture on ChangeBallMaterial. YourCurrentBall indexes
 * AllAvaibleBalls, and that entry's SuperBall TextureName is loaded from Resources under Balls/.
 * The index must lie within the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadingScreenBall : MonoBehaviour {

    public List<GameObject> AllAvaibleBalls = new List<GameObject>();

    public int YourBallInt;
    public Material ChangeBallMaterial;

    // Use this for initialization
    void Start()
    {

        YourBallInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("YourCurrentBall");
        ChangeBallMaterial.SetTexture("_MainTex", Resources.Load("Balls/" + AllAvaibleBalls[YourBallInt].GetComponent<SuperBall>().TextureName) as Texture);

    }

}
