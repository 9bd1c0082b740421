/*
 * Handles a tap on one player card by moving selection state from the previous card to this one,
 * through fields kept on the shared LoadAllCards script. The previous upgrade border, highlight
 * and selection panel are switched off. This card's highlight and selection panel are then
 * switched on, and the panel is tinted with the player's UI colour. The upgrade border is shown or
 * hidden from the card-level counts. The Last_ fields are written at the end, so the next
 * selection knows what to switch off.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowPlayerSelection : MonoBehaviour
{
    public GameObject PlayerGO, UpgradeGO;

    public LoadAllCards loadcardsScript;

    public GameObject Player_Mesh_GO;

    public GameObject CardSelectionGO;

    public Text Upgrade_Gold_Text;

    public GameObject RowGO;

    public Text PlayerCardsText;

    public GameObject HighLightingBorder;

    public void SelectPlayer()
    {
        loadcardsScript.Player_Cards_Text = PlayerCardsText;

        RowGO.transform.SetSiblingIndex(13);

        loadcardsScript.Current_CardSelectionBorders = UpgradeGO;

        // Skipped when the same card is tapped again, so its upgrade border is not hidden.
        if (loadcardsScript.Current_CardSelectionBorders != loadcardsScript.Last_CardSelectionBorders)
        {
            if (loadcardsScript.Last_CardSelectionBorders)
            {
                loadcardsScript.Last_CardSelectionBorders.SetActive(false);
                loadcardsScript.NoSoundNow = false;
            }
        }

        // Stops the old highlight and sets its scale back to one, since stopping the Animator does
        // not undo scale it has changed.
        if (loadcardsScript.Last_HighLightingBorder && loadcardsScript.Last_HighLightingBorder != HighLightingBorder)
        {
            loadcardsScript.Last_HighLightingBorder.GetComponent<Animator>().enabled = false;
            loadcardsScript.Last_HighLightingBorder.GetComponent<Image>().enabled = false;
            loadcardsScript.Last_HighLightingBorder.GetComponent<RectTransform>().localScale = Vector3.one;
        }

        HighLightingBorder.GetComponent<Animator>().enabled = true;
        HighLightingBorder.GetComponent<Image>().enabled = true;

        CardSelectionGO.SetActive(true);
        loadcardsScript.CardSelection = CardSelectionGO;

        CardSelectionGO.GetComponent<Image>().color = PlayerGO.GetComponent<PlayerInfo>().UI_Color;
        loadcardsScript.ShowPlayer(PlayerGO, Upgrade_Gold_Text);

        // For example, with 10 cards and 8 needed, the border is shown. With fewer cards and the
        // maximum not reached, the border keeps its current state. These values are read after
        // ShowPlayer has run.
        if (loadcardsScript.cardlevelcheck_Script.MaximumReachedInt != 1)
        {
            if (loadcardsScript.cardlevelcheck_Script.CardsInt >= loadcardsScript.cardlevelcheck_Script.Card_To_Upgrade)
            {
                loadcardsScript.UpgradeRemove();
                UpgradeGO.SetActive(true);
            }
        }
        else
        {
            UpgradeGO.SetActive(false);
        }
        if (loadcardsScript.CardSelection != loadcardsScript.Last_CardSelection)
        {
            if (loadcardsScript.Last_CardSelection)
            {
                loadcardsScript.Last_CardSelection.SetActive(false);
            }
        }
        // Must come after the comparisons above, which need the previous values.
        loadcardsScript.Last_CardSelection = CardSelectionGO;
        loadcardsScript.Last_CardSelectionBorders = UpgradeGO;
        loadcardsScript.Last_HighLightingBorder = HighLightingBorder;
    }

}
