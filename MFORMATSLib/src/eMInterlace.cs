/*
 * Field order or progressive scan, numbered 0 to 5, with zero as default.
 */
namespace MFORMATSLib
{
    public enum eMInterlace
    {
        eMI_Default,
        eMI_Field1First,
        eMI_Field2First,
        eMI_Progressive,
        eMI_Inverse,
        eMI_OneField
    }
}
