/*
 * Clone modes as bits: Full = Video | Audio = 1 + 16 = 17, and Reference = VideoRef | AudioRef = 2
 * + 32 = 34.
 */
namespace MFORMATSLib
{
    public enum eMFrameClone
    {
        eMFC_Props,
        eMFC_Video,
        eMFC_VideoRef,
        eMFC_Audio = 16,
        eMFC_AudioRef = 32,
        eMFC_Full = 17,
        eMFC_VideoRef_Audio = 18,
        eMFC_Reference = 34
    }
}
