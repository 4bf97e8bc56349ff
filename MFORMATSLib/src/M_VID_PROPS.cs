/*
 * Video stream description: format, pixel type, size, row bytes, interlace, aspect, rate, scaling
 * and 3D layout.
 */
using System.Runtime.InteropServices;

namespace MFORMATSLib
{
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct M_VID_PROPS
	{
		public eMVideoFormat eVideoFormat;

		public eMFCC fccType;

		public int nWidth;

		public int nHeight;

		public int nRowBytes;

		public eMInterlace eInterlace;

		public short nAspectX;

		public short nAspectY;

		/// <summary>
		/// The two shorts end at byte 28, so 8-byte packing adds four padding bytes and the double
		/// starts at offset 32.
		/// </summary>
		public double dblRate;

		public eMScaleType eScaleType;

		public eM3DFormat e3DFormat;
	}
}
