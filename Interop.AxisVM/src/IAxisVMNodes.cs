// Interop.AxisVM: interfaces of the model's node collection (AxisVMNodesClass).
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AxisVM
{
    /// <summary>
    /// Default interface of AxisVMNodesClass, with the members that coclass declares. No GUID is
    /// given for it, so it is a plain interface; the DispIds are the coclass's.
    /// </summary>
    public interface IAxisVMNodes
    {
        [DispId(205)]
        int Add([In] double x, [In] double y, [In] double z);

        [DispId(206)]
        int AddWithDOF([In] double x, [In] double y, [In] double z, [In] int dof);

        [DispId(207)]
        int Delete([In] int Index);

        [DispId(208)]
        int IndexOf([In] double x, [In] double y, [In] double z, [In] double Eps, [In] int StartIndex);

        [DispId(209)]
        int DeleteSelected();

        [DispId(210)]
        int GetConnectedLines([In] int Index, [In, Out] ref Array LineIdxList);

        [DispId(211)]
        int GetConnectedSurfaces([In] int Index, out Array SurfaceIdxList);

        [DispId(212)]
        int SelectAll([In] ELongBoolean Select);

        [DispId(213)]
        int Clear();

        [DispId(214)]
        int GetNode([In] int Index, [In, Out] ref RNode Value);

        [DispId(215)]
        int SetNode([In] int Index, [In, Out] ref RNode Value);

        [DispId(217)]
        int GetSelectedItemIds(out Array ItemIds);

        [DispId(218)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [SpecialName]
        string get_Name([In] int Index);

        [DispId(219)]
        int GetNodeCoord([In] int Index, [In, Out] ref RPoint3d Value);

        [DispId(220)]
        int SetNodeCoord([In] int Index, [In, Out] ref RPoint3d Value);

        [DispId(221)]
        int GetSelectedNodes(out Array ItemIds, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RNode))] out Array Items);

        [DispId(222)]
        int RenameSelectedNodes([In] int NewBase, [In][MarshalAs(UnmanagedType.BStr)] string FormatStr);

        [DispId(223)]
        int Check([In] double Eps, [In] ELongBoolean Delete, [In] ELongBoolean Repaint);

        [DispId(224)]
        int DeleteNameOfAllNodes();

        [DispId(225)]
        [SpecialName]
        int get_UID([In] int Index);

        [DispId(226)]
        [SpecialName]
        int get_IndexOfUID([In] int UID);

        [DispId(229)]
        int RemoveSelectedIntermedNodes();

        [DispId(230)]
        int BulkAdd([In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RPoint3d))] Array Coords, [In, Out] ref Array ItemData);

        [DispId(231)]
        int BulkGetCoord([In] Array Indexes, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RPoint3d))] ref Array Coords);

        [DispId(232)]
        int BulkGetDOF([In] Array Indexes, [In, Out] ref Array DOFs);

        [DispId(233)]
        int BulkSetDOF([In] Array Indexes, [In] Array DOFs);

        [DispId(234)]
        int BulkSetNodeCoord([In] Array Indexes, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RPoint3d))] Array Coords);

        [DispId(235)]
        int GetNodeLines([In] int NodeId, out Array LineIds);

        [DispId(236)]
        int BulkSelect([In] Array Indexes, [In] ELongBoolean Value);

        [DispId(237)]
        int BulkDelete([In] Array Indexes);

        [DispId(238)]
        int BulkGetUIDs([In] Array Indexes, [In, Out] ref Array UIDs);

        [DispId(239)]
        int CheckWithReplacedLineUIDs([In] double Eps, [In] ELongBoolean Repaint, [In, Out] ref Array UIDsBefore, [In, Out] ref Array UIDsAfter);

        /// <summary>
        /// The members below are the ones GrassHopperToAxisVM calls beyond those AxisVMNodesClass
        /// declares; the coclass gets them in its partial part.
        /// </summary>
        int Count { get; }

        [SpecialName]
        ELongBoolean get_Selected([In] int Index);

        [SpecialName]
        void set_Selected([In] int Index, [In] ELongBoolean Value);
    }

    /// <summary>
    /// Coclass interface of AxisVMNodesClass.
    /// </summary>
    public interface AxisVMNodes : IAxisVMNodes, IAxisVMNodesEvents_Event
    {
    }

    /// <summary>
    /// Event side of AxisVMNodesClass. The coclass declares no events, so none are declared here.
    /// </summary>
    public interface IAxisVMNodesEvents_Event
    {
    }

    /// <summary>
    /// The members of IAxisVMNodes that GrassHopperToAxisVM calls beyond those declared with the
    /// coclass.
    /// </summary>
    public partial class AxisVMNodesClass
    {
        public virtual extern int Count { get; }

        public virtual extern ELongBoolean get_Selected([In] int Index);

        public virtual extern void set_Selected([In] int Index, [In] ELongBoolean Value);
    }
}
