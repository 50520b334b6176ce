/*
 * Declares managed COM wrappers for model objects, moving loads and nodal supports. Each class is
 * a creatable coclass whose extern methods the runtime forwards to the COM server, so none has a
 * managed body. Structs passed by ref are copied in and read back, and arrays travel as
 * SAFEARRAYs. The moving-load classes meet in AxisVMMovingLoadsClass, which takes and returns beam
 * and domain moving loads through their COM interfaces. Every method returns an int produced by
 * the server, and the server alone defines what that int means.
 */
namespace AxisVM
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("AxisVM.IAxisVMModelsEvents\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("05F90A2D-EF2D-4286-9F97-664A63BD3549")]
    public partial class AxisVMModelsClass : AxisVM.IAxisVMModels, AxisVM.AxisVMModels, AxisVM.IAxisVMModelsEvents_Event
    {
        /// <summary>
        /// InternalCall on an extern member of a ComImport class means the runtime routes the call
        /// to the COM object instead of looking for IL. DispId 203 is the dispatch id that
        /// late-bound callers use for this member, so it must match the server's type library.
        /// Reusing id 203 in the other classes here is fine, because dispatch ids are scoped to
        /// each interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        public virtual extern int New();
    }

    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("AxisVM.IAxisVMMovingLoadOnBeamEvents\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("4842A4F8-DB16-4FBE-B91F-3F4CE9262E74")]
    public partial class AxisVMMovingLoadOnBeamClass : AxisVM.IAxisVMMovingLoadOnBeam, AxisVM.AxisVMMovingLoadOnBeam, AxisVM.IAxisVMMovingLoadOnBeamEvents_Event
    {
        
        /// <summary>
        /// The item struct is marked In and Out and passed by ref. It is sent to the server, and
        /// whatever the server writes back into it is visible in the caller's variable after the
        /// call returns. Callers should therefore read the struct again after adding, rather than
        /// assuming it is unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        public virtual extern int AddItem(
            [System.Runtime.InteropServices.InAttribute()] 
            [System.Runtime.InteropServices.OutAttribute()] 
            ref AxisVM.RMovingLoadOnBeamItem MovingLoadOnBeamItem);
        
        /// <summary>
        /// Removes the item at ItemIndex, using the same indexing as GetItem and SetItem. Which
        /// base the index uses and what happens out of range are decided by the server, so check
        /// the returned int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        public virtual extern int DeleteItem(
            [System.Runtime.InteropServices.InAttribute()] 
            int ItemIndex);
        
        /// <summary>
        /// Fills the caller's RMovingLoadOnBeamItem for ItemIndex through the in/out ref parameter.
        /// The dispatch id here is 205, while the domain class uses 204 for its GetItem, so ids
        /// cannot be copied from one class to another.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(205)]
        public virtual extern int GetItem(
            [System.Runtime.InteropServices.InAttribute()] 
            int ItemIndex, 
            [System.Runtime.InteropServices.InAttribute()] 
            [System.Runtime.InteropServices.OutAttribute()] 
            ref AxisVM.RMovingLoadOnBeamItem MovingLoadOnBeamItem);
        
        /// <summary>
        /// Replaces the item at ItemIndex with the supplied struct. Because the parameter is
        /// in/out, the server may also write adjusted values back into the caller's copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(206)]
        public virtual extern int SetItem(
            [System.Runtime.InteropServices.InAttribute()] 
            int ItemIndex, 
            [System.Runtime.InteropServices.InAttribute()] 
            [System.Runtime.InteropServices.OutAttribute()] 
            ref AxisVM.RMovingLoadOnBeamItem MovingLoadOnBeamItem);
        
        /// <summary>
        /// Returns the path as a freshly marshaled array, along with the StartNode and EndNode
        /// values. No MarshalAs attribute is given, so the element type is not fixed by this
        /// signature, unlike the domain class, which declares RPoint3d records.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(207)]
        public virtual extern int GetPath(
            out System.Array Path, 
            out int StartNode, 
            out int EndNode);
        
        /// <summary>
        /// Takes the path array by value together with StartNode and EndNode. Because the array is
        /// passed In only, changes the server makes to it are not copied back, which sets it apart
        /// from SetPath_vb.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        public virtual extern int SetPath(
            [System.Runtime.InteropServices.InAttribute()] 
            System.Array Path, 
            [System.Runtime.InteropServices.InAttribute()] 
            int StartNode, 
            [System.Runtime.InteropServices.InAttribute()] 
            int EndNode);
        
        /// <summary>
        /// Takes no arguments and has dispatch id 213, the same id as Clear in the domain class.
        /// Both ids sit in each class's own dispatch table, so they do not clash.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(213)]
        public virtual extern int Clear();
        
        /// <summary>
        /// Same arguments as SetPath, except Path is a ref In/Out array. The runtime passes a
        /// reference to the array, and the caller's variable may come back pointing at an array the
        /// server produced. StartNode and EndNode stay In-only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(214)]
        public virtual extern int SetPath_vb(
            [System.Runtime.InteropServices.InAttribute()] 
            [System.Runtime.InteropServices.OutAttribute()] 
            ref System.Array Path, 
            [System.Runtime.InteropServices.InAttribute()] 
            int StartNode, 
            [System.Runtime.InteropServices.InAttribute()] 
            int EndNode);
        
        /// <summary>
        /// Works like AddItem but uses the RMovingLoadOnBeamItem_V181 struct and dispatch id 215.
        /// The struct is copied both ways, so any values the server fills in are returned in the
        /// caller's copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(215)]
        public virtual extern int AddItem_V181(
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.OutAttribute()]
            ref AxisVM.RMovingLoadOnBeamItem_V181 MovingLoadOnBeamItem);
        
        /// <summary>
        /// Reads the item at ItemIndex into an RMovingLoadOnBeamItem_V181. It uses its own dispatch
        /// id, 216, separate from GetItem's 205, so the two getters are distinct members for
        /// late-bound callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(216)]
        public virtual extern int GetItem_V181(
            [System.Runtime.InteropServices.InAttribute()]
            int ItemIndex, 
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.OutAttribute()]
            ref AxisVM.RMovingLoadOnBeamItem_V181 MovingLoadOnBeamItem);
        
        /// <summary>
        /// Writes the item at ItemIndex from an RMovingLoadOnBeamItem_V181. It pairs with
        /// GetItem_V181, and because the parameter is in/out, server changes flow back to the
        /// caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(217)]
        public virtual extern int SetItem_V181(
            [System.Runtime.InteropServices.InAttribute()]
            int ItemIndex, 
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.OutAttribute()]
            ref AxisVM.RMovingLoadOnBeamItem_V181 MovingLoadOnBeamItem);
        
        /// <summary>
        /// Hands back a new array from the server through an out parameter. Any array the caller
        /// held in the variable is replaced, not filled in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(218)]
        public virtual extern int GetPositions(out System.Array Positions);
        
        /// <summary>
        /// Sends the Positions array in one direction only. The caller's array is not updated
        /// afterwards, even if the server changes what it received.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(219)]
        public virtual extern int SetPositions(
            [System.Runtime.InteropServices.InAttribute()]
            System.Array Positions);
    }

    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("AxisVM.IAxisVMMovingLoadOnDomainEvents\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("77E41D19-559E-468F-9822-83CBAB484C1E")]
    public partial class AxisVMMovingLoadOnDomainClass : AxisVM.IAxisVMMovingLoadOnDomain, AxisVM.AxisVMMovingLoadOnDomain, AxisVM.IAxisVMMovingLoadOnDomainEvents_Event
    {
        /// <summary>
        /// Domain counterpart of the beam AddItem, taking an RMovingLoadOnDomainItem by in/out ref.
        /// The server's writes to the struct are copied back to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        public virtual extern int AddItem(
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.OutAttribute()]
            ref AxisVM.RMovingLoadOnDomainItem MovingLoadOnDomainItem);
        
        /// <summary>
        /// Removes the domain item at ItemIndex and uses dispatch id 203, the same id as the beam
        /// class's DeleteItem. Index range and base are enforced only by the server, so check the
        /// returned int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        public virtual extern int DeleteItem(
            [System.Runtime.InteropServices.InAttribute()]
            int ItemIndex);
        
        /// <summary>
        /// Reads the item at ItemIndex into the caller's struct with dispatch id 204. That id is
        /// one lower than the beam class's GetItem, so the two declarations are not
        /// interchangeable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(204)]
        public virtual extern int GetItem(
            [System.Runtime.InteropServices.InAttribute()]
            int ItemIndex, 
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.OutAttribute()]
            ref AxisVM.RMovingLoadOnDomainItem MovingLoadOnDomainItem);
        
        /// <summary>
        /// Writes the struct for ItemIndex with dispatch id 205, which the beam class uses for
        /// GetItem. Any server-side changes to the struct come back to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(205)]
        public virtual extern int SetItem(
            [System.Runtime.InteropServices.InAttribute()]
            int ItemIndex, 
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.OutAttribute()]
            ref AxisVM.RMovingLoadOnDomainItem MovingLoadOnDomainItem);
        
        /// <summary>
        /// Both outputs are declared as SAFEARRAYs of VT_RECORD elements typed RPoint3d. The
        /// runtime therefore marshals each element as that struct, and the arrays reach the caller
        /// as RPoint3d[] inside System.Array references.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(206)]
        public virtual extern int GetPath(
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(AxisVM.RPoint3d))]
            out System.Array Path, 
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(AxisVM.RPoint3d))]
            out System.Array NormV);
        
        /// <summary>
        /// Path and NormV go in as SAFEARRAYs of RPoint3d records. Arrays holding any other element
        /// type should be rejected during marshaling, because the declared record type is fixed by
        /// the MarshalAs attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(207)]
        public virtual extern int SetPath(
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(AxisVM.RPoint3d))]
            System.Array Path, 
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(AxisVM.RPoint3d))]
            System.Array NormV);
        
        /// <summary>
        /// Dispatch id 213, matching the beam class's Clear. Like every member here, its effect and
        /// result code come from the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(213)]
        public virtual extern int Clear();
        
        /// <summary>
        /// Like SetPath, but both arrays are ref In/Out SAFEARRAYs of RPoint3d records. After the
        /// call, either of the caller's variables may hold an array the server wrote back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(214)]
        public virtual extern int SetPath_vb(
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.OutAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(AxisVM.RPoint3d))]
            ref System.Array Path, 
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.OutAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(AxisVM.RPoint3d))]
            ref System.Array NormV);
        
        /// <summary>
        /// Returns a newly marshaled Positions array through an out parameter with dispatch id 215.
        /// The domain and beam classes both expose this member, under different ids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(215)]
        public virtual extern int GetPositions(out System.Array Positions);
        
        /// <summary>
        /// Positions is passed In only, so the caller's array stays as it was, whatever the server
        /// does with it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(216)]
        public virtual extern int SetPositions(
            [System.Runtime.InteropServices.InAttribute()]
            System.Array Positions);
    }

    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("AxisVM.IAxisVMMovingLoadsEvents\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("502206FA-BE77-421B-8D13-94F06FAB63DF")]
    public partial class AxisVMMovingLoadsClass : AxisVM.IAxisVMMovingLoads, AxisVM.AxisVMMovingLoads, AxisVM.IAxisVMMovingLoadsEvents_Event
    {
        /// <summary>
        /// Reports the EMovingLoadType of the entry at Index. A caller can read it first to decide
        /// whether the beam or the domain getter applies to that entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        public virtual extern int GetMovingLoadType(
            [System.Runtime.InteropServices.InAttribute()]
            int Index, 
            out AxisVM.EMovingLoadType MovingLoadType);
        
        /// <summary>
        /// Returns a COM interface pointer for the beam moving load at Index, wrapped by the
        /// runtime in an object typed AxisVMMovingLoadOnBeam. Calls made on that wrapper go to the
        /// server object itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        public virtual extern int GetMovingLoadOnBeam(
            [System.Runtime.InteropServices.InAttribute()]
            int Index, 
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            out AxisVM.AxisVMMovingLoadOnBeam AxisVMMovingLoadOnBeam);
        
        /// <summary>
        /// Domain counterpart of GetMovingLoadOnBeam. It returns an AxisVMMovingLoadOnDomain
        /// wrapper for the entry at Index through an interface-marshaled out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(204)]
        public virtual extern int GetMovingLoadOnDomain(
            [System.Runtime.InteropServices.InAttribute()]
            int Index, 
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            out AxisVM.AxisVMMovingLoadOnDomain AxisVMMovingLoadOnDomain);
        
        /// <summary>
        /// Passes a beam moving load as a COM interface pointer and stores it at Index.
        /// AxisVMMovingLoadOnBeamClass implements AxisVMMovingLoadOnBeam, so an instance of it that
        /// has been filled with items and a path can be supplied here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(205)]
        public virtual extern int SetAsMovingLoadOnBeam(
            [System.Runtime.InteropServices.InAttribute()]
            int Index, 
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            AxisVM.AxisVMMovingLoadOnBeam AxisVMMovingLoadOnBeam);
        
        /// <summary>
        /// Stores a domain moving load at Index, passed as an interface pointer. Any
        /// AxisVMMovingLoadOnDomainClass instance qualifies, because it implements that interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(206)]
        public virtual extern int SetAsMovingLoadOnDomain(
            [System.Runtime.InteropServices.InAttribute()]
            int Index, 
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            AxisVM.AxisVMMovingLoadOnDomain AxisVMMovingLoadOnDomain);
        
        /// <summary>
        /// Adds a new beam moving load supplied as an interface pointer. No index is taken, so
        /// where the entry lands and what the int result carries are decided by the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(207)]
        public virtual extern int AddMovingLoadOnBeam(
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            AxisVM.AxisVMMovingLoadOnBeam MovingLoadOnBeam);
        
        /// <summary>
        /// Adds a domain moving load passed through its COM interface. It pairs with
        /// GetMovingLoadOnDomain, which reads such an entry back by index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        public virtual extern int AddMovingLoadOnDomain(
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            AxisVM.AxisVMMovingLoadOnDomain MovingLoadOnDomain);
        
        /// <summary>
        /// Removes the entry at Index. The Index parameter is shared with the getters and setters
        /// above, so entries after it may shift, depending on the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(209)]
        public virtual extern int Delete(
            [System.Runtime.InteropServices.InAttribute()]
            int Index);
    }

    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("5D1DF3D6-4990-43F4-B4C8-8B10527BE737")]
    public partial class AxisVMNodalSupportClass : AxisVM.IAxisVMNodalSupport, AxisVM.AxisVMNodalSupport
    {       
        /// <summary>
        /// The three support property structs are passed by in/out ref along with NodeId. The
        /// server reads them and may write values back into the caller's copies. Unlike the other
        /// DefineAs methods, this one takes no further ids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(211)]
        public virtual extern int DefineAsNodalGlobal(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RStiffnesses Stiffnesses,
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RNonLinearity NonLinearity,
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RResistances Resistances,
                [System.Runtime.InteropServices.InAttribute()]
                int NodeId);
        
        /// <summary>
        /// Same three in/out structs as DefineAsNodalGlobal, plus a BeamId after NodeId. The caller
        /// must supply both ids in this order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(212)]
        public virtual extern int DefineAsNodalBeamRelative(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RStiffnesses Stiffnesses,
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RNonLinearity NonLinearity,
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RResistances Resistances,
                [System.Runtime.InteropServices.InAttribute()]
                int NodeId,
                [System.Runtime.InteropServices.InAttribute()]
                int BeamId);
        
        /// <summary>
        /// Takes the three in/out structs and NodeId, followed by LineId, two surface ids and two
        /// domain ids. Argument order must match the declaration exactly, because positional COM
        /// calls do not check names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(213)]
        public virtual extern int DefineAsNodalEdgeRelative(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RStiffnesses Stiffnesses,
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RNonLinearity NonLinearity,
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RResistances Resistances,
                [System.Runtime.InteropServices.InAttribute()]
                int NodeId,
                [System.Runtime.InteropServices.InAttribute()]
                int LineId,
                [System.Runtime.InteropServices.InAttribute()]
                int SurfaceId1,
                [System.Runtime.InteropServices.InAttribute()]
                int SurfaceId2,
                [System.Runtime.InteropServices.InAttribute()]
                int DomainId1,
                [System.Runtime.InteropServices.InAttribute()]
                int DomainId2);
        
        /// <summary>
        /// Takes the same three structs and NodeId, followed by a ReferenceId. The structs come
        /// back possibly updated by the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(214)]
        public virtual extern int DefineAsNodalReference(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RStiffnesses Stiffnesses,
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RNonLinearity NonLinearity,
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RResistances Resistances,
                [System.Runtime.InteropServices.InAttribute()]
                int NodeId,
                [System.Runtime.InteropServices.InAttribute()]
                int ReferenceId);
        
        /// <summary>
        /// Reads the support's stiffnesses into the caller's RStiffnesses through an in/out ref.
        /// SetStiffnesses, with the next dispatch id, writes them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(217)]
        public virtual extern int GetStiffnesses(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RStiffnesses Value);
        
        /// <summary>
        /// Sends an RStiffnesses to the server. Since the parameter is in/out, the caller's struct
        /// may be overwritten with the values the server keeps.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(218)]
        public virtual extern int SetStiffnesses(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RStiffnesses Value);
        
        /// <summary>
        /// Fills the caller's RNonLinearity. It pairs with SetNonLinearity, just as the stiffness
        /// and resistance members form get/set pairs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(219)]
        public virtual extern int GetNonLinearity(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RNonLinearity Value);
        
        /// <summary>
        /// Writes the non-linearity struct. The server may write back into it, so read the struct
        /// again after the call if its values matter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(220)]
        public virtual extern int SetNonLinearity(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RNonLinearity Value);
        
        /// <summary>
        /// Fills the caller's RResistances through the in/out ref parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(221)]
        public virtual extern int GetResistances(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RResistances Value);
        
        /// <summary>
        /// Writes an RResistances to the support, with any server-adjusted values copied back to
        /// the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(222)]
        public virtual extern int SetResistances(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RResistances Value);
        
        /// <summary>
        /// Reads an RNodalSupportStiffParams into the caller's struct. It pairs with
        /// SetStiffnessCalcParams, dispatch id 230.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(229)]
        public virtual extern int GetStiffnessCalcParams(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RNodalSupportStiffParams Value);
        
        /// <summary>
        /// Writes the RNodalSupportStiffParams struct, using the same in/out marshaling as the
        /// other setters in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(230)]
        public virtual extern int SetStiffnessCalcParams(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RNodalSupportStiffParams Value);
        
        /// <summary>
        /// Fills the caller's RPadFootingDimensions through an in/out ref.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(233)]
        public virtual extern int GetFootingDimensions(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RPadFootingDimensions Value);
        
        /// <summary>
        /// Reads footing parameters into an RPadFootingParams with dispatch id 234.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(234)]
        public virtual extern int GetFootingParams(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RPadFootingParams Params);

        /// <summary>
        /// Same role as GetFootingParams, but fills an RPadFootingParams_V153 with dispatch id 235.
        /// The caller must pass the struct type that matches the method it calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(235)]
        public virtual extern int GetFootingParams_V153(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.OutAttribute()]
                ref AxisVM.RPadFootingParams_V153 Params);
    }
}
