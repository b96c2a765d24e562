// Stand-in for the Master Audio asset. There is no sound device here, so a played sound is written
// on standard output with the master volume.
using System;

public class MasterAudio {
	public static float MasterVolumeLevel;
	public static float PlaylistMasterVolume;
	
	public static void PlaySound(string sound) { Console.WriteLine("sound " + sound + " at volume " + MasterVolumeLevel); }
}
