/*
 * Six 32-bit timecode fields in native order, used by the reader's timecode frame and position
 * methods.
 */
using System.Runtime.InteropServices;

namespace MFORMATSLib
{
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct M_TIMECODE
	{
		public int nHours;

		public int nMinutes;

		public int nSeconds;

		public int nFrames;

		public eMTimecodeFlags eTCFlags;

		public int nExtraCounter;
	}
}
