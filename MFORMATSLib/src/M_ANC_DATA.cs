/*
 * Flags plus two loudness blocks, original and output, in native sequential layout.
 */
using System.Runtime.InteropServices;

namespace MFORMATSLib
{
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct M_ANC_DATA
	{
		public eMANCFlags eFlags;

		public M_AUDIO_LOUDNESS audOriginal;

		public M_AUDIO_LOUDNESS audOutput;
	}
}
