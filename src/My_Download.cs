/*
 * Downloads numbered JPEG frames (Seq0.jpg, Seq1.jpg, ...) for each server subfolder into a
 * matching folder under the persistent data path, one request at a time. StartDownload creates the
 * local folders and starts DownloadNextFile. Each run of DownloadNextFile fetches one frame, saves
 * it if the request succeeded, widens the progress bar and starts the next run. A failed request
 * ends the current subfolder and resets the frame index to 0. After the last subfolder the start
 * button appears and the text reads DONE.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;


public class My_Download : MonoBehaviour {
	
	
	public string ProjectFolderString;
	public List<string> SubFolderOnServer = new List<string>();
	public List<int> SubfolderFileCount = new List<int> ();
	public Image ProgressDownloadBar;
	public Text ProgressText;
	private float intervalldownloadbar;

	public string url = "http://www.sequence-host.example/ChallengeSeq/Seq";
	
	public Image TestCube;
	public GameObject StartSeqBtnGO;
	private string GeneratedURL;
	private RectTransform rt;
	private float StartRectSizeX;
	public int DownloadingInt;
	
	private int FolderCounter;
	





	void Start()
	{
		rt = ProgressDownloadBar.GetComponent<RectTransform>();
		StartRectSizeX = rt.sizeDelta.x;
		// Each file widens the bar by this step. For example, a 300-wide bar and 30 files give 10
		// per file, so SubfolderFileCount needs an entry for every subfolder.
		intervalldownloadbar = StartRectSizeX / SubfolderFileCount[0];
		rt.sizeDelta = new Vector2 (0, rt.sizeDelta.y);
	}

	public void StartDownload()
	{
		foreach (string SubFolder in SubFolderOnServer) Directory.CreateDirectory(Application.persistentDataPath + "/ChallengeSeq/" + SubFolder);
		StartCoroutine(DownloadNextFile());
	}


	IEnumerator DownloadNextFile()
	{
		Texture2D tex;
		tex = new Texture2D(4, 4, TextureFormat.ETC2_RGB, false);
		GeneratedURL = "http://www.sequence-host.example/" + ProjectFolderString + SubFolderOnServer[FolderCounter] + "/Seq" + DownloadingInt.ToString() + ".jpg";
		WWW www = new WWW(GeneratedURL);
		yield return www;
		
		if (www.error == null)
			File.WriteAllBytes(Application.persistentDataPath + "/ChallengeSeq/" + SubFolderOnServer[FolderCounter] + "/Seq" + DownloadingInt.ToString() + ".jpg", www.bytes);

		// The width uses the index before it is incremented, so file 0 leaves the bar empty and
		// file 5 in that example sets it to 50.
		rt.sizeDelta = new Vector2 (intervalldownloadbar * DownloadingInt, rt.sizeDelta.y);

		DownloadingInt++;

		if(www.error!= null || (www == null && www.isDone))
		{			
			FolderCounter++;
			
			if(FolderCounter<SubfolderFileCount.Count){
				
				intervalldownloadbar = StartRectSizeX / SubfolderFileCount[FolderCounter];
			}
			DownloadingInt = 0;
		}
		else{
			StartCoroutine(DownloadNextFile());
		}

		if(FolderCounter >= SubFolderOnServer.Count)
		{	StartSeqBtnGO.SetActive(true);
			ProgressText.text = "DONE";

		}
		else if(DownloadingInt == 0){
			StartCoroutine(DownloadNextFile());
		}
		
	}
}
