// Stand-in for the UnbiasedTime asset: the time that cheating with the device clock cannot move. Here
// it is the device clock.
using System;
using UnityEngine;

public class UnbiasedTime : MonoBehaviour
{
    static UnbiasedTime instance;

    public static UnbiasedTime Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("UnbiasedTimeSingleton").AddComponent<UnbiasedTime>();
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }

    public DateTime Now() { return DateTime.Now; }
}
