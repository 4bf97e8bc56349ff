/*
 * Four int rectangle edges in sequential layout with 4-byte packing, 16 bytes in all.
 */
using System.Runtime.InteropServices;

namespace MFORMATSLib
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct tagRECT
    {
        public int left;

        public int top;

        public int right;

        public int bottom;
    }
}
