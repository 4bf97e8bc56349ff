/*
 * Four ints describing an audio stream, in sequential layout with 4-byte packing.
 */
using System.Runtime.InteropServices;

namespace MFORMATSLib
{
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct M_AUD_PROPS
	{
		public int nChannels;

		public int nSamplesPerSec;

		public int nBitsPerSample;

		public int nTrackSplitBits;
	}
}
