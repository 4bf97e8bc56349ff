/*
 * 3D layouts as bits: the Full flag combines with a direction, so 4096 | 512 = 4608 gives full
 * side-by-side.
 */
namespace MFORMATSLib
{
    public enum eM3DFormat
    {
        eM3D_None,
        eM3D_Auto,
        eM3D_SideBySide = 512,
        eM3D_TopAndBottom = 1024,
        eM3D_Tile = 2048,
        eM3D_FullFlag = 4096,
        eM3D_FullSideBySide = 4608,
        eM3D_FullTopAndBottom = 5120
    }
}
