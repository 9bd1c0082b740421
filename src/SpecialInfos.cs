/*
 * Plain data holder with no behaviour: a sprite, an unlock level and a text for one special.
 */
using UnityEngine;

public class SpecialInfos : MonoBehaviour
{
    public Sprite SpecialSprite;
    public int UnlockLevelInt;
    public string Special_Text_String;
}
