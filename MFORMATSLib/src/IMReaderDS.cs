/*
 * Declares the reader calls of the reader's COM object. They name a file with an options string,
 * read its audio/video properties and duration, fetch frames by position, index or timecode, move
 * the position, rate and pause state, measure audio levels and close. Program.cs and MReaderTests
 * call ReaderNameSet first, info and position calls next, and ReaderClose last; after ReaderClose,
 * ReaderNameGet yields null. Each member is bound to a vtable slot by its declaration order after
 * IDispatch's, so reordering, inserting or removing a member shifts every later call to the wrong
 * native function.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MFORMATSLib
{
    /// <summary>
    /// Reader members in vtable order, which is DispId order. The Guid stands in for the type
    /// library's own.
    /// </summary>
    [ComImport]
    [Guid("9FC5ADDB-D141-47BE-BE8F-8BA711946319")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IMReaderDS
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65537)]
        void ReaderRegisterExtensions([In] int _bRegister, [MarshalAs(UnmanagedType.BStr), In] string _bsExtensionsList);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65540)]
        void ReaderRegisteredExtensionsGet([MarshalAs(UnmanagedType.BStr)] out string _pbsExtensionsList);

        /// <summary>
        /// TypeLibFunc 64 carries only the hidden flag, here and on ReaderInfoGet, unlike the 65 of
        /// the other members. The filter graph comes back as a bare IUnknown, so the caller gets an
        /// untyped object and must cast it to the interface it needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(64)]
        [DispId(65544)]
        void ReaderCreateGraph([MarshalAs(UnmanagedType.BStr), In] string _bsFileName, [MarshalAs(UnmanagedType.BStr), In] string _bsPropsList, [MarshalAs(UnmanagedType.IUnknown)] out object _ppFilterGraph);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65546)]
        void ReaderNameSet([MarshalAs(UnmanagedType.BStr), In] string _bsFile, [MarshalAs(UnmanagedType.BStr), In] string _bsPropsList);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65548)]
        void ReaderNameGet([MarshalAs(UnmanagedType.BStr)] out string _pbsFile);

        /// <summary>
        /// The M_AV_PROPS struct is filled through the out parameter along with the duration.
        /// MReaderTests expects a zero video width right after naming a file.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(64)]
        [DispId(65551)]
        void ReaderInfoGet(out M_AV_PROPS _pAVProps, out double _pdblDuration);

        /// <summary>
        /// Frames come back as MFrame interface pointers wrapped by the runtime. MFrame declares no
        /// members, so a frame can only be passed on or released.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65552)]
        void ReaderFrameGet([In] double _dblPos, [MarshalAs(UnmanagedType.Interface)] out MFrame _ppFrame, [MarshalAs(UnmanagedType.BStr), In] string _bsPropsList);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65553)]
        void ReaderFrameGetByIdx([In] int _lIndex, [MarshalAs(UnmanagedType.Interface)] out MFrame _ppFrame, [MarshalAs(UnmanagedType.BStr), In] string _bsPropsList);

        /// <summary>
        /// The timecode is passed as a pointer to the caller's struct and marked as input only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65554)]
        void ReaderFrameGetByTC([In] ref M_TIMECODE _pTimecode, [MarshalAs(UnmanagedType.Interface)] out MFrame _ppFrame, [MarshalAs(UnmanagedType.BStr), In] string _bsPropsList);

        /// <summary>
        /// Position is a double in the same units that ReaderControlPosGet returns; Program.cs sets
        /// 1.5 and reads it back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65556)]
        void ReaderControlPosSet([In] double _dblPos);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65557)]
        void ReaderControlPosGet(out double _pdblPos);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65558)]
        void ReaderControlPosSetTC([In] ref M_TIMECODE _pTimecode);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65559)]
        void ReaderControlPosGetTC(out M_TIMECODE _pTimecode);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65560)]
        void ReaderControlRateSet([In] double _dblRate);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65561)]
        void ReaderControlRateGet(out double _pdblRate);

        /// <summary>
        /// The int flag is paired with a pause time; ReaderControlActivePauseGet returns the flag
        /// and the time remaining.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65562)]
        void ReaderControlActivePauseSet([In] int _bPause, [In] double _dblPauseTime);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65563)]
        void ReaderControlActivePauseGet(out int _pbPaused, out double _dblPauseTimeRest);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65564)]
        void ReaderAudioLevelGet([In] int _nChannel, out double _pdblAudioRMS);

        /// <summary>
        /// Ends use of the named file; MReaderTests expects the name set earlier to read back as
        /// null afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65565)]
        void ReaderClose();
    }
}
