/*
 * Bundles video, audio and ancillary properties with an int flag; ReaderInfoGet fills it.
 */
using System.Runtime.InteropServices;

namespace MFORMATSLib
{
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct M_AV_PROPS
	{
		public M_VID_PROPS vidProps;

		public M_AUD_PROPS audProps;

		public M_ANC_DATA ancData;

		public int bLocked;
	}
}
