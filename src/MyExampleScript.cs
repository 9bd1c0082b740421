/*
 * Holds two example fields with default values that can be edited in the inspector. It has no
 * behaviour.
 */
using UnityEngine;

public class MyExampleScript : MonoBehaviour
{
    public int[] intArray = { 1, 2, 3, 4, 5 };
    public string myString = "myString";
}
