/// <summary>
/// The kind of a packet written by PacketWriter.
/// </summary>
public enum RemoteMessage : byte {
	Invalid = 0
}
