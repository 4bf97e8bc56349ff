using System.Runtime.InteropServices;

namespace MFORMATSLib
{
    /// <summary>
    /// Event interface of the coclass. The class raises no event, so it has no members.
    /// </summary>
    [ComVisible(false)]
    public interface IMEvents_Event
    {
    }
}
