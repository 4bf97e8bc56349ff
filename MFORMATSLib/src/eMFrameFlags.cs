/*
 * Frame flags split into two fields. The low 16 bits (eMFF_Main_Mask) hold status bits such as
 * Break, Last, Live and Net. Bits 16–19 (eMFF_Type_Mask) hold a frame type that is a number, not a
 * set of bits. Combined members are plain sums: eMFF_Net_Break_Intra = 512 + 1 + 65536 = 66049.
 */
namespace MFORMATSLib
{
    public enum eMFrameFlags
    {
        eMFF_None,
        eMFF_Break,
        eMFF_Last,
        /// <summary>
        /// Dup and Pause include the Break bit (17 = 16 + 1, 33 = 32 + 1), so a test for Break
        /// alone also matches them.
        /// </summary>
        eMFF_Dup = 17,
        eMFF_Pause = 33,
        eMFF_Live = 256,
        eMFF_Net = 512,
        eMFF_Main_Mask = 65535,
        /// <summary>
        /// Types step by 65536 within the type field. Bidir_Predicted is 3 × 65536, which overlaps
        /// the Intra and Predicted bits, so compare (flags &amp; eMFF_Type_Mask) for equality
        /// instead of testing single bits.
        /// </summary>
        eMFF_Intra = 65536,
        eMFF_Predicted = 131072,
        eMFF_Bidir_Predicted = 196608,
        eMFF_S_GMC_VOP_MPEG4 = 262144,
        eMFF_Switching_Intra = 327680,
        eMFF_Switching_Predicted = 393216,
        eMFF_BI = 458752,
        eMFF_Type_Mask = 983040,
        eMFF_Break_Last = 3,
        eMFF_Live_Break = 257,
        eMFF_Live_Last = 258,
        eMFF_Live_Break_Last = 259,
        eMFF_Net_Break = 513,
        eMFF_Net_Last = 514,
        eMFF_Net_Break_Last = 515,
        eMFF_Break_Intra = 65537,
        eMFF_Break_Predicted = 131073,
        eMFF_Break_Bidir_Predicted = 196609,
        eMFF_Break_S_GMC_VOP_MPEG4 = 262145,
        eMFF_Break_Switching_Intra = 327681,
        eMFF_Break_Switching_Predicted = 393217,
        eMFF_Break_BI = 458753,
        eMFF_Net_Intra = 66048,
        eMFF_Net_Predicted = 131584,
        eMFF_Net_Bidir_Predicted = 197120,
        eMFF_Net_S_GMC_VOP_MPEG4 = 262656,
        eMFF_Net_Switching_Intra = 328192,
        eMFF_Net_Switching_Predicted = 393728,
        eMFF_Net_BI = 459264,
        eMFF_Net_Break_Intra = 66049,
        eMFF_Net_Break_Predicted = 131585,
        eMFF_Net_Break_Bidir_Predicted = 197121,
        eMFF_Net_Break_S_GMC_VOP_MPEG4 = 262657,
        eMFF_Net_Break_Switching_Intra = 328193,
        eMFF_Net_Break_Switching_Predicted = 393729,
        eMFF_Net_Break_BI = 459265
    }
}
