/*
 * Plays a flipbook on this UI Image from frames Seq0.jpg, Seq1.jpg, ... in SequenceFolder under
 * the persistent data path. Start loads the frames into Sprite_List. Update then shows one frame
 * per 0.045 s, or per 0.1 s when DontLoadResources is set, before looping or deactivating the
 * object. BlizzardFunc restarts playback from the first frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;

public class UI_Sequence : MonoBehaviour {

	public bool SequenceOnStart;
	public Material UiMaterial;
	public AudioClip LightningBoltSound;
	public List<Sprite> Sprite_List = new List<Sprite> ();
	private int CounterInt;
	private float Timer;
	public bool Do_Not_Disable_It = false;
	public string SequenceFolder;
	public bool LoopBool;
	public bool DontLoadResources;
	private Image ThisImg;
	Object[] maps;
	private int MaxCounter;
	private int counterInt;


	// Use this for initialization
	void Start () {
		 UiMaterial = GetComponent<Image>().material;
		ThisImg = GetComponent<Image>();

		for (int i = 0; i < 1000; i++) {

			if 	(File.Exists(Application.persistentDataPath + "/" +  SequenceFolder + "/Seq" + i.ToString() + ".jpg"))
			{
				Texture2D tex;
				tex = new Texture2D(4, 4, TextureFormat.ETC2_RGB, false);
				// LoadImage resizes the 4×4 placeholder to the JPEG's own size.
				tex.LoadImage (File.ReadAllBytes (Application.persistentDataPath + "/" +  SequenceFolder + "/Seq" + i.ToString() + ".jpg"));
				if(  tex != null )
				{
					Sprite _mySprite  = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
					Sprite_List.Add(_mySprite);
				}
			}
			else
			{
				// Jumping i to 1000 ends the scan at the first missing number. With Seq0 to Seq4
				// present and Seq5 absent, only five frames load, even if Seq6 exists.
				i = 1000;
			}
		}
		if (SequenceOnStart) {
			GetComponent<Image>().enabled = true;
			BlizzardFunc();
		}
	}
	
	// Update is called once per frame
	void Update () {
		Timer += Time.deltaTime;

		if (!DontLoadResources) 
		{
			if (CounterInt < Sprite_List.Count) {
				// Timer is zeroed on each change, so at 60 fps (about 0.0167 s a frame) the sprite
				// advances every third frame.
				if (Timer > 0.045f) {
					ThisImg.sprite = Sprite_List [CounterInt];
					Timer = 0;
					CounterInt++;
				}
			} else {
				if (LoopBool == false) {
					// With Do_Not_Disable_It set, the last frame stays on screen.
					if (Do_Not_Disable_It == false) {
						gameObject.SetActive (false);
					}
				} else {
					CounterInt = 0;
					Timer = 0;
				}
			}
		} 
		else
		{
			if (CounterInt < Sprite_List.Count) {
				if (Timer > 0.100f) {
					ThisImg.sprite = Sprite_List [CounterInt];
					Timer = 0;
					CounterInt++;
				}
			} else {
				if (LoopBool == false) {
					if (Do_Not_Disable_It == false) {
						gameObject.SetActive (false);
					}
				} else {
					CounterInt = 0;
					Timer = 0;
				}
			}
		}
	}

	public void BlizzardFunc() {
		gameObject.SetActive (true);
		Timer = 0;
		CounterInt = 0;
		if(SequenceOnStart == false){
			PlayLightingBoltSound();
		}
		GetComponent<UI_Sequence>().enabled = true;	
	}

	public void PlayLightingBoltSound( )
	{
		if(GetComponent<AudioSource>())
		{
			gameObject.GetComponent<AudioSource>().clip = LightningBoltSound;
			gameObject.GetComponent<AudioSource>().Play();
		}
	}
}
