/*
 * Fetches a promotion description from a reward server and shows the promoted game's picture panel
 * on a launch counter. It grants gold once the server reports that game installed but its reward
 * not yet received. Start reads the Android device id and, when online, runs CheckForRewards; each
 * later step starts when the previous request finishes. A grant adds RewardGold to the saved Gold,
 * resets the show counter, reports the receipt and reloads the scene. The static members pick
 * writable persistent folders among the Android internal, external and Unity paths, and save files
 * with fallback across them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.Networking; 
using UnityEngine.UI;

using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;


using System.IO;

public class My_Reward_Server_System : MonoBehaviour
{
	/// <summary>
	/// This is compared with the server's Version field. If they are equal, this build is the
	/// promoted game itself, so it registers its install instead of showing the promotion.
	/// </summary>
	public int THIS_GAME_VERSION;
	public GameObject RewardPannelGO;
	public GameObject RewardImage;

	public bool isPaused;


	public string Saved_PictureLink;
	public int    Saved_Version;
	public string Saved_GameLink;
	public string Saved_Video;
	public int    Saved_RewardGold;
	public int    Saved_RewardRepeat;
	public int    Saved_StartRewardShowUp;
    /// <summary>
    /// Sent as DeviceID in every form post below.
    /// </summary>
    private string android_id;

    public Text GOLD_TEXT_REWARD;

	/// <summary>
	/// The promotion version the server reports as installed on this device. The received-reward
	/// reply is later compared against it.
	/// </summary>
	public int RewardInteger;

	public WWW wwwData;
	public string url = string.Empty;

	/// <summary>
	/// These seven fields are filled in order by CheckForRewards from the first seven
	/// '@'-terminated fields of the response.
	/// </summary>
	public string PictureLink;
	public int    Version;
	public string GameLink;
	public string Video;
	public int    RewardGold;
	public int    RewardRepeat;
	public int    StartRewardShowUp;

	/// <summary>
	/// Counts the fields parsed so far. The flow only continues when this reaches exactly 7.
	/// </summary>
	public int DownloadCounterInt;


	private int SyncCounter;


	void Start ()
	{
        // Reads the device's android_id through the Java bridge. UnityPlayer.currentActivity gives
        // the activity, and its content resolver is passed to Settings.Secure.getString.
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver");
        AndroidJavaClass secure = new AndroidJavaClass("android.provider.Settings$Secure");
        android_id = secure.CallStatic<string>("getString", contentResolver, "android_id");


        // The reward check runs once per Start, and only when some network is reachable; an
        // offline start skips it completely.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            StartCoroutine(CheckForRewards());
        }
    }

	void OnApplicationFocus ()
	{
		if (isPaused) 
		{
			if (Application.internetReachability != NetworkReachability.NotReachable) 
			{
            }
		}

		// This is cleared on every focus event, so isPaused only marks a pause that has not yet
		// been followed by focus.
		isPaused = false;
	}

	void OnApplicationPause()
	{
		isPaused = true;
	}
		
	/// <summary>
	/// Posts the device id to ask which promotion version the server has recorded as installed
	/// here. Check_CurrentVersion_Installed_And_Started handles the reply.
	/// </summary>
	void CheckCurrentRewardInstalled()
	{
		WWWForm form = new WWWForm ();
        form.AddField("DeviceID", android_id);

        WWW www = new WWW ("http://www.reward-host.example/Rewards/CheckRewardVersion.php", form);
		StartCoroutine (Check_CurrentVersion_Installed_And_Started (www));
	}

	IEnumerator Check_CurrentVersion_Installed_And_Started(WWW w)
	{
		yield return w;
		// Any request error ends the flow quietly: nothing is shown and nothing is granted.
		if (w.error == null) 
		{
			int intFromStr;
			// A non-numeric reply leaves intFromStr at 0, which matches Version only when Version
			// is also 0.
			int.TryParse(w.text,out intFromStr);
			RewardInteger =	intFromStr;


			// If the installed version equals the advertised one, the promoted game is on this
			// device. The next request asks whether its reward has already been paid.
			if (RewardInteger == Version)
			{
				Debug.Log ("CURRENT VERSION INSTALLED " + RewardInteger.ToString());

				WWWForm form = new WWWForm ();
                form.AddField("DeviceID", android_id);

                WWW www = new WWW ("http://www.reward-host.example/Rewards/CheckRewardRecieved.php", form);
				StartCoroutine (Check_IF_YOU_RECIEVED_REWARD (www));
			}
			else 
			{
				Debug.Log ("CURRENT VERSION NOT INSTALLED " + RewardInteger.ToString());


                int PicCreated = ObscuredPrefs.GetInt("Picture_Created_With_Version");
				Debug.Log ("DOWNLOADED PICTURE? " + PicCreated.ToString());
				Debug.Log ("CURRENT VERSION " + Version.ToString());
				// Picture_Created_With_Version records which version's media is ready on this
				// device. Until it equals Version, the else branch fetches the media instead of
				// showing anything.
				if (PicCreated == Version) 
				{
                    int ShowCounter = ObscuredPrefs.GetInt("RewardShowCounter_Local");
                    // The panel shows on the StartRewardShowUp count and on every RewardRepeat-th
                    // count. For example, StartRewardShowUp 2 and RewardRepeat 3 show at counts 0,
                    // 2, 3, 6 and 9. If RewardRepeat is 0, the % throws DivideByZeroException and
                    // the coroutine stops. Video must be exactly "true" to take the video branch.
                    if (ShowCounter == StartRewardShowUp || ShowCounter % RewardRepeat == 0 ) 
                    {
                        if (Video == "true") 
                        {
                            showVideo ();
                            RewardPannelGO.SetActive (true);
                        } 
                        else 
                        {
                            showPicture ();
                            RewardPannelGO.SetActive (true);
                        }
                    }

                    // The counter advances on every launch that reaches this point, whether or not
                    // the panel was shown.
                    ShowCounter++;
                    ObscuredPrefs.SetInt("RewardShowCounter_Local", ShowCounter);
                } 
				else 
				{
					if (Video == "true") 
					{
						Debug.Log ("DL VIDEO");
                        // No file is fetched for a video. Marking the version ready sends the next
                        // launch straight to the show-counter branch.
                        ObscuredPrefs.SetInt("Picture_Created_With_Version",Version);
					} 
					else 
					{
						Debug.Log ("DL IMAGE");

						// DownloadPicture marks the version ready only after saving the file, so
						// the picture can appear from the next launch onward.
						StartCoroutine(DownloadPicture());
					}
				}
			}
		}
	}

	public void HideRewardPanel()
	{
		RewardPannelGO.SetActive (false);
	}

	/// <summary>
	/// Opens GameLink, the third parsed server field, which stays empty until CheckForRewards has
	/// parsed it.
	/// </summary>
	public void DownloadNewGameBtn()
	{
		Application.OpenURL (GameLink);
	}

	IEnumerator Check_IF_YOU_RECIEVED_REWARD(WWW w)
	{
		yield return w;

		if (w.isDone) 
		{
			if (w.error == null)	
			{

				int intFromStr = 0;
				int.TryParse (w.text, out intFromStr);

				// A reply equal to the installed version means this reward is already recorded as
				// received, so nothing is granted.
				if (intFromStr == RewardInteger) 
				{
					// YOU DONE NOTHING
				} 
				else 
				{
                    // Gold is read, increased by RewardGold and written back, so 150 plus a reward
                    // of 50 stores 200.
                    int GoldInt = ObscuredPrefs.GetInt("Gold");
					GoldInt = GoldInt + RewardGold;
                    ObscuredPrefs.SetInt("Gold", GoldInt);

                    // Resetting the counter starts the promotion show cycle over.
                    ObscuredPrefs.SetInt("RewardShowCounter_Local", 0);  

                    WWWForm form = new WWWForm();
                    form.AddField("DeviceID", android_id);
                    form.AddField("RecievedReward", Version);

                    // Reports that this device has received Version. The request is started here
                    // but never awaited.
                    WWW www = new WWW("http://www.reward-host.example/Rewards/InsertRecievedRewards.php", form);

                    // Reloads the active scene, so every script in it, this one included, runs
                    // Start again with the updated saved values.
                    SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
                }
			}
		}
	}







	void showVideo()
	{
		Debug.Log ("SHOOOW VIDEO");

		RewardPannelGO.SetActive (true);
	}

	protected IEnumerator PlayMovie()
	{
		yield return null;
	}

	/// <summary>
	/// Reads Reward.png from Application.persistentDataPath, the same file DownloadPicture writes,
	/// and shows it as a sprite pivoted at its centre. If the file is missing, the caller still
	/// opens the panel, just without the image.
	/// </summary>
	void showPicture()
	{
		string path = "Reward.png";
		string destination = Application.persistentDataPath +"/"+ path;

		Debug.Log (destination);
		if (File.Exists (destination)) 
		{
			Debug.Log ("SHOW SAVED IMAGE");

			// LoadImage replaces this 2x2 size with the size of the decoded image.
			Texture2D texture = new Texture2D (2, 2, TextureFormat.ARGB32, false);
			texture.LoadImage (File.ReadAllBytes (destination));
			if (texture != null) 
			{
				Sprite       newSprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
				RewardImage       .GetComponent<Image> ().sprite = newSprite;
				RewardImage.SetActive (true);
			}
		}
	}


	/// <summary>
	/// Downloads the reward description and splits it on '@'. Characters are appended until an '@'
	/// closes a field. For example, "pic@5@page@false@50@3@1@" gives PictureLink "pic", Version 5,
	/// GameLink "page", Video "false", RewardGold 50, RewardRepeat 3 and StartRewardShowUp 1.
	/// </summary>
	IEnumerator CheckForRewards()
	{
        string url = "http://www.reward-host.example/Rewards/GetRewardInfos.php";
        WWW www = new WWW (url);
		yield return www;

		string Reward_String = www.text;
		string FieldString = string.Empty;
		for (int i = 0; i < Reward_String.Length; i++) 
		{
			FieldString = FieldString + Reward_String [i];
			if (Reward_String [i] == '@') 
			{
				// The closing '@' is appended first and then stripped. Fields after the seventh
				// are counted but not stored, and trailing text with no final '@' is dropped.
				FieldString = FieldString.Replace ("@", string.Empty);
					
				DownloadCounterInt++;

				if (DownloadCounterInt == 1) {
					PictureLink = FieldString;
				}
				if (DownloadCounterInt == 2) {
					int intFromStr;
					// Numeric fields that fail to parse become 0.
					int.TryParse (FieldString, out intFromStr);
					Version = intFromStr;
				}
				if (DownloadCounterInt == 3) {
					GameLink = FieldString;
				}
				if (DownloadCounterInt == 4) {
					Video = FieldString;
				}
				if (DownloadCounterInt == 5) {
					int intFromStr;
					int.TryParse (FieldString, out intFromStr);
					RewardGold = intFromStr;
				}
				if (DownloadCounterInt == 6) {
					int intFromStr;
					int.TryParse (FieldString, out intFromStr);
					RewardRepeat = intFromStr;
				}
				if (DownloadCounterInt == 7) 
				{
					int intFromStr;
					int.TryParse (FieldString, out intFromStr);
					StartRewardShowUp = intFromStr;
				}
				FieldString = string.Empty;
			}
		}

		// A matching version means this device is running the promoted game. Its install is
		// registered with THIS_GAME_VERSION, and no promotion is shown.
		if (Version == THIS_GAME_VERSION) 
		{
            WWWForm form = new WWWForm();
            form.AddField("DeviceID", android_id);
            form.AddField("Version", THIS_GAME_VERSION);

            WWW www2 = new WWW("http://www.reward-host.example/Rewards/InsertRewards.php", form);
        } 
		else if (DownloadCounterInt == 7) 
		{
			CheckCurrentRewardInstalled ();
			Debug.Log ("YEH CHECKED REWARDS");
		}
	}

	/// <summary>
	/// Fetches PictureLink and stores the bytes as Reward.png in Application.persistentDataPath,
	/// where showPicture reads them.
	/// </summary>
	IEnumerator DownloadPicture()
	{
		Debug.Log ("PIC LINK " + PictureLink);
		WWW www = new WWW (PictureLink);
		yield return www;
		// A failed download is kept for no picture: the next start asks for it again.
		if (www.error != null) yield break;
		if (www.isDone)
		{
			Debug.Log ("DL IMAGE");

			string path = "Reward.png";
			string destination = Application.persistentDataPath +"/"+ path;
			Debug.Log (destination);
			File.WriteAllBytes (destination, www.bytes);		
		}
		Debug.Log ("DOWNLOADED PICUTRE");
        // Set after the write, so the version counts as ready only once the file has been saved.
        ObscuredPrefs.SetInt("Picture_Created_With_Version",Version);
    }


/// <summary>
/// Tests writability by creating and then deleting a randomly named file. A missing directory or
/// any exception gives false.
/// </summary>
public static bool IsDirectoryWritable (string path)
{ 
if(!Directory.Exists (path))
    {return false;}

	try 
	{
		string file = Path.Combine(path, Path.GetRandomFileName());
		
		// check if a file can be written to the directory
		using (File.Create (file, 1)) 
		{ }

		// cleanup
		File.Delete (file);

		return true;
	}
	catch 
	{ 
		return false; 
	}
}
		
/// <summary>
/// Joins the components into an absolute path with a leading separator, so
/// ("data","data",id,"files") gives /data/data/id/files. It returns null unless the parent exists,
/// the folder exists or can be created, and the folder passes the write test. Any exception is
/// logged and also gives null.
/// </summary>
static string GetPersistentDataPath (params string[] components)
{
	try 
	{
		string path = Path.DirectorySeparatorChar + String.Join("" + Path.DirectorySeparatorChar, components);

		if(Directory.GetParent(path).Exists == false)
		{ return (null);}

		if(Directory.Exists (path) == false)
		{
			Debug.Log("creating directory: " + path);
			Directory.CreateDirectory (path);
		}

		if(IsDirectoryWritable (path) == false)
		{ 
			Debug.LogWarning("persistent data path not writable: " + path); 
			return (null);
		}

		return (path);
	}
	catch(Exception e) { Debug.LogException(e); return (null); }
}
		
/// <summary>
/// In the editor, or when not playing, Unity's own path is returned. On a device the two Android
/// internal folders are tried in order; the first usable one wins, otherwise the result is null.
/// </summary>
public static string persistentDataPathInternal { get
	{
		if(Application.isEditor || Application.isPlaying == false)
		{ return (Application.persistentDataPath);}
	
		string path = null;

		if(String.IsNullOrEmpty(path))
		{ path = GetPersistentDataPath("storage", "emulated", "0", "Android", "data", Application.identifier, "files");}
	
		if(String.IsNullOrEmpty(path))
		{ path = GetPersistentDataPath("data", "data", Application.identifier, "files");}

		return (path);
	}
}

/// <summary>
/// Tries three SD card locations in order and returns the first writable one, or null if none
/// qualify. In the editor or when not playing, this is always null.
/// </summary>
public static string persistentDataPathExternal { get
	{
		if(Application.isEditor || Application.isPlaying == false)
		{ return (null);}

		string path = null;

		if(String.IsNullOrEmpty(path))
		{ path = GetPersistentDataPath("storage", "sdcard0", "Android", "data", Application.identifier, "files");}

		if(String.IsNullOrEmpty(path))
		{ path = GetPersistentDataPath("storage", "sdcard1", "Android", "data", Application.identifier, "files");}

		if(String.IsNullOrEmpty(path))
		{ path = GetPersistentDataPath("mnt", "sdcard", "Android", "data", Application.identifier, "files");}

		return (path);
	}
}
		
/// <summary>
/// Built once and cached: the internal path, then the external path, then Unity's
/// persistentDataPath if it is not already listed. This order decides which folder is searched and
/// written first.
/// </summary>
public static string[] persistentDataPaths { get
	{
		if(_persistentDataPaths == null)
		{
			List<string> dataPaths = new List<string>();

			if(String.IsNullOrEmpty(persistentDataPathInternal) == false)
			{ dataPaths.Add(persistentDataPathInternal);}

			if(String.IsNullOrEmpty(persistentDataPathExternal) == false)
			{ dataPaths.Add(persistentDataPathExternal);}

			if(String.IsNullOrEmpty(Application.persistentDataPath) == false && dataPaths.Contains(Application.persistentDataPath) == false)
			{ dataPaths.Add(Application.persistentDataPath);}

			_persistentDataPaths = dataPaths.ToArray();
		}
		return (_persistentDataPaths);
	}
}
		
/// <summary>
/// Null until persistentDataPaths is first read; after that it stays fixed for the rest of the run.
/// </summary>
static string[] _persistentDataPaths;
		
/// <summary>
/// The first candidate folder, or null when no folder qualified.
/// </summary>
public static string persistentDataPath { get
	{
		return (persistentDataPaths.Length>0?persistentDataPaths[0]:null);
	}
}
		
/// <summary>
/// Returns the full path in the first candidate folder that already holds the file. It returns null
/// for an empty relativePath or when no folder has the file.
/// </summary>
public static string GetPersistentFile (string relativePath)
{
	if(String.IsNullOrEmpty(relativePath))
	{ return (null);}

	foreach(string persistentDataPath in persistentDataPaths)
	{
		if(FileExists(persistentDataPath, relativePath))
		{ return (Path.Combine(persistentDataPath, relativePath));}
	}

	return (null);
}
		
/// <summary>
/// An existing copy is overwritten in place. If there is none, or if that write fails, the failed
/// file is deleted and the data goes into the candidate folders in order.
/// </summary>
public static bool SaveData (string relativePath, byte[] data)
{
	string savePath = GetPersistentFile(relativePath);
			
	if(String.IsNullOrEmpty(savePath))
	{ return (SaveData(relativePath, data, 0));}

	try
	{
		File.WriteAllBytes(savePath, data);
		return (true);
	}
	catch(Exception e) 
	{ 
		Debug.LogWarning("couldn't save data to: " + savePath); 
		Debug.LogException(e);

		if(File.Exists(savePath))
		{ File.Delete(savePath);}

		return (SaveData(relativePath, data, 0));
	}
}
		
/// <summary>
/// Tries the folder at pathIndex, creating any subfolders in relativePath as needed. On any failure
/// it deletes the failed file and recurses to the next index. It returns false once every folder
/// has failed, so three folders mean at most three attempts.
/// </summary>
static bool SaveData (string relativePath, byte[] data, int pathIndex)
{
	if(pathIndex < persistentDataPaths.Length)
	{
		string saveFilePath = Path.Combine(persistentDataPaths[pathIndex], relativePath);

		try
		{
			string directoryPath = Path.GetDirectoryName(saveFilePath);

			if(Directory.Exists(directoryPath) == false)
			{
				Debug.Log("creating directory: " + directoryPath);
				Directory.CreateDirectory(directoryPath);
			}

			File.WriteAllBytes(saveFilePath, data);
			return (true);
		}
		catch(Exception e) 
		{ 
			Debug.LogWarning("couldn't save data to: " + saveFilePath); 
			Debug.LogException(e);

			if(File.Exists(saveFilePath))
			{ File.Delete(saveFilePath);}

			return (SaveData(relativePath, data, pathIndex + 1));
		}
	}

	Debug.LogWarning("couldn't save data to any persistent data path");
	return (false);
}
		
/// <summary>
/// True only when both the folder and the combined file path exist.
/// </summary>
public static bool FileExists (string path, string relativePath)
{
	return (Directory.Exists(path) && File.Exists(Path.Combine(path, relativePath)));
}
}
