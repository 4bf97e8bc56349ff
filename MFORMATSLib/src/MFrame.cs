using System.Runtime.InteropServices;

namespace MFORMATSLib
{
    /// <summary>
    /// A frame handed out by the reader. Nothing calls its members, so none are declared here.
    /// </summary>
    [ComImport]
    [Guid("4BAE807D-5049-4AE5-BF78-CE0844E99C36")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface MFrame
    {
    }
}
