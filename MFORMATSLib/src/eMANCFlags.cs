/*
 * Ancillary data flags used by M_ANC_DATA; the one defined bit has value 2.
 */
namespace MFORMATSLib
{
    public enum eMANCFlags
    {
        eMAF_None,
        eMAF_AL_Valid = 2
    }
}
