/*
 * Builds one message at a time in a reusable in-memory stream through a BinaryWriter, then frames
 * it onto a target stream. Call BeginMessage to clear the buffer and set the message id, the Write
 * overloads to add fields, then EndMessage to emit a one-byte id, a four-byte length and the
 * buffered bytes.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;

// Writes a packet to a memory stream using a binary writer
public class PacketWriter
{
	BinaryWriter writer;
	MemoryStream packet;
	RemoteMessage message;
	/// <summary>
	/// Scratch buffer passed to Utils.CopyToStream in EndMessage.
	/// </summary>
	byte[] buffer = new byte[1024 * 128];

	public PacketWriter()
	{
		packet = new System.IO.MemoryStream();
		writer = new BinaryWriter(packet);
		message = RemoteMessage.Invalid;
	}

	public void BeginMessage(RemoteMessage message)
	{
		// Clear the packet
		packet.Position = 0;
		// Resetting the length as well as the position drops leftover bytes from a longer earlier
		// message, which would otherwise be sent and counted in the size.
		packet.SetLength(0);

		// Set the packet message
		this.message = message;
	}

	public void EndMessage(Stream stream)
	{
		// Write the message
		stream.WriteByte((byte)message);

		// Write the message size
		UInt32 size = (UInt32)(packet.Length);
		// Length goes low byte first, so 300 bytes is written as 2C 01 00 00.
		stream.WriteByte((byte)(size & 0xff));
		stream.WriteByte((byte)((size >> 8) & 0xff));
		stream.WriteByte((byte)((size >> 16) & 0xff));
		stream.WriteByte((byte)((size >> 24) & 0xff));

		// Write the packet
		packet.Position = 0;
		Utils.CopyToStream(packet, stream, buffer, (int)packet.Length);

		// Don't use again
		message = RemoteMessage.Invalid;
	}

	public void Write(bool value)
	{
		writer.Write(value);
	}

	public void Write(int value)
	{
		writer.Write(value);
	}

	public void Write(uint value)
	{
		writer.Write(value);
	}

	public void Write(long value)
	{
		writer.Write(value);
	}

	public void Write(ulong value)
	{
		writer.Write(value);
	}

	public void Write(float value)
	{
		writer.Write(value);
	}

	public void Write(double value)
	{
		writer.Write(value);
	}

	/// <summary>
	/// Writes the raw bytes with no length prefix, so the reader must know the size.
	/// </summary>
	public void Write(byte[] value)
	{
		writer.Write(value);
	}

	public void Write(string value)
	{
		// Uses a four-byte UTF-8 byte count instead of BinaryWriter's own string prefix; "é" is
		// written with length 2.
		writer.Write((UInt32)Encoding.UTF8.GetByteCount(value));
		writer.Write(Encoding.UTF8.GetBytes(value));
	}


}
