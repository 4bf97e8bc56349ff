/*
 * Timecode flags: bit 0 marks drop-frame, eMTCF_Rate (4080) masks a rate field in bits 4–11, and
 * 4096 marks source timecode. Members are sums, so eMTCF_SrcTC_Rate_30_DF = 4096 + 64 + 1 = 4161.
 */
namespace MFORMATSLib
{
    public enum eMTimecodeFlags
    {
        eMTCF_NonDropFrame,
        eMTCF_DropFrame,
        eMTCF_Rate_24 = 16,
        eMTCF_Rate_25 = 32,
        eMTCF_Rate_30_DF = 65,
        eMTCF_Rate_30 = 64,
        eMTCF_Rate = 4080,
        /// <summary>
        /// The progressive frame bits lie inside the eMTCF_Rate mask, so masking eMTCF_Rate_50 with
        /// it yields 288 (256 + 32), not 32.
        /// </summary>
        eMTCF_Progressive_Even_Frame = 256,
        eMTCF_Progressive_Odd_Frame = 512,
        eMTCF_Rate_50 = 288,
        eMTCF_Rate_60_DF = 321,
        eMTCF_Rate_60 = 320,
        eMTCF_Rate_50_Even = 544,
        eMTCF_Rate_60_DF_Even = 577,
        eMTCF_Rate_60_Even = 576,
        eMTCF_SrcTC = 4096,
        eMTCF_SrcTC_DropFrame = 4097,
        eMTCF_SrcTC_Rate_24 = 4112,
        eMTCF_SrcTC_Rate_25 = 4128,
        eMTCF_SrcTC_Rate_30_DF = 4161,
        eMTCF_SrcTC_Rate_30 = 4160,
        eMTCF_SrcTC_Progressive_Even_Frame = 4352,
        eMTCF_SrcTC_Progressive_Odd_Frame = 4608,
        eMTCF_SrcTC_Rate_50 = 4384,
        eMTCF_SrcTC_Rate_60_DF = 4417,
        eMTCF_SrcTC_Rate_60 = 4416,
        eMTCF_SrcTC_Rate_50_Even = 4640,
        eMTCF_SrcTC_Rate_60_DF_Even = 4673,
        eMTCF_SrcTC_Rate_60_Even = 4672,
        /// <summary>
        /// eMTCF_Invalid is the sign bit alone, equal to int.MinValue.
        /// </summary>
        eMTCF_Invalid = -2147483648
    }
}
