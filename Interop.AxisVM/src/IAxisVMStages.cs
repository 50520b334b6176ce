/*
 * Declares the managed view of a COM dual interface for construction stages. Through it a caller
 * can query whether items are active, read stage attributes and activity in bulk, override and
 * reset per-stage attributes, assign load cases, and edit the list of stages. No state is kept on
 * the managed side: every call goes to the COM server, and most calls take a stage index as their
 * key. No method is marked PreserveSig, so a failing HRESULT surfaces as a COMException, and the
 * int returned is the method's own return value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AxisVM
{

/// <summary>
/// The Guid must match the server's interface IID, or casting the COM object to this interface
/// fails. There is no InterfaceType attribute, so the interface is bound as dual, and member
/// declaration order must follow the server's vtable layout. Reordering, inserting or removing
/// members would send calls to the wrong slot.
/// </summary>
[ComImport()]
[Guid("6951B71F-5DF4-445C-874A-E730532D7A47")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
public interface IAxisVMStages
{
    /// <summary>
    /// DispId is the member id used for late-bound calls. The out ELongBoolean reports whether item
    /// LineIndex is active in stage StageIndex, and each Is...Active method below repeats this
    /// pattern for its own item kind.
    /// </summary>
    [DispId(202)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int IsLineActive([In] int LineIndex, [In] int StageIndex, out ELongBoolean Active);

    [DispId(203)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int IsMemberActive([In] int MemberIndex, [In] int StageIndex, out ELongBoolean Active);

    [DispId(204)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int IsSurfaceActive([In] int SurfaceIndex, [In] int StageIndex, out ELongBoolean Active);

    [DispId(205)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int IsDomainActive([In] int DomainIndex, [In] int StageIndex, out ELongBoolean Active);

    [DispId(206)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int IsNodeSupportActive([In] int SupportIndex, [In] int StageIndex, out ELongBoolean Active);

    [DispId(207)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int IsMemberSupportActive([In] int SupportIndex, [In] int StageIndex, out ELongBoolean Active);

    [DispId(209)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int IsLinkActive([In] int LinkIndex, [In] int StageIndex, out ELongBoolean Active);

    [DispId(210)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int IsEdgeConnectionActive([In] int EdgeConnectionIndex, [In] int StageIndex, out ELongBoolean Active);

    /// <summary>
    /// LineIds is marshaled in and back out. LineAttrs returns as a SAFEARRAY of VT_RECORD whose
    /// elements are RLineAttr_V161, so callers cast each element to that struct.
    /// </summary>
    [DispId(211)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkGetLineAttr([In] int StageIndex, [In, Out] Array LineIds, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RLineAttr_V161))] out Array LineAttrs);

    /// <summary>
    /// Member attributes come back in the same RLineAttr_V161 record type that BulkGetLineAttr uses
    /// for lines.
    /// </summary>
    [DispId(212)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkGetMemberAttr([In] int StageIndex, [In, Out] Array MemberIds, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RLineAttr_V161))] out Array MemberAttrs);

    /// <summary>
    /// Domains and surfaces share the RSurfaceAttr record type, so one handling path can read both
    /// outputs.
    /// </summary>
    [DispId(213)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkGetDomainAttr([In] int StageIndex, [In, Out] Array DomainIds, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RSurfaceAttr))] out Array DomainAttrs);

    [DispId(214)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkGetSurfaceAttr([In] int StageIndex, [In, Out] Array SurfaceIDs, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RSurfaceAttr))] out Array SurfaceAttrs);

    /// <summary>
    /// Each support kind has its own record type: RBulkNodalSupportSpringParams here,
    /// RBulkMemberWSSupport and RBulkDomainSupport in the next two methods.
    /// </summary>
    [DispId(215)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkGetNodesSupportAttr([In] int StageIndex, [In, Out] Array SupportIDs, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RBulkNodalSupportSpringParams))] out Array NodalSupportAttrs);

    [DispId(216)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkGetMemberSupportAttr([In] int StageIndex, [In, Out] Array SupportIDs, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RBulkMemberWSSupport))] out Array MemberSupportAttrs);

    [DispId(217)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkGetDomainSupportAttr([In] int StageIndex, [In, Out] Array SupportIDs, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RBulkDomainSupport))] out Array DomainSupportAttrs);

    [DispId(218)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int IsNodeActive([In] int NodeIndex, [In] int StageIndex, out ELongBoolean Active);

    /// <summary>
    /// Takes no id array, so IsActive covers the whole stage. It has no MarshalAs, so its element
    /// type is not fixed here, and callers should check it before casting.
    /// </summary>
    [DispId(219)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkNodeActive([In] int StageIndex, out Array IsActive);

    [DispId(220)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkLineActive([In] int StageIndex, out Array IsActive);

    [DispId(221)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkMemberActive([In] int StageIndex, out Array IsActive);

    [DispId(222)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkSurfaceActive([In] int StageIndex, out Array IsActive);

    [DispId(223)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkDomainActive([In] int StageIndex, out Array IsActive);

    [DispId(224)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkNodeSupportActive([In] int StageIndex, out Array IsActive);

    [DispId(225)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkMemberSupportActive([In] int StageIndex, out Array IsActive);

    [DispId(226)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkLinkActive([In] int StageIndex, out Array IsActive);

    [DispId(227)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkEdgeConnectionActive([In] int StageIndex, out Array IsActive);

    /// <summary>
    /// Writes two outputs for one line in one stage: StageChange as an EItemStageChange value and
    /// AttribChange as a separate ELongBoolean flag. Both must be read to know what changed.
    /// </summary>
    [DispId(228)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int LineStateChange([In] int LineIndex, [In] int StageIndex, out EItemStageChange StageChange, out ELongBoolean AttribChange);

    [DispId(229)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int MemberStateChange([In] int MemberIndex, [In] int StageIndex, out EItemStageChange StageChange, out ELongBoolean AttribChange);

    [DispId(230)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int DomainStateChange([In] int DomainIndex, [In] int StageIndex, out EItemStageChange StageChange, out ELongBoolean AttribChange);

    [DispId(231)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int SurfaceStateChange([In] int SurfaceIndex, [In] int StageIndex, out EItemStageChange StageChange, out ELongBoolean AttribChange);

    [DispId(232)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int NodeSupportStateChange([In] int SupportIndex, [In] int StageIndex, out EItemStageChange StageChange, out ELongBoolean AttribChange);

    [DispId(233)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int MemberSupportStateChange([In] int SupportIndex, [In] int StageIndex, out EItemStageChange StageChange, out ELongBoolean AttribChange);

    /// <summary>
    /// LoadCases returns as an out array filled by the server; ActiveLoadCombinations follows the
    /// same shape for combinations.
    /// </summary>
    [DispId(234)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int ActiveLoadCases([In] int StageIndex, out Array LoadCases);

    [DispId(235)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int ActiveLoadCombinations([In] int StageIndex, out Array LoadCombinations);

    /// <summary>
    /// Takes no stage index. The calculated stages and the final stage come back separately, so a
    /// caller must check both outputs.
    /// </summary>
    [DispId(236)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int LinearStaticCalculatedStages(out Array CalculatedStages, out ELongBoolean FinalStageCalculated);

    /// <summary>
    /// Name and Description are marshaled as BSTRs, and Color passes as a raw uint with no packing
    /// or conversion on this side.
    /// </summary>
    [DispId(237)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int Add([In][MarshalAs(UnmanagedType.BStr)] string Name, [In][MarshalAs(UnmanagedType.BStr)] string Description, [In] uint Color);

    /// <summary>
    /// StageIndex gives the position before which the new stage goes; the other arguments marshal
    /// as in Add.
    /// </summary>
    [DispId(238)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int InsertBefore([In] int StageIndex, [In][MarshalAs(UnmanagedType.BStr)] string Name, [In][MarshalAs(UnmanagedType.BStr)] string Description, [In] uint Color);

    [DispId(239)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int Delete([In] int StageIndex);

    /// <summary>
    /// No item ids are passed, so which items are affected depends on selection state held by the
    /// server. RemoveSelectedFromStage works the same way.
    /// </summary>
    [DispId(240)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int AddSelectedToStage([In] int StageIndex);

    [DispId(241)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int RemoveSelectedFromStage([In] int StageIndex);

    /// <summary>
    /// LoadCases is by value with [In][Out], so any data the server returns comes only through the
    /// contents of the array the caller passes.
    /// </summary>
    [DispId(242)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int AddPermLoadCases([In] int StageIndex, [In][Out] Array LoadCases);

    [DispId(243)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int RemoveLoadCases([In] int StageIndex, [In][Out] Array LoadCases);

    [DispId(245)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int MergeStageWithNext([In] int StageIndex);

    /// <summary>
    /// MemberAttrs is passed by ref as a SAFEARRAY of RLineStageAttr. That record type differs from
    /// RLineAttr_V161, which BulkGetMemberAttr returns, so read results cannot be sent back
    /// unchanged.
    /// </summary>
    [DispId(247)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkMemberAttrOverride([In] int StageIndex, [In][Out] Array MemberIds, [In][Out][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RLineStageAttr))] ref Array MemberAttrs);

    /// <summary>
    /// Uses RSurfaceStageAttr, not the RSurfaceAttr type returned by BulkGetDomainAttr. The ref
    /// array may be replaced by the server.
    /// </summary>
    [DispId(248)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkDomainAttrOverride([In] int StageIndex, [In][Out] Array DomainIds, [In][Out][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RSurfaceStageAttr))] ref Array DomainAttrs);

    /// <summary>
    /// The support override methods pair their ids with stage-specific record types,
    /// RNodalSupportStageAttr here and RMemberSupportStageAttr next.
    /// </summary>
    [DispId(250)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkNodesSupportAttrOverride([In] int StageIndex, [In][Out] Array SupportIDs, [In][Out][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RNodalSupportStageAttr))] ref Array NodalSupportAttrs);

    [DispId(251)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkMemberSupportAttrOverride([In] int StageIndex, [In][Out] Array SupportIDs, [In][Out][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RMemberSupportStageAttr))] ref Array MemberSupportAttrs);

    [DispId(252)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetName([In] int StageIndex, [MarshalAs(UnmanagedType.BStr)] out string Name);

    /// <summary>
    /// Because the string is ref with [In][Out], the caller's variable may be replaced by whatever
    /// BSTR the server writes back. SetDescription behaves the same way.
    /// </summary>
    [DispId(253)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int SetName([In] int StageIndex, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string Name);

    [DispId(254)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetDescription([In] int StageIndex, [MarshalAs(UnmanagedType.BStr)] out string Description);

    [DispId(255)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int SetDescription([In] int StageIndex, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string Description);

    [DispId(256)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int AddTempLoadCases([In] int StageIndex, [In][Out] Array LoadCases);

    /// <summary>
    /// The array is not by ref, so results can only come back through the contents of the array the
    /// caller supplies. GetTempLoadCases has the same shape.
    /// </summary>
    [DispId(257)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetPermLoadCases([In] int StageIndex, [In][Out] Array LoadCases);

    [DispId(258)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetTempLoadCases([In] int StageIndex, [In][Out] Array LoadCases);

    /// <summary>
    /// Takes only a stage index and ids, with no record array, unlike the matching Override method.
    /// The other Reset methods follow this shape.
    /// </summary>
    [DispId(260)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkMemberAttrReset([In] int StageIndex, [In][Out] Array MemberIds);

    [DispId(261)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkDomainAttrReset([In] int StageIndex, [In][Out] Array DomainIds);

    [DispId(263)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkNodesSupportAttrReset([In] int StageIndex, [In][Out] Array SupportIDs);

    [DispId(264)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BulkMemberSupportAttrReset([In] int StageIndex, [In][Out] Array SupportIDs);

    /// <summary>
    /// Takes two stage indices and no name or other data.
    /// </summary>
    [DispId(266)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int Exchange([In] int StageIndex1, [In] int StageIndex2);
}

}
