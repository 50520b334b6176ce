/*
 * Declares managed views of COM interfaces for nodal velocity results, vertical displacement
 * envelopes, virtual beams and strips, wind loads and wind substructures. Each interface is paired
 * with a dispatch-only event interface and with delegates whose signatures match event or
 * interface methods. None of the types has a body. Calls pass through the runtime's COM interop to
 * whatever object answers QueryInterface for the declared GUID. Data crosses that boundary as
 * ints, enums, records passed by ref, BSTR strings and SAFEARRAYs of records. For the dual
 * interfaces, the vtable order of the declarations, the GUIDs and the DispIds all have to match
 * the server, so none of them can be reordered or renumbered freely.
 */
namespace AxisVM {
    
    /// <summary>
    /// ComImport with this GUID lets a COM object be cast to this type when it answers
    /// QueryInterface for that IID. TypeLibType 4160 combines the FDual and FDispatchable flags.
    /// Early-bound calls go through the vtable in declaration order, so inserting or moving a
    /// method here shifts every call after it. The DispIds only govern late-bound IDispatch calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("1D5DF269-4781-40E7-96C6-CFEE8C4D3106")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IAxisVMVelocity {
        
        /// <summary>
        /// InternalCall with no body means the runtime forwards the call to the COM object. Without
        /// PreserveSig, a failing HRESULT from the server is thrown as an exception, and the int
        /// seen here is the method's retval. VelocityValues is marshaled in and copied back, so the
        /// caller's struct holds the server's values afterwards. Combination arrives as a BSTR that
        /// the marshaler converts to a string and frees.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        int GetNodalVelocityByLoadCaseId(
                        [System.Runtime.InteropServices.InAttribute()] int NodeId, 
                        [System.Runtime.InteropServices.InAttribute()] int LoadCaseId, 
                        [System.Runtime.InteropServices.InAttribute()] int TimeStep, 
                        [System.Runtime.InteropServices.InAttribute()] AxisVM.EAnalysisType AnalysisType, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref AxisVM.RVelocityValues VelocityValues, 
                        [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Combination);
        
        /// <summary>
        /// Takes a min/max choice and one velocity component where GetNodalVelocityByLoadCaseId
        /// takes a load case and time step. AnalysisType is passed in both. VelocityValues and
        /// Combination are marshaled the same way as in that method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(202)]
        int GetEnvelopeNodalVelocity(
                        [System.Runtime.InteropServices.InAttribute()] int NodeId, 
                        [System.Runtime.InteropServices.InAttribute()] AxisVM.EMinMaxType MinMaxType, 
                        [System.Runtime.InteropServices.InAttribute()] AxisVM.EAnalysisType AnalysisType, 
                        [System.Runtime.InteropServices.InAttribute()] AxisVM.EVelocity Component, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref AxisVM.RVelocityValues VelocityValues, 
                        [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Combination);
        
        /// <summary>
        /// Returns all results in one call rather than node by node. VelocityValues comes back as a
        /// SAFEARRAY of VT_RECORD elements declared as RVelocityValues, so its elements are read as
        /// that struct. Combinations has no MarshalAs, so this declaration does not fix its element
        /// type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(203)]
        int GetAllNodalVelocitiesByLoadCaseId(
                        [System.Runtime.InteropServices.InAttribute()] int LoadCaseId, 
                        [System.Runtime.InteropServices.InAttribute()] int TimeStep, 
                        [System.Runtime.InteropServices.InAttribute()] AxisVM.EAnalysisType AnalysisType, 
                        [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(AxisVM.RVelocityValues))] out System.Array VelocityValues, 
                        out System.Array Combinations);
        
        /// <summary>
        /// Same two-array output as GetAllNodalVelocitiesByLoadCaseId. The results are selected by
        /// min/max, analysis type and component instead of by load case and time step.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(204)]
        int GetAllEnvelopeNodalVelocities(
                        [System.Runtime.InteropServices.InAttribute()] AxisVM.EMinMaxType MinMaxType, 
                        [System.Runtime.InteropServices.InAttribute()] AxisVM.EAnalysisType AnalysisType, 
                        [System.Runtime.InteropServices.InAttribute()] AxisVM.EVelocity Component, 
                        [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(AxisVM.RVelocityValues))] out System.Array VelocityValues, 
                        out System.Array Combinations);
        
        /// <summary>
        /// Takes only a node id, so no load case, time step or analysis type is given in this call.
        /// The struct and string outputs are marshaled as in GetNodalVelocityByLoadCaseId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(210)]
        int NodalVelocityByLoadCaseId(
                        [System.Runtime.InteropServices.InAttribute()] int NodeId, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref AxisVM.RVelocityValues VelocityValues, 
                        [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Combination);
        
        /// <summary>
        /// Same signature as NodalVelocityByLoadCaseId under its own DispId. No min/max choice or
        /// component is passed here, unlike GetEnvelopeNodalVelocity.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(211)]
        int EnvelopeNodalVelocity(
                        [System.Runtime.InteropServices.InAttribute()] int NodeId, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref AxisVM.RVelocityValues VelocityValues, 
                        [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Combination);
        
        /// <summary>
        /// Argument-free form of GetAllNodalVelocitiesByLoadCaseId: both arrays are outputs only,
        /// and VelocityValues uses the same RVelocityValues record marshaling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(212)]
        int AllNodalVelocitiesByLoadCaseId(
                        [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(AxisVM.RVelocityValues))] out System.Array VelocityValues, 
                        out System.Array Combinations);
        
        /// <summary>
        /// Argument-free form of GetAllEnvelopeNodalVelocities, returning the same pair of arrays.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(213)]
        int AllEnvelopeNodalVelocities(
                        [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(AxisVM.RVelocityValues))] out System.Array VelocityValues, 
                        out System.Array Combinations);
    }
    
    /// <summary>
    /// InterfaceType 2 is InterfaceIsIDispatch, so the server raises these events through
    /// IDispatch::Invoke by DispId. Only the DispId values must match the server; declaration order
    /// does not matter for these calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0B6BFC9D-B069-42E4-9601-C7694A74D224")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    public interface IAxisVMVelocityEvents {
        
        /// <summary>
        /// Reports an index and an error code from the server; this declaration does not define the
        /// meaning of the codes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        void Error(
                        [System.Runtime.InteropServices.InAttribute()] int Index, 
                        [System.Runtime.InteropServices.InAttribute()] int ErrCode);
    }
    
    /// <summary>
    /// Has the same parameters as the Error event, so a managed handler can be attached for it.
    /// ComVisible(false) keeps the delegate out of what COM clients see of this assembly.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IAxisVMVelocityEvents_ErrorEventHandler([System.Runtime.InteropServices.InAttribute()] int Index, [System.Runtime.InteropServices.InAttribute()] int ErrCode);

    /// <summary>
    /// Dual interface bound the same way as IAxisVMVelocity: the GUID selects it, and the vtable
    /// order and DispIds must match the server.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D265EA5F-B18E-4A3F-8069-989A5D7C9A22")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IAxisVMVerticalDisplacements {
        
        /// <summary>
        /// Picks one node's value by envelope id and vertical displacement component.
        /// VerticalDisplacement is copied in and back, and Combination returns as a BSTR converted
        /// to a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        int GetEnvelopeNodalDisplacement(
                        [System.Runtime.InteropServices.InAttribute()] int NodeId, 
                        [System.Runtime.InteropServices.InAttribute()] int EnvelopeID, 
                        [System.Runtime.InteropServices.InAttribute()] AxisVM.EVerticalDisplacement Component, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref AxisVM.RVerticalDisplacementValues VerticalDisplacement, 
                        [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Combination);
        
        /// <summary>
        /// Returns values for the given envelope and component as a SAFEARRAY of
        /// RVerticalDisplacementValues records. Unlike the velocity all-node calls, no combinations
        /// array comes back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        int GetAllEnvelopeNodalDisplacements(
                        [System.Runtime.InteropServices.InAttribute()] int EnvelopeID, 
                        [System.Runtime.InteropServices.InAttribute()] AxisVM.EVerticalDisplacement Component, 
                        [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(AxisVM.RVerticalDisplacementValues))] out System.Array VerticalDisplacements);
        
        /// <summary>
        /// Takes only a node id; unlike GetEnvelopeNodalDisplacement, neither envelope id nor
        /// component is an argument. DispIds 203 and 204 are not used in this interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(205)]
        int EnvelopeNodalDisplacement(
                        [System.Runtime.InteropServices.InAttribute()] int NodeId, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref AxisVM.RVerticalDisplacementValues VerticalDisplacement, 
                        [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Combination);
        
        /// <summary>
        /// Argument-free counterpart of GetAllEnvelopeNodalDisplacements; the one array is output
        /// only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(206)]
        int AllEnvelopeNodalDisplacements(
                        [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(AxisVM.RVerticalDisplacementValues))] out System.Array VerticalDisplacements);
    }
    
    /// <summary>
    /// Dispatch-only event interface for vertical displacements, raised through IDispatch by
    /// DispId.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("227ED940-CBA6-43F6-A8FB-7DFF2E68ACBF")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    public interface IAxisVMVerticalDisplacementsEvents {
        
        /// <summary>
        /// Error event with an index and code, declared like the velocity Error event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        void Error(
                        [System.Runtime.InteropServices.InAttribute()] int Index, 
                        [System.Runtime.InteropServices.InAttribute()] int ErrCode);
    }
    
    /// <summary>
    /// Handler delegate with the parameters of the vertical displacement Error event.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IAxisVMVerticalDisplacementsEvents_ErrorEventHandler([System.Runtime.InteropServices.InAttribute()] int Index, [System.Runtime.InteropServices.InAttribute()] int ErrCode);

    /// <summary>
    /// Dual interface addressed mostly by an int Index. Methods marked SpecialName with a get_
    /// prefix are COM property getters that take arguments. C# cannot declare indexed properties
    /// with these shapes, so they appear here as plain methods.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("36F4884C-FD38-4D52-8E6A-2EFA8D92690F")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IAxisVMVirtualBeams {
        
        /// <summary>
        /// Property getter taking an entry index and a chain index. It returns the double directly,
        /// with no separate status value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        double get_Length(
                        [System.Runtime.InteropServices.InAttribute()] int Index, 
                        [System.Runtime.InteropServices.InAttribute()] int ChainIndex);
        
        /// <summary>
        /// Getter that returns the EVirtualBeamType of the entry at Index directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(204)]
        AxisVM.EVirtualBeamType get_VirtualBeamType(
                        [System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// DomainIds is output only and has no MarshalAs, so its element type is not fixed by this
        /// declaration. GetExtendedDomainList has the same signature under a different DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(205)]
        int GetDomains(
                        [System.Runtime.InteropServices.InAttribute()] int Index, 
                        out System.Array DomainIds);
        
        /// <summary>
        /// Removes by position, not by the uid that get_UID reports. get_IndexOfUID turns a uid
        /// back into a position this call accepts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(206)]
        int Delete(
                        [System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// No arguments. The events interface declares a parameterless Cleared notification
        /// alongside Deleted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(207)]
        int Clear();
        
        /// <summary>
        /// Looks up a position from a name passed in as a BSTR; the name is not passed back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        int IndexOf(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// DomainIds and VirtualBeamParams are both ref with In and Out, so the server may write
        /// back to them. After the call, the caller's variables can hold a different array and
        /// changed params. DuplicateMode is input only, with values from EVBDomainsDuplicateMode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(209)]
        int AddNewVirtualBeam(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref System.Array DomainIds, 
                        [System.Runtime.InteropServices.InAttribute()] AxisVM.EVBDomainsDuplicateMode DuplicateMode, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref AxisVM.RVirtualBeamParams VirtualBeamParams);
        
        /// <summary>
        /// Adds a single domain id to the entry at Index, using the same duplicate-mode enum as
        /// AddNewVirtualBeam.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(210)]
        int AddNewDomainToVirtualBeam(
                        [System.Runtime.InteropServices.InAttribute()] int Index, 
                        [System.Runtime.InteropServices.InAttribute()] int DomainId, 
                        [System.Runtime.InteropServices.InAttribute()] AxisVM.EVBDomainsDuplicateMode DuplicateMode);
        
        /// <summary>
        /// Replaces the domain list of the entry at Index. DomainIds is ref, so the caller's array
        /// variable may refer to a changed or different array afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(211)]
        int ModifyDomains(
                        [System.Runtime.InteropServices.InAttribute()] int Index, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref System.Array DomainIds, 
                        [System.Runtime.InteropServices.InAttribute()] AxisVM.EVBDomainsDuplicateMode DuplicateMode);
        
        /// <summary>
        /// Fills a caller-supplied RVirtualBeamParams. Because the parameter is ref, C# requires
        /// the variable to be definitely assigned before the call, even though the server writes
        /// the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(212)]
        int GetVirtualBeamParams(
                        [System.Runtime.InteropServices.InAttribute()] int Index, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref AxisVM.RVirtualBeamParams VirtualBeamParams);
        
        /// <summary>
        /// Strip counterpart of GetVirtualBeamParams, with the same ref-in, copy-back marshaling
        /// for RVirtualStripParams.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(213)]
        int GetVirtualStripParams(
                        [System.Runtime.InteropServices.InAttribute()] int Index, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref AxisVM.RVirtualStripParams VirtualStripParams);
        
        /// <summary>
        /// The params go in, and because they are also marked Out, the struct is copied back. The
        /// caller may therefore see server-adjusted values after a set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(214)]
        int SetVirtualBeamParams(
                        [System.Runtime.InteropServices.InAttribute()] int Index, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref AxisVM.RVirtualBeamParams VirtualBeamParams);
        
        /// <summary>
        /// Strip counterpart of SetVirtualBeamParams, with the same in-and-back marshaling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(215)]
        int SetVirtualStripParams(
                        [System.Runtime.InteropServices.InAttribute()] int Index, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref AxisVM.RVirtualStripParams VirtualStripParams);
        
        /// <summary>
        /// Returns points for the given entry and chain index as a SAFEARRAY of RPoint3d records.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(216)]
        int GetCenterCoordinates(
                        [System.Runtime.InteropServices.InAttribute()] int Index, 
                        [System.Runtime.InteropServices.InAttribute()] int ChainIndex, 
                        [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(AxisVM.RPoint3d))] out System.Array CenterCoordinates);
        
        /// <summary>
        /// Count getter that takes only the entry index, unlike Length and SectionCount, which also
        /// take a ChainIndex.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(217)]
        int get_ChainCount(
                        [System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// Count getter keyed by both entry index and chain index, matching the arguments of
        /// Length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(218)]
        int get_SectionCount(
                        [System.Runtime.InteropServices.InAttribute()] int Index, 
                        [System.Runtime.InteropServices.InAttribute()] int ChainIndex);
        
        /// <summary>
        /// Unlike AddNewVirtualBeam, no domain list or duplicate mode is passed. Only the params
        /// struct goes in, by ref, and it may be updated on return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(219)]
        int AddNewVirtualStrip(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref AxisVM.RVirtualStripParams VirtualStripParams);
        
        /// <summary>
        /// Maps a position to a uid. Together with get_IndexOfUID, it lets a caller keep a uid and
        /// look up its current position later.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(220)]
        int get_UID(
                        [System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// Inverse direction of get_UID: takes a uid and returns a position usable as Index by the
        /// other members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(221)]
        int get_IndexOfUID(
                        [System.Runtime.InteropServices.InAttribute()] int UID);
        
        /// <summary>
        /// Same call shape as GetCenterCoordinates, returning a different set of RPoint3d records
        /// for one chain.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(222)]
        int GetReductionPointCoordinates(
                        [System.Runtime.InteropServices.InAttribute()] int Index, 
                        [System.Runtime.InteropServices.InAttribute()] int ChainIndex, 
                        [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(AxisVM.RPoint3d))] out System.Array ReductionPointCoordinates);
        
        /// <summary>
        /// Same signature as GetDomains; the returned array is likewise untyped by MarshalAs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(223)]
        int GetExtendedDomainList(
                        [System.Runtime.InteropServices.InAttribute()] int Index, 
                        out System.Array DomainIds);
    }
    
    /// <summary>
    /// Dispatch-only event interface for virtual beams, with three notifications matched by DispId.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D90CCB3E-54C4-47E2-88BC-C3363973BEDB")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    public interface IAxisVMVirtualBeamsEvents {
        
        /// <summary>
        /// Parameterless notification, declared next to the Clear method on the main interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        void Cleared();
        
        /// <summary>
        /// Carries the position passed to or affected by a deletion as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        void Deleted(
                        [System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// Error event; its second parameter is named ErrorCode rather than ErrCode, which has no
        /// effect on dispatch by DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        void Error(
                        [System.Runtime.InteropServices.InAttribute()] int Index, 
                        [System.Runtime.InteropServices.InAttribute()] int ErrorCode);
    }
    
    /// <summary>
    /// Parameterless handler delegate matching the Cleared event.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IAxisVMVirtualBeamsEvents_ClearedEventHandler();
    
    /// <summary>
    /// Handler delegate matching the Deleted event's single int.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IAxisVMVirtualBeamsEvents_DeletedEventHandler([System.Runtime.InteropServices.InAttribute()] int Index);
    
    /// <summary>
    /// Handler delegate matching the virtual beams Error event.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IAxisVMVirtualBeamsEvents_ErrorEventHandler([System.Runtime.InteropServices.InAttribute()] int Index, [System.Runtime.InteropServices.InAttribute()] int ErrorCode);

    /// <summary>
    /// Dual interface whose four methods all return an int and use DispIds 204, 205, 208 and 209.
    /// That numbering leaves gaps, so new members cannot be given numbers by counting.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("619ADD2D-692B-4130-99F0-D285E2747BD1")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IAxisVMWindLoad {
        
        /// <summary>
        /// Params is a struct passed by value with In only, so any change the server makes to it is
        /// not seen by the caller. LoadPanels is input only and has no MarshalAs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(204)]
        int Add(
                        [System.Runtime.InteropServices.InAttribute()] AxisVM.RWindSubStructParams Params, 
                        [System.Runtime.InteropServices.InAttribute()] System.Array LoadPanels);
        
        /// <summary>
        /// Removes by position, in the same way as IAxisVMVirtualBeams.Delete.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(205)]
        int Delete(
                        [System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// Takes no arguments; its only result is the int retval.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        int CreateWindCases();
        
        /// <summary>
        /// Argument-free counterpart of CreateWindCases.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(209)]
        int DeleteWindCases();
    }
    
    /// <summary>
    /// Dispatch-only event interface for wind loads; it declares only an Error event.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("CB2CAD4C-4FB0-4D27-BD12-0D4C8F4FEE42")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    public interface IAxisVMWindLoadEvents {
        
        /// <summary>
        /// Error event with an index and an error code, declared like the other Error events.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        void Error(
                        [System.Runtime.InteropServices.InAttribute()] int Index, 
                        [System.Runtime.InteropServices.InAttribute()] int ErrorCode);
    }
    
    /// <summary>
    /// Unlike the Error delegates, this one mirrors IAxisVMWindLoad.Add, including its int return
    /// and by-value params struct.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate int IAxisVMWindLoad_AddEventHandler([System.Runtime.InteropServices.InAttribute()] AxisVM.RWindSubStructParams Params, [System.Runtime.InteropServices.InAttribute()] System.Array LoadPanels);
    
    /// <summary>
    /// Mirrors CreateWindCases: no parameters, int return.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate int IAxisVMWindLoad_CreateWindCasesEventHandler();
    
    /// <summary>
    /// Mirrors IAxisVMWindLoad.Delete's position argument and int return.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate int IAxisVMWindLoad_DeleteEventHandler([System.Runtime.InteropServices.InAttribute()] int Index);
    
    /// <summary>
    /// Mirrors DeleteWindCases: no parameters, int return.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate int IAxisVMWindLoad_DeleteWindCasesEventHandler();

    /// <summary>
    /// Dual interface with two methods, bound by vtable order and by DispIds 202 and 203.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5135B5DF-C1D4-439C-A6A1-BCC3D0972AEB")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IAxisVMWindSubStructure {
        
        /// <summary>
        /// LoadPanels goes in only, with no MarshalAs, and no array is passed back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        int SetPanels(
                        [System.Runtime.InteropServices.InAttribute()] System.Array LoadPanels);
        
        /// <summary>
        /// Output-only counterpart of SetPanels; the returned array's element type is not fixed by
        /// this declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        int GetPanels(
                        out System.Array LoadPanels);
    }
    
    /// <summary>
    /// Dispatch-only event interface for wind substructures, raised through IDispatch by DispId.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("079C12B2-5EA7-48F3-AB45-B7029ACF63AF")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    public interface IAxisVMWindSubStructureEvents {
        
        /// <summary>
        /// Error event with an index and code, like the other Error events in this namespace.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        void Error(
                        [System.Runtime.InteropServices.InAttribute()] int Index, 
                        [System.Runtime.InteropServices.InAttribute()] int ErrorCode);
    }
    
    /// <summary>
    /// Mirrors IAxisVMWindSubStructure.GetPanels, keeping the out array and the int return.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate int IAxisVMWindSubStructure_GetPanelsEventHandler(out System.Array LoadPanels);
    
    /// <summary>
    /// Mirrors IAxisVMWindSubStructure.SetPanels, taking the input array and returning an int.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate int IAxisVMWindSubStructure_SetPanelsEventHandler([System.Runtime.InteropServices.InAttribute()] System.Array LoadPanels);
}
