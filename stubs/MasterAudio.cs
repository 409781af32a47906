// Stand-in for the Master Audio plug-in: there is no sound device here, so a sound is logged by name.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public class MasterAudio
	{
		public static void PlaySound(string sType)
		{
			Debug.Log("sound: " + sType);
		}
	}
}
