/*
 * Declares Inspector-exposed scroll settings, price, fee and ability lists, UI text lists and
 * object references. Awake, Update, GetCurrentScrollPos and LoadLevelIfClicked all have empty
 * bodies, so the component changes nothing at runtime and its fields only hold values set in the
 * editor or by other code.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class ScrollScript2 : MonoBehaviour {

    public GameObject BtnClickGo;

    public bool ButtonClickedBool;

    public float StepLength;

    public bool DraggingBool;

    float lastvalue;

    float StartCurrentValue;

    int Samecounter;

    public float dif;
    public float smalestDif;

    float TimerF;

    Vector2 EndVector2;

    Vector2 StartVector2;

    public float finalF;

    float minDistanceX;

    public int oldInt;


    /// <summary>
    /// These lists start empty unless filled in the Inspector, so reading any index fails until
    /// entries are added.
    /// </summary>
    public List<int> Gold_Prices_Int = new List<int>();

    public List<int> EntyFee_Int = new List<int>();

    public List<int> Abillity_Int = new List<int>();

    public List<Text> EntyFee = new List<Text>();

    public List<Text> GoldPrice = new List<Text>();

    public List<Text> AbillityPoints = new List<Text>();

    public List<GameObject> ScrollrectObjects = new List<GameObject>();

    public List<float> ALL_Pos = new List<float>();

    public GameObject GlobalGoldScript;

    public GameObject BeepSoundGO;


    void Awake()
    {

    }


    public void GetCurrentScrollPos()
    {

    }

    public void LoadLevelIfClicked()
    {

    }

    // Update is called once per frame
    void Update ()
    {

    }

}
