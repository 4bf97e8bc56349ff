/*
 * Cursor kinds numbered in runs starting at 32512, 32640 and 32648; implicit members count up from
 * each start, so eMCT_IBEAM = 32513.
 */
namespace MFORMATSLib
{
    public enum eMCursorType
    {
        eMCT_ARROW = 32512,
        eMCT_IBEAM,
        eMCT_WAIT,
        eMCT_CROSS,
        eMCT_UPARROW,
        eMCT_SIZE = 32640,
        eMCT_ICON,
        eMCT_SIZENWSE,
        eMCT_SIZENESW,
        eMCT_SIZEWE,
        eMCT_SIZENS,
        eMCT_SIZEALL,
        eMCT_NO = 32648,
        eMCT_HAND,
        eMCT_APPSTARTING
    }
}
