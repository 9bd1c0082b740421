using System.ComponentModel;

using UnityEngine;

[EditorBrowsable (EditorBrowsableState.Never)] //Hides this class from the ES2.cs reference section
public sealed class ES2_AudioClip : ES2Type
{
	public ES2_AudioClip() : base (typeof (AudioClip))
	{
		key = ES2TypeManager.DataType.AudioClip;
	}

	public override void Write(object data, ES2Writer writer)
	{
		var audioClip = (AudioClip) data;
		
		// Read walks this count in order. Fields must be written in the order of its switch cases.
		writer.writer.Write((byte) 5); //number of sub-types in struct (code readability/extension purpose)
		
		// GetData fills samples interleaved. For example, 44100 samples with 2 channels needs
		// 88200 floats.
		var fullBuffer = new float[audioClip.samples*audioClip.channels]; //create rectangle buffer
		
		audioClip.GetData(fullBuffer,0);
		
		writer.writer.Write(audioClip.name);
		writer.writer.Write(audioClip.samples);
		writer.writer.Write(audioClip.channels);
		writer.writer.Write(audioClip.frequency);
		writer.Write<float> (fullBuffer);
	}

	public override object Read(ES2Reader reader)
	{
		AudioClip tmpASset = null;
		
		string name = string.Empty;
		int samples = 0;
		int channels = 0;
		int frequency = 0;
		
		// With fewer than 5 sub-types, Read returns null, because the clip is built only in case
		// 4.
		byte subTypes = reader.reader.ReadByte(); //structs will always have at least one sub-type
		
		for(int i = 0; i < subTypes; i++)
		{
			switch(i)
			{
				case 0:
					name = reader.reader.ReadString(); //sub-type 0 naming of tmpASset
					break;
				case 1:
					samples = reader.reader.ReadInt32(); //sub-type 1 assignation of audioclip.samples
					break;
				case 2:
					channels = reader.reader.ReadInt32(); // sub-type 2 assignation of audioclip.channels
					break;
				case 3:
					frequency = reader.reader.ReadInt32(); //// sub-type 3 assignation of audioclip.frequency
					break;
				case 4:
					// This uses the name, samples, channels and frequency read in cases 0 to 3, so
					// those must come first.
					tmpASset = AudioClip.Create (name, samples, channels, frequency, false); //sub-type 4 creates the tmpASset AudioClip
					tmpASset.SetData(reader.ReadArray<float>(new ES2_float()),0); //sub-type 4 assignation of  audioclip.data
					break;
				default: //if a sub-type is deteted that hasn't been implemented. This code might be that there is a future version of the file format, so returning null
					return tmpASset;
			}
		}
		return tmpASset;
	}
}
