using UnityEngine.UI;

/// <summary>
/// A scroll view inside a page of the main menu's swiping. ShowAndHide turns it off while the page
/// should not scroll.
/// </summary>
public class SecondScrollRect : ScrollRect {
}
