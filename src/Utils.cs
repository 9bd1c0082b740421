using System;
using System.IO;
using System.Text;

public static class Utils
{
	
	/// <summary>
	/// Reads a 4-byte unsigned length, then that many UTF-8 bytes. For example, length 5 followed
	/// by five bytes gives a five-byte string.
	/// </summary>
	public static string ReadCustomString(this BinaryReader reader)
	{
		int length = (int)reader.ReadUInt32();
		
		byte[] stringBytes = reader.ReadBytes(length);
		
		// return a string constructed from the raw bytes
		return Encoding.UTF8.GetString(stringBytes);
	}

	public static void CopyToStream(Stream src, Stream dst, byte[] buffer, int numBytes)
	{
		// Copies exactly numBytes in chunks no larger than the buffer. Short reads are handled by
		// looping; a source that ends first throws.
		while (numBytes > 0)
		{
			int chunkSize = Math.Min(buffer.Length, numBytes);
			int read = src.Read(buffer, 0, chunkSize);
			if (read == 0) throw new EndOfStreamException();
			dst.Write(buffer, 0, read);
			numBytes -= read;
		}
	}
}
