using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

/// <summary>
/// The room of a versus match, kept across scenes. It starts the search through Play Games'
/// real-time service and reads the opponent's state from each message, in the order that
/// Matchmaker.SendMessage writes it: character / Play Games name / defense / score / shots / hits /
/// multiplier / multiplier counter / level / ranked score / extra multiplier / miss / laughing /
/// goalkeeper upgrade / multiplier decrease / slow-down / stadium.
/// </summary>
public class MultiplayerController : Join_Create_Rooom, RealTimeMultiplayerListener {

	private static MultiplayerController sInstance;

	public static MultiplayerController Instance {
		get {
			if (sInstance == null) {
				sInstance = new MultiplayerController();
			}
			return sInstance;
		}
	}

	public bool ConnectedBool { get; set; }
	public bool IDisconnectedBool { get; set; }
	public bool DoneBool { get; set; }
	public int GameVariant { get; set; }
	public string StatusString { get; set; }
	public string ContryCode { get; set; }
	public string All_Infos_As_String { get; set; }
	public int RecieveCounter { get; set; }
	public int GetCurrentScore { get; set; }
	public string My_CharacterString { get; set; }
	public string GplayNameString { get; set; }
	public string Player2Name { get; set; }
	public int AgressionInt { get; set; }
	public int Target123 { get; set; }
	public int TotalShoots { get; set; }
	public int TotalHits { get; set; }
	public int Multiplier { get; set; }
	public int MultiplierCounter { get; set; }
	public int Player2Level { get; set; }
	public int Player2Score { get; set; }
	public int ExtraMultiplier { get; set; }
	public int MissingInt { get; set; }
	public int GoalKeeperUpgradeInt { get; set; }
	public int MultiplierDecreaseInt { get; set; }
	public int SlowDownOpponendInt { get; set; }
	public int StadiumInt { get; set; }
	public int RematchInt { get; set; }

	/// <summary>
	/// A ranked search: one opponent, in the game variant set before.
	/// </summary>
	public new void StartMatchMaking() {
		PlayGamesPlatform.Instance.RealTime.CreateQuickGame(1, 1, (uint)GameVariant, this);
	}

	/// <summary>
	/// Joins the friend's match, which waits in the game variant of its challenge.
	/// </summary>
	public void StartInvitationMatch() {
		StartMatchMaking();
	}

	public new void OnRoomConnected(bool success) {
		base.OnRoomConnected(success);
		ConnectedBool = success;
		StatusString = success ? "Connected" : "Error";
	}

	public new void OnLeftRoom() {
		base.OnLeftRoom();
		ConnectedBool = false;
		StatusString = "Left";
	}

	public new void OnPeersDisconnected(string[] participantIds) {
		base.OnPeersDisconnected(participantIds);
		ConnectedBool = false;
		IDisconnectedBool = true;
	}

	public new void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data) {
		base.OnRealTimeMessageReceived(isReliable, senderId, data);
		All_Infos_As_String = System.Text.Encoding.UTF8.GetString(data);
		string[] Infos = All_Infos_As_String.Split('/');
		if (Infos.Length < 17) {
			return;
		}
		RecieveCounter++;
		My_CharacterString = Infos[0];
		GplayNameString = Infos[1];
		Player2Name = Infos[1];
		AgressionInt = Number(Infos[2]);
		Target123 = Number(Infos[3]);
		GetCurrentScore = Target123;
		TotalShoots = Number(Infos[4]);
		TotalHits = Number(Infos[5]);
		Multiplier = Number(Infos[6]);
		MultiplierCounter = Number(Infos[7]);
		Player2Level = Number(Infos[8]);
		Player2Score = Number(Infos[9]);
		ExtraMultiplier = Number(Infos[10]);
		// One-shot events stay set until Matchmaker has acted on them.
		if (Number(Infos[11]) > 0) {
			MissingInt = 1;
		}
		if (Number(Infos[13]) > 0) {
			GoalKeeperUpgradeInt = 1;
		}
		if (Number(Infos[14]) > 0) {
			MultiplierDecreaseInt = 1;
		}
		if (Number(Infos[15]) > 0) {
			SlowDownOpponendInt = 1;
		}
		StadiumInt = Number(Infos[16]);
		DoneBool = true;
	}

	static int Number(string Text) {
		int Value;
		int.TryParse(Text, out Value);
		return Value;
	}
}
