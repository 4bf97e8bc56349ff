/*
 * Native-layout block of eight per-channel float meters, each a fixed 32-slot inline array,
 * followed by three int counts.
 */
using System.Runtime.InteropServices;

namespace MFORMATSLib
{
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct M_AUDIO_LOUDNESS
	{
		/// <summary>
		/// Each array marshals inline as exactly 32 floats, so allocate new float[32] for every
		/// array before passing the struct to native code.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = (UnmanagedType)80)]
		public float[] arrVUMeter;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = (UnmanagedType)80)]
		public float[] arrVUPeaks;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = (UnmanagedType)80)]
		public float[] arrRMS;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = (UnmanagedType)80)]
		public float[] arrEBUMode_M;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = (UnmanagedType)80)]
		public float[] arrEBUMode_S;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = (UnmanagedType)80)]
		public float[] arrEBUMode_I;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = (UnmanagedType)80)]
		public float[] arrPeaks_QPPM;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = (UnmanagedType)80)]
		public float[] arrPeaks_TPL;

		/// <summary>
		/// The three counts follow the arrays, and the arrays stay 32 slots long whatever these
		/// counts hold.
		/// </summary>
		public int nValidChannels;

		public int nValidTracks;

		public int nTracksSplitBit;
	}
}
