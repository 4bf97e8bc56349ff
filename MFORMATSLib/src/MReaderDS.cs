using System.Runtime.InteropServices;

namespace MFORMATSLib
{
    /// <summary>
    /// Coclass interface: new MReaderDS() creates an MReaderDSClass.
    /// </summary>
    [ComImport]
    [Guid("9FC5ADDB-D141-47BE-BE8F-8BA711946319")]
    [CoClass(typeof(MReaderDSClass))]
    public interface MReaderDS : IMReaderDS, IMEvents_Event
    {
    }
}
