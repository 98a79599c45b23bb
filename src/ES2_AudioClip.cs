/*
 * Saves and loads AudioClip objects in Easy Save 2. Write stores a property count, the clip's
 * name, sample count, channel count and frequency, and then the raw sample data. Read takes those
 * fields back in the same order and rebuilds the clip from them.
 */
using UnityEngine;
using System.ComponentModel;

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class ES2_AudioClip : ES2Type
{
	public ES2_AudioClip() : base(typeof(UnityEngine.AudioClip)) { key = 25; }
	public override void Write(object data, ES2Writer writer)
	{
		UnityEngine.AudioClip audio = (UnityEngine.AudioClip)data;
		writer.Write((byte)5); // Save 5 properties
		// GetData fills samples for every channel, so the buffer holds samples times channels
		// floats: 44100 stereo samples need 88200.
		float[] samples = new float[audio.samples * audio.channels];
		audio.GetData(samples, 0);
		writer.Write(audio.name);
		writer.Write(audio.samples);
		writer.Write(audio.channels);
		writer.Write(audio.frequency);
		writer.Write<float>(samples);
	}
	
	public override object Read(ES2Reader reader)
	{
		UnityEngine.AudioClip audio = null;
		string name = string.Empty;
		int samples = 0;
        int channels = 0;
        int frequency = 0;

		// The clip is built only at index 4, after name, length, channels and frequency are known.
		// With a count below 5 this returns null, and with a count above 5 the default case
		// returns once the fifth field has been read.
		int count = reader.Read_byte();
		for(int i = 0; i < count; i++)
		{
			switch(i)
			{ 
				case 0: name = reader.Read_string(); break;
				case 1: samples = reader.Read_int(); break;
                case 2: channels = reader.Read_int(); break;
                case 3: frequency = reader.Read_int(); break;
                case 4: 
                  // Reading it manuell
                  audio = UnityEngine.AudioClip.Create(name,samples,channels,frequency,false);
                  audio.SetData(reader.ReadArray<float>(new ES2_float()), 0);
                  break;
                  default: return audio;
			}
		}
		return audio;
	}
}
