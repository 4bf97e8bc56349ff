/*
 * Pixel formats as 32-bit codes, with zero meaning default. Two codes do not fit a positive int
 * and are stored as negative values, so compare against members rather than numeric ranges.
 */
namespace MFORMATSLib
{
    public enum eMFCC
    {
        eMFCC_Default,
        eMFCC_r210 = 808530546,
        eMFCC_v210 = 808530550,
        eMFCC_I420 = 808596553,
        eMFCC_YV12 = 842094169,
        eMFCC_NV12 = 842094158,
        eMFCC_YUY2 = 844715353,
        eMFCC_HDYC = 1129923656,
        eMFCC_YVYU = 1431918169,
        eMFCC_UYVY = 1498831189,
        eMFCC_RGB24 = -466162819,
        eMFCC_RGB32 = -466162818,
        eMFCC_ARGB32 = 2000460480,
        eMFCC_GPU_YUV422 = 1711255417,
        eMFCC_GPU_RGB444 = 1711255424
    }
}
