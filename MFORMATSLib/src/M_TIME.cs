/*
 * A timecode, frame flags and two 64-bit times; 8-byte packing places both longs on 8-byte
 * boundaries.
 */
using System.Runtime.InteropServices;

namespace MFORMATSLib
{
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct M_TIME
	{
		public M_TIMECODE tcFrame;

		public eMFrameFlags eFFlags;

		public long rtStartTime;

		public long rtEndTime;
	}
}
