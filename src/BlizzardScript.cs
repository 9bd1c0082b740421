/*
 * Plays a sprite flipbook on this object's UI Image, loading the frames from the Resources folder
 * named by SequenceFolder in Awake, or using the inspector list when DontLoadResources is set.
 * Update shows one frame each time the accumulated time passes the threshold, then loops or
 * deactivates the object at the end unless Do_Not_Disable_It is set. BlizzardFunc restarts
 * playback from frame zero, and SequenceOnStart uses it to begin from Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlizzardScript : MonoBehaviour {
	public bool SequenceOnStart;
	public Sprite[] Sprite_List;
	public Material UiMaterial;
	int CounterInt;
	float Timer;

	Image ThisImg;

	public bool Do_Not_Disable_It;

	void Awake () {

		ThisImg = GetComponent<Image>();
		if(!DontLoadResources){
			
			// Frames come back as plain Objects, so they are cast one by one into Sprite_List; the
			// folder's item count sets the list length.
			maps = Resources.LoadAll(SequenceFolder, typeof(Sprite));
			MaxCounter = maps.Length;
			Sprite_List = new Sprite[MaxCounter];

			for (int I = 0; I < MaxCounter; I++) {
				Sprite_List [I] = (Sprite)maps [I];
			}
		}

		if (SequenceOnStart){
			GetComponent<Image>().enabled = true;
			BlizzardFunc();
		}
	}

	public string SequenceFolder;
	public bool LoopBool;
	public bool DontLoadResources;
	Object[] maps;
	int MaxCounter;

	void Update () {
		Timer += Time.deltaTime;

		if(!DontLoadResources){
			if(CounterInt<Sprite_List.Length){
				if(Timer>0.045f){
					ThisImg.sprite = Sprite_List[CounterInt];
					Timer = 0;
					CounterInt ++;
					// Fires once per run: after the sixteenth frame (index 15) is shown, every
					// animator in AnimatedGO gets the "Start" trigger.
					if(CounterInt == 16){
						for(int i=0; i < AnimatedGO.Length; i++){
							AnimatedGO[i].GetComponent<Animator>().SetTrigger("Start");
						}
					}
				}
			}else if(!LoopBool){
				if(!Do_Not_Disable_It){
			this.gameObject.SetActive(false);
				}
			}
			else{
				CounterInt = 0;
				Timer = 0;
			}
		}else{
			if(CounterInt<Sprite_List.Length){
				if(Timer>0.1f){
					ThisImg.sprite = Sprite_List[CounterInt];
					Timer = 0;
					CounterInt ++;
				}
			}else if(!LoopBool){
				
				if(!Do_Not_Disable_It){
					this.gameObject.SetActive(false);
				}		
			}
			else{
				CounterInt = 0;
				Timer = 0;
			}
		}
	}

	public AudioClip LightningBoltSound;
	public void BlizzardFunc(){
		this.gameObject.SetActive(true);
		Timer = 0;
		CounterInt = 0;
		if(!SequenceOnStart){
			PlayLightingBoltSound();
		}
		this.GetComponent<BlizzardScript>().enabled = true;
	}

	public void PlayLightingBoltSound() {
		if(GetComponent<AudioSource>()){
			this.gameObject.GetComponent<AudioSource>().clip = LightningBoltSound;
			this.gameObject.GetComponent<AudioSource>().Play();
		}
	}

	public GameObject[] AnimatedGO;

	private int counterInt;
}
