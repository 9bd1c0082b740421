/*
 * Only holds a flag, a private string and an image; defines no methods.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class UrlScript : MonoBehaviour {
	private bool once;
	private string Avatar_URL2;
	public Image G_Play_Image;
}
