/*
 * Binds a managed class to a COM object that holds a collection of virtual beams and strips; the
 * runtime forwards each extern InternalCall method to the server. Items are built from domain ids
 * and addressed by an Index. They are created with AddNewVirtualBeam or AddNewVirtualStrip, read
 * and changed through the Get/Set params pairs and the domain methods, and removed with Delete or
 * Clear. Geometry queries take a second ChainIndex alongside Index. Parameter structs and domain
 * arrays are passed by ref in/out, so the server can write back into the caller's variables.
 */
#pragma warning disable 1591

namespace AxisVM
{
    /// <summary>
    /// ComImport with ClassInterfaceType.None: creating the class instantiates the COM object named
    /// by the Guid, and calls go through IAxisVMVirtualBeams and AxisVMVirtualBeams. The
    /// ComSourceInterfaces string links IAxisVMVirtualBeamsEvents_Event to the server's events.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("BE4A5F1C-B3C1-47F5-B32A-9EAF373686F6")]
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("AxisVM.IAxisVMVirtualBeamsEvents\0\0")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxisVMVirtualBeamsClass : IAxisVMVirtualBeams, AxisVMVirtualBeams, IAxisVMVirtualBeamsEvents_Event
    {
        /// <summary>
        /// SpecialName marks this as the getter of a property that has parameters. C# has no named
        /// indexed properties, so callers invoke `get_Length(Index, ChainIndex)` as a method, with
        /// Index picking the item and ChainIndex one of its chains.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Runtime.InteropServices.DispId(203)]
        public virtual extern double get_Length([global::System.Runtime.InteropServices.In] int Index, [global::System.Runtime.InteropServices.In] int ChainIndex);

        /// <summary>
        /// Getter with a single parameter that returns the EVirtualBeamType of the item at Index,
        /// called as a method like get_Length.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Runtime.InteropServices.DispId(204)]
        public virtual extern EVirtualBeamType get_VirtualBeamType([global::System.Runtime.InteropServices.In] int Index);

        /// <summary>
        /// DomainIds is out only: the server creates the array, so the caller does not allocate one
        /// before the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(205)]
        public virtual extern int GetDomains([global::System.Runtime.InteropServices.In] int Index, out global::System.Array DomainIds);

        /// <summary>
        /// Takes one Index, whereas Clear takes no arguments at all.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(206)]
        public virtual extern int Delete([global::System.Runtime.InteropServices.In] int Index);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(207)]
        public virtual extern int Clear();

        /// <summary>
        /// Name is marshalled as a BSTR, and the int result comes back from the server.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(208)]
        public virtual extern int IndexOf([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        /// <summary>
        /// DomainIds and VirtualBeamParams are both by ref [In, Out], so the server receives the
        /// caller's array and struct and may replace them on return; read both variables again
        /// after the call. DuplicateMode is passed to the server exactly as given.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(209)]
        public virtual extern int AddNewVirtualBeam([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref global::System.Array DomainIds, [global::System.Runtime.InteropServices.In] EVBDomainsDuplicateMode DuplicateMode, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref RVirtualBeamParams VirtualBeamParams);

        /// <summary>
        /// Adds a single domain id to the existing item at Index, using the same DuplicateMode
        /// argument as AddNewVirtualBeam.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(210)]
        public virtual extern int AddNewDomainToVirtualBeam([global::System.Runtime.InteropServices.In] int Index, [global::System.Runtime.InteropServices.In] int DomainId, [global::System.Runtime.InteropServices.In] EVBDomainsDuplicateMode DuplicateMode);

        /// <summary>
        /// Sends a whole domain array for the item at Index. The array is by ref and in/out, as in
        /// AddNewVirtualBeam, so it may differ after the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(211)]
        public virtual extern int ModifyDomains([global::System.Runtime.InteropServices.In] int Index, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref global::System.Array DomainIds, [global::System.Runtime.InteropServices.In] EVBDomainsDuplicateMode DuplicateMode);

        /// <summary>
        /// The Get and Set params methods both pass the struct by ref in/out. A read-modify-write
        /// therefore means calling GetVirtualBeamParams, changing fields, then passing the same
        /// variable to SetVirtualBeamParams.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(212)]
        public virtual extern int GetVirtualBeamParams([global::System.Runtime.InteropServices.In] int Index, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref RVirtualBeamParams VirtualBeamParams);

        /// <summary>
        /// Strip counterpart of DispId 212, using RVirtualStripParams, with the same in/out struct
        /// passing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(213)]
        public virtual extern int GetVirtualStripParams([global::System.Runtime.InteropServices.In] int Index, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref RVirtualStripParams VirtualStripParams);

        /// <summary>
        /// The struct is in/out here too, so after the call its contents are whatever the server
        /// wrote back.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(214)]
        public virtual extern int SetVirtualBeamParams([global::System.Runtime.InteropServices.In] int Index, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref RVirtualBeamParams VirtualBeamParams);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(215)]
        public virtual extern int SetVirtualStripParams([global::System.Runtime.InteropServices.In] int Index, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref RVirtualStripParams VirtualStripParams);

        /// <summary>
        /// Returns a SAFEARRAY of VT_RECORD that is converted to a System.Array of RPoint3d for one
        /// chain of the item at Index.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(216)]
        public virtual extern int GetCenterCoordinates([global::System.Runtime.InteropServices.In] int Index, [global::System.Runtime.InteropServices.In] int ChainIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=global::System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(RPoint3d))] out global::System.Array CenterCoordinates);

        /// <summary>
        /// Indexed getter taking only Index; its count is what callers use to choose ChainIndex for
        /// get_Length, get_SectionCount, GetCenterCoordinates and GetReductionPointCoordinates on
        /// the same item.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Runtime.InteropServices.DispId(217)]
        public virtual extern int get_ChainCount([global::System.Runtime.InteropServices.In] int Index);

        /// <summary>
        /// Takes both Index and ChainIndex, so the count is reported per chain, not per item.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Runtime.InteropServices.DispId(218)]
        public virtual extern int get_SectionCount([global::System.Runtime.InteropServices.In] int Index, [global::System.Runtime.InteropServices.In] int ChainIndex);

        /// <summary>
        /// Takes only the params struct, by ref in/out, with no domain array or DuplicateMode as
        /// AddNewVirtualBeam has.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(219)]
        public virtual extern int AddNewVirtualStrip([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref RVirtualStripParams VirtualStripParams);

        /// <summary>
        /// get_UID and get_IndexOfUID work as a pair: one takes an Index and returns an int, and
        /// the other takes that int back as UID.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Runtime.InteropServices.DispId(220)]
        public virtual extern int get_UID([global::System.Runtime.InteropServices.In] int Index);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Runtime.InteropServices.DispId(221)]
        public virtual extern int get_IndexOfUID([global::System.Runtime.InteropServices.In] int UID);

        /// <summary>
        /// Uses the same per-chain RPoint3d array marshalling as GetCenterCoordinates.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(222)]
        public virtual extern int GetReductionPointCoordinates([global::System.Runtime.InteropServices.In] int Index, [global::System.Runtime.InteropServices.In] int ChainIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=global::System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(RPoint3d))] out global::System.Array ReductionPointCoordinates);

        /// <summary>
        /// DomainIds is out only, as in GetDomains, and is returned as an array separate from the
        /// one GetDomains gives.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(223)]
        public virtual extern int GetExtendedDomainList([global::System.Runtime.InteropServices.In] int Index, out global::System.Array DomainIds);
    }
}
