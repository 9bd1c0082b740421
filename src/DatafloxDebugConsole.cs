/*
 * Shows Unity log output in a scroll area along the bottom of the screen. Unity's log callback and
 * the static Log both feed AddMessage, which clips the message and then the whole buffer before
 * OnGUI draws it. One shared instance is found or created on first use and survives scene loads.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class DatafloxDebugConsole : MonoBehaviour
{

	private static DatafloxDebugConsole s_Instance = null;
	/// <summary>
	/// Reading or writing this goes through instance, so it can create the console object if none
	/// exists yet.
	/// </summary>
	public static bool isVisible { get { return instance.visible; } set { instance.visible = value; } }
	Vector2 scrollPosition;
	public bool visible = true;
	public bool AutoScroll = true;
	public GUISkin ConsoleSkin;
	GUIStyle ConsoleStyle;

	public static DatafloxDebugConsole instance
	{

		get
		{
			if (s_Instance == null)
			{
				s_Instance = GameObject.FindObjectOfType(typeof(DatafloxDebugConsole)) as DatafloxDebugConsole;
				if (s_Instance == null)
				{
					// No console is in the scene. AddComponent runs Awake, which already assigns
					// s_Instance.
					var go = new GameObject();
					go.AddComponent<DatafloxDebugConsole>();
					go.name = "DebugConsoleController";
					s_Instance = GameObject.FindObjectOfType(typeof(DatafloxDebugConsole)) as DatafloxDebugConsole;
				}
			}
			return s_Instance;

		}

	}

	void Awake()
	{
		// Each console that wakes replaces the shared instance, so Log writes to the last one
		// awakened.
		s_Instance = this;

		DontDestroyOnLoad(this.gameObject);
	}

	void OnEnable()
	{
		// Unity passes each log message to CaptureLog while this component is enabled. OnDisable
		// detaches it by registering null.
		Application.RegisterLogCallback(CaptureLog);
	}

	void OnDisable()
	{
		Application.RegisterLogCallback(null);
	}

	void CaptureLog(string condition, string stacktrace, LogType type)
	{
		// Warnings match no branch and are not shown. Other types get a coloured rich-text prefix
		// and the stack trace.
		if (type == LogType.Log)
		{
			Log("<color=#58FA58>Output: </color>" + condition + '\n' + stacktrace);
		}
		else if (type == LogType.Exception)
		{
			Log("<color=red>Exception: </color>" + condition + '\n' + stacktrace);
		}
		else if (type == LogType.Error)
		{
			Log("<color=red>Error: </color>" + condition + '\n' + stacktrace);
		}
		else if (type == LogType.Assert)
		{
			Log("<color=red>Assert: </color>" + condition + '\n' + stacktrace);
		}
	}

	public static void Log(string message)
	{
		instance.AddMessage(message);
	}

	public static void Clear()
	{
		instance.messageString = string.Empty + '\n';
	}

	String messageString = string.Empty + '\n';

	int MaxMessageLength = 12000;
	int MaxOutputLength = 16000;
	int borderOffset = 10;
	bool NewLineAdded = false;

	public void AddMessage(string message)
	{
		// The length of the message with its newline tells TruncateOutput how much to drop from
		// the front.
		message = TruncateMessage(message, MaxMessageLength) + '\n';
		this.messageString += message;
		this.messageString = TruncateOutput(messageString, MaxOutputLength, message.Length);
		NewLineAdded = true;
	}

	void InitStyle()
	{
		if (ConsoleStyle == null)
		{
			ConsoleStyle = new GUIStyle(GUI.skin.box);
		}
	}

	/// <summary>
	/// Truncates to max message length if message is too long
	/// </summary>
	/// <returns>The short message.</returns>
	/// <param name="Message">Message.</param>
	public string TruncateMessage(string Message, int maxMessageLength)
	{
		string msg = Message;

		// With a limit of 10, "hello world again" is first cut to "hello worl". The next character
		// is 'd', not a space, so the cut moves back to the last space and gives "hello...". A
		// limit of zero or less disables truncation.
		if (msg.Length > maxMessageLength && maxMessageLength > 0)
		{
			msg = msg.Substring(0, maxMessageLength);

			//Automatically add elipsis only if gap between word and elipsis
			if (Message.Substring(msg.Length, 1) != " ")
			{
				int index = msg.LastIndexOf(" ");

				if (index != -1)
				{
					msg = msg.Substring(0, index);
				}
			}
			msg = msg + "...";
		}

		return msg;

	}

	/// <summary>
	/// Truncates the output dump.
	/// </summary>
	/// <param name="Output">Output.</param>
	/// <param name="maxOutputLength">Max output length.</param>
	/// <param name="lastMessageLength">Last message length.</param>
	public string TruncateOutput(string Output, int maxOutputLength, int lastMessageLength)
	{
		string output = Output;
		//If output stream more than max length, remove the first handful of lines
		if (output.Length > maxOutputLength && maxOutputLength > 0)
		{
			// Over the limit, as many characters as the new message added are dropped from the
			// front. Then the rest of the partly cut line is removed up to its newline, which
			// stays.
			output = output.Remove(0, lastMessageLength);
			int index = output.IndexOf("\n");
			if (index != -1)
			{
				output = output.Remove(0, index);
			}
		}

		return output;
	}
	void OnGUI()
	{
		// A console made by the instance getter has no skin; it draws with the default one.
		if (ConsoleSkin != null)
		{
			GUI.skin = ConsoleSkin;
		}

		if (GUILayout.Button("Toggle Debug"))
		{
			isVisible = !isVisible;
		}

		if (GUILayout.Button("Toggle AutoScroll"))
		{
			AutoScroll = !AutoScroll;
		}

		if (GUILayout.Button("Clear Output"))
		{
			messageString = string.Empty;
		}

		if (isVisible)
		{
			InitStyle();

			// At 1920x1080 the area is Rect(10, 720, 1900, 350): the bottom third of the screen,
			// inset by borderOffset.
			GUILayout.BeginArea(new Rect(borderOffset, Screen.height - Screen.height / 3, Screen.width - borderOffset * 2, Screen.height / 3 - borderOffset),"Dataflox Debug Output", new GUIStyle(GUI.skin.box));

			scrollPosition = GUILayout.BeginScrollView(scrollPosition);

			//If label becomes unselectable, scrollview draggin is disabled. Nice!
			GUILayout.Label(messageString, ConsoleSkin != null ? ConsoleSkin.GetStyle("ConsoleStyle") : ConsoleStyle);

			GUILayout.EndScrollView();

			GUILayout.EndArea();

			if (AutoScroll && NewLineAdded)
			{
				GUIContent content = new GUIContent(messageString);

				// NewLineAdded makes this jump once per new message, so the user can scroll freely
				// in between.
				scrollPosition.y = ConsoleStyle.CalcHeight(content, Screen.width - borderOffset * 2 - Screen.height / 3 - borderOffset);

				NewLineAdded = false;
			}
		}
	}
}
