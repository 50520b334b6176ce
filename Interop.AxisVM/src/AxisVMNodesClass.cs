/*
 * Wraps a COM node collection created through its Guid. Each extern member is dispatched by its
 * DispId and returns the COM side's result unchanged. Nodes are addressed by Index, and get_UID
 * and get_IndexOfUID convert between an index and a UID. Single-node calls pass scalars or one
 * struct. The Bulk methods take a SAFEARRAY of indexes and marshal matching arrays of coordinates,
 * DOF values or UIDs, with RPoint3d and RNode arrays declared as SAFEARRAYs of records.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AxisVM
{
    [ClassInterface((short)0)]
    [TypeLibType(2)]
    [ComSourceInterfaces("AxisVM.IAxisVMNodesEvents\0\0")]
    [ComImport]
    [Guid("AEC790CD-C7FF-430D-89CC-BF900D93B3DB")]
    public partial class AxisVMNodesClass : IAxisVMNodes, AxisVMNodes, IAxisVMNodesEvents_Event
    {
        /// <summary>
        /// The returned int comes from the COM side; whether it is an index or a status is not
        /// decided in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(205)]
        public virtual extern int Add([In] double x, [In] double y, [In] double z);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(206)]
        public virtual extern int AddWithDOF([In] double x, [In] double y, [In] double z, [In] int dof);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(207)]
        public virtual extern int Delete([In] int Index);

        /// <summary>
        /// Eps and StartIndex are forwarded as given; no tolerance or range check happens on the
        /// managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(208)]
        public virtual extern int IndexOf([In] double x, [In] double y, [In] double z, [In] double Eps, [In] int StartIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(209)]
        public virtual extern int DeleteSelected();

        /// <summary>
        /// LineIdxList is by ref, so the caller's current array, or null, is sent in and may be
        /// replaced on return. GetConnectedSurfaces uses out instead and ignores what the caller
        /// held.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(210)]
        public virtual extern int GetConnectedLines([In] int Index, [In, Out] ref Array LineIdxList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(211)]
        public virtual extern int GetConnectedSurfaces([In] int Index, out Array SurfaceIdxList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(212)]
        public virtual extern int SelectAll([In] ELongBoolean Select);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(213)]
        public virtual extern int Clear();

        /// <summary>
        /// RNode is passed both ways, so the COM side can write the node at Index into the caller's
        /// struct.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(214)]
        public virtual extern int GetNode([In] int Index, [In, Out] ref RNode Value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(215)]
        public virtual extern int SetNode([In] int Index, [In, Out] ref RNode Value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(217)]
        public virtual extern int GetSelectedItemIds(out Array ItemIds);

        /// <summary>
        /// The name comes back as a BSTR and is marshaled into a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(218)]
        [SpecialName]
        public virtual extern string get_Name([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(219)]
        public virtual extern int GetNodeCoord([In] int Index, [In, Out] ref RPoint3d Value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(220)]
        public virtual extern int SetNodeCoord([In] int Index, [In, Out] ref RPoint3d Value);

        /// <summary>
        /// Items is declared as a SAFEARRAY of RNode records, so each element arrives as a
        /// marshaled RNode struct; ItemIds declares no element type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(221)]
        public virtual extern int GetSelectedNodes(out Array ItemIds, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RNode))] out Array Items);

        /// <summary>
        /// FormatStr is sent as a BSTR together with the integer NewBase.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(222)]
        public virtual extern int RenameSelectedNodes([In] int NewBase, [In][MarshalAs(UnmanagedType.BStr)] string FormatStr);

        /// <summary>
        /// Delete and Repaint are carried as ELongBoolean rather than bool, alongside the Eps
        /// tolerance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(223)]
        public virtual extern int Check([In] double Eps, [In] ELongBoolean Delete, [In] ELongBoolean Repaint);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(224)]
        public virtual extern int DeleteNameOfAllNodes();

        /// <summary>
        /// get_UID and get_IndexOfUID carry SpecialName, so each is exposed as an indexed property
        /// over COM: one maps an index to a UID, the other a UID to an index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(225)]
        [SpecialName]
        public virtual extern int get_UID([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(226)]
        [SpecialName]
        public virtual extern int get_IndexOfUID([In] int UID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(229)]
        public virtual extern int RemoveSelectedIntermedNodes();

        /// <summary>
        /// Coords goes in as a SAFEARRAY of RPoint3d records; ItemData is by ref, so the caller's
        /// array is sent and the COM side may hand back a different one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(230)]
        public virtual extern int BulkAdd([In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RPoint3d))] Array Coords, [In, Out] ref Array ItemData);

        /// <summary>
        /// Indexes declares no element subtype, while Coords is a by-ref SAFEARRAY of RPoint3d
        /// records that the COM side may fill or replace.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(231)]
        public virtual extern int BulkGetCoord([In] Array Indexes, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RPoint3d))] ref Array Coords);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(232)]
        public virtual extern int BulkGetDOF([In] Array Indexes, [In, Out] ref Array DOFs);

        /// <summary>
        /// Both arrays are input only, so nothing is written back into Indexes or DOFs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(233)]
        public virtual extern int BulkSetDOF([In] Array Indexes, [In] Array DOFs);

        /// <summary>
        /// Indexes and Coords are both input only; Coords must hold RPoint3d records to match the
        /// declared SAFEARRAY subtype.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(234)]
        public virtual extern int BulkSetNodeCoord([In] Array Indexes, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RPoint3d))] Array Coords);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(235)]
        public virtual extern int GetNodeLines([In] int NodeId, out Array LineIds);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(236)]
        public virtual extern int BulkSelect([In] Array Indexes, [In] ELongBoolean Value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(237)]
        public virtual extern int BulkDelete([In] Array Indexes);

        /// <summary>
        /// UIDs is by ref, so the array the caller passes is sent in and may come back replaced.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(238)]
        public virtual extern int BulkGetUIDs([In] Array Indexes, [In, Out] ref Array UIDs);

        /// <summary>
        /// UIDsBefore and UIDsAfter are both by ref, so each caller array is sent in and either may
        /// be replaced by the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(239)]
        public virtual extern int CheckWithReplacedLineUIDs([In] double Eps, [In] ELongBoolean Repaint, [In, Out] ref Array UIDsBefore, [In, Out] ref Array UIDsAfter);
    }
}
