/*
 * Scaling modes numbered 0 to 4, with eMST_Default as zero.
 */
namespace MFORMATSLib
{
    public enum eMScaleType
    {
        eMST_Default,
        eMST_None,
        eMST_LetterBox,
        eMST_Crop,
        eMST_NoScale
    }
}
