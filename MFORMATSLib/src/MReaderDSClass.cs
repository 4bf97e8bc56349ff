/*
 * Exposes a native COM reader object to managed code. Constructing the class makes the runtime
 * create the registered COM object, and the runtime forwards each extern method through that
 * object's interfaces. Strings travel as BSTRs, and because no method is marked PreserveSig,
 * failing HRESULTs are thrown as exceptions. The reader methods name a source, report its stream
 * properties and duration, fetch frames by position, index or timecode, and read or set position,
 * rate, pause and audio level. The Props methods store and enumerate named string properties, and
 * events arrive through the IMEvents source interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MFORMATSLib
{
    /// <summary>
    /// ComImport with this Guid makes new MReaderDSClass() create the COM class with that CLSID
    /// rather than a managed object. ClassInterface None generates no class interface, so members
    /// are reached only through the listed interfaces. The ComSourceInterfaces string is a
    /// null-separated list closed by a double null, and it names the event interface whose
    /// connection points back the IMEvents_Event events.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("MFORMATSLib.IMEvents\0\0")]
    [Guid("59088843-CCFF-4EE5-8440-82D903492749")]
    [ComImport]
    public class MReaderDSClass : IMReaderDS, MReaderDS, IMEvents_Event, IMProps
    {
        /// <summary>
        /// TypeLibFunc 65 sets the hidden and restricted flags, while 64 on two other methods sets
        /// hidden only. Each DispId must match the type library so that late-bound callers reach
        /// the same method. The register flag is an int passed through as 32 bits, not a marshalled
        /// bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65537)]
        public virtual extern void ReaderRegisterExtensions([In] int _bRegister, [MarshalAs(UnmanagedType.BStr), In] string _bsExtensionsList);

        /// <summary>
        /// The graph comes back as an IUnknown wrapped in a plain object. Callers cast it to the
        /// interface they need, and a cast to an interface the COM object does not support throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(64)]
        [DispId(65544)]
        public virtual extern void ReaderCreateGraph([MarshalAs(UnmanagedType.BStr), In] string _bsFileName, [MarshalAs(UnmanagedType.BStr), In] string _bsPropsList, [MarshalAs(UnmanagedType.IUnknown)] out object _ppFilterGraph);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65546)]
        public virtual extern void ReaderNameSet([MarshalAs(UnmanagedType.BStr), In] string _bsFile, [MarshalAs(UnmanagedType.BStr), In] string _bsPropsList);

        /// <summary>
        /// M_AV_PROPS holds fixed 32-slot float arrays, so unmarshalling the out struct allocates
        /// fresh managed arrays on each call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(64)]
        [DispId(65551)]
        public virtual extern void ReaderInfoGet(out M_AV_PROPS _pAVProps, out double _pdblDuration);

        /// <summary>
        /// The three frame getters differ only in how the frame is addressed: a double position
        /// here, an int index next, or a timecode after that. Each returns an MFrame interface and
        /// takes a property-list string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65552)]
        public virtual extern void ReaderFrameGet([In] double _dblPos, [MarshalAs(UnmanagedType.Interface)] out MFrame _ppFrame, [MarshalAs(UnmanagedType.BStr), In] string _bsPropsList);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65553)]
        public virtual extern void ReaderFrameGetByIdx([In] int _lIndex, [MarshalAs(UnmanagedType.Interface)] out MFrame _ppFrame, [MarshalAs(UnmanagedType.BStr), In] string _bsPropsList);

        /// <summary>
        /// The timecode is passed by ref to match a pointer parameter, so callers must supply a
        /// variable, not a value expression.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65554)]
        public virtual extern void ReaderFrameGetByTC([In] ref M_TIMECODE _pTimecode, [MarshalAs(UnmanagedType.Interface)] out MFrame _ppFrame, [MarshalAs(UnmanagedType.BStr), In] string _bsPropsList);

        /// <summary>
        /// Position, rate and pause each pair a setter here with a getter further down whose DispId
        /// is one higher: 65556/65557 for position, 65558/65559 for timecode position, 65560/65561
        /// for rate and 65562/65563 for pause.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65556)]
        public virtual extern void ReaderControlPosSet([In] double _dblPos);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65558)]
        public virtual extern void ReaderControlPosSetTC([In] ref M_TIMECODE _pTimecode);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65560)]
        public virtual extern void ReaderControlRateSet([In] double _dblRate);

        /// <summary>
        /// The pause flag is an int like the other flags in this class. The getter returns that
        /// flag together with a remaining time as a double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65562)]
        public virtual extern void ReaderControlActivePauseSet([In] int _bPause, [In] double _dblPauseTime);

        /// <summary>
        /// The channel is chosen by int index and one RMS double comes back per call, so reading
        /// several channels takes one call each.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65564)]
        public virtual extern void ReaderAudioLevelGet([In] int _nChannel, out double _pdblAudioRMS);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65540)]
        public virtual extern void ReaderRegisteredExtensionsGet([MarshalAs(UnmanagedType.BStr)] out string _pbsExtensionsList);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65548)]
        public virtual extern void ReaderNameGet([MarshalAs(UnmanagedType.BStr)] out string _pbsFile);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65557)]
        public virtual extern void ReaderControlPosGet(out double _pdblPos);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65559)]
        public virtual extern void ReaderControlPosGetTC(out M_TIMECODE _pTimecode);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65561)]
        public virtual extern void ReaderControlRateGet(out double _pdblRate);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65563)]
        public virtual extern void ReaderControlActivePauseGet(out int _pbPaused, out double _dblPauseTimeRest);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(65565)]
        public virtual extern void ReaderClose();

        /// <summary>
        /// The property methods use low DispIds of their own interface and pass both names and
        /// values as BSTR strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(1)]
        public virtual extern void PropsSet([MarshalAs(UnmanagedType.BStr), In] string _bsPropName, [MarshalAs(UnmanagedType.BStr), In] string _bsPropValue);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(2)]
        public virtual extern void PropsGet([MarshalAs(UnmanagedType.BStr), In] string _bsPropName, [MarshalAs(UnmanagedType.BStr)] out string _pbsPropValue);

        /// <summary>
        /// PropsGetCount and PropsGetByIndex let a caller walk the entries under a node name: get
        /// the count, then request each index to receive a name, a value and an int flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(3)]
        public virtual extern void PropsGetCount([MarshalAs(UnmanagedType.BStr), In] string _bsNodeName, out int _pnCount);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(4)]
        public virtual extern void PropsGetByIndex([MarshalAs(UnmanagedType.BStr), In] string _bsNodeName, [In] int _nIndex, [MarshalAs(UnmanagedType.BStr)] out string _pbsPropName, [MarshalAs(UnmanagedType.BStr)] out string _pbsPropValue, out int _pbNode);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(6)]
        public virtual extern void PropsRemove([MarshalAs(UnmanagedType.BStr), In] string _bsPropName);
    }
}
