/*
 * Starts quick matchmaking on Google Play Games and receives the real-time multiplayer callbacks.
 * Every callback only writes a status line through ShowMPStatus, and the data of received messages
 * is not read.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
 
public class Join_Create_Rooom : RealTimeMultiplayerListener {
 
    /// <summary>
    /// MinOpponents and MaxOpponents are both 1, so the request is for a match with exactly one
    /// other player; variant 0 is passed as is.
    /// </summary>
    const int MinOpponents = 1, MaxOpponents = 1;
    const int GameVariant = 0;
     
	
	/// <summary>
	/// A false success means the room could not be joined; both outcomes are only logged.
	/// </summary>
	public void OnRoomConnected(bool success) {
		if (success) {
			ShowMPStatus("We are connected to the room! I would probably start our game now.");
		} else {
			ShowMPStatus("Uh-oh. Encountered some error connecting to the room.");
		}
	}
 
	public void ShowMPStatus(string message) {
		Debug.Log(message);
	}

	/// <summary>
	/// Starts the match making.
	/// </summary>
    public void StartMatchMaking() {
        // Passing this object as the listener routes the room setup, connection, peer and message
        // callbacks to the methods of this class.
        PlayGamesPlatform.Instance.RealTime.CreateQuickGame(MinOpponents, MaxOpponents, GameVariant, this);
    }

    public void OnLeftRoom(){

        ShowMPStatus ("Players Left the Room");

    }
    public void OnPeersConnected(string[] participantIds) {

		foreach (string participantId in participantIds) {
			ShowMPStatus("Player " + participantId + " has joined.");
		}
    }
    public void OnRoomSetupProgress(float percent){

    }
    public void OnParticipantLeft(GooglePlayGames.BasicApi.Multiplayer.Participant participant){
    }
    public void OnPeersDisconnected(string[] participantIds) {
		foreach (string participantId in participantIds) {
			ShowMPStatus("Player " + participantId + " has left.");
		}
    }

	/// <summary>
	/// Called when we receive real-time messages from the network.
	/// </summary>
	/// <param name="isReliable">If set to <c>true</c> is reliable.</param>
	/// <param name="senderId">Sender identifier.</param>
	/// <param name="data">Data.</param>
	public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data) {
		ShowMPStatus("We have received some gameplay messages from participant ID:" + senderId);
	}
	
}
