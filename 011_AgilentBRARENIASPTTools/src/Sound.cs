/*
 * Plays Windows system sounds by alias through the imported winmm PlaySound function, with
 * PlayExclamation routing the exclamation alias through PlaySoundEvent, which supplies the flags.
 */
using System.Runtime.InteropServices;

namespace Agilent.BRARENIA.SPT.Tools
{
	public class Sound
	{
		
		#region Native sound functionality

		public enum SND: int
		{
			SND_SYNC = 0x0000,
			SND_ASYNC = 0x0001,
			SND_NODEFAULT = 0x0002,
			SND_MEMORY = 0x0004,
			SND_LOOP = 0x0008,
			SND_NOSTOP = 0x0010,
			SND_NOWAIT = 0x2000,
			SND_ALIAS = 0x00010000,
			SND_ALIAS_ID = 0x00110000,
			SND_FILENAME = 0x00020000,
			SND_RESOURCE = 0x00040004,
			SND_PURGE = 0x0040,
			SND_APPLICATION = 0x0080
		}

		[DllImport("winmm.dll", CharSet=CharSet.Auto)]
		static extern int PlaySound(string pszSound, int hmod, int falgs);
		#endregion

		#region constructor and destructor
		public Sound()
		{	}
		#endregion

		#region class methods

		public static void PlaySoundEvent(string pszSound)
		{
			// The module handle is 0 because the sound is an alias, not a resource; SND_ASYNC
			// returns before playback ends, and SND_NOWAIT returns at once without playing if the
			// driver is busy.
			PlaySound(pszSound, 0, (int)(SND.SND_ALIAS | SND.SND_ASYNC | SND.SND_NOWAIT));
		}

		public static void PlayExclamation()
		{
			PlaySoundEvent("SystemExclamation");
		}
		#endregion
	}
}
