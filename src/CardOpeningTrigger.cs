/*
 * Passes a StartOpeningCard call on to CardOpening.StartOpeningCard2 unless
 * NoCardOpeningJustAnimation is set, in which case nothing happens.
 */
using UnityEngine;

public class CardOpeningTrigger : MonoBehaviour
{

    public CardOpening cardOpeningscript;
    public bool NoCardOpeningJustAnimation;
    public void StartOpeningCard()
    {
        if (NoCardOpeningJustAnimation == false)
        {
            cardOpeningscript.StartOpeningCard2();
        }
    }
}
