// Interop.AxisVM: lines and structural members, with the members that GrassHopperToAxisVM calls.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AxisVM
{
    /// <summary>
    /// One line of the model.
    /// </summary>
    public interface IAxisVMLine
    {
        int StartNode { get; }

        int EndNode { get; }

        int MidPointId { get; }

        ELineType LineType { get; }

        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }

        [SpecialName]
        int get_SectionCount([In] EAnalysisType AnalysisType);
    }

    /// <summary>
    /// Coclass interface of a line.
    /// </summary>
    public interface AxisVMLine : IAxisVMLine
    {
    }

    /// <summary>
    /// One structural member (a chain of lines).
    /// </summary>
    public interface IAxisVMMember
    {
        ELineType MemberType { get; }

        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }

        ELongBoolean MeshExists { get; }

        /// <summary>
        /// Gives the ids of the member's lines.
        /// </summary>
        int GetLines([In, Out] ref Array LineIds);

        /// <summary>
        /// Gives the ids of the member's lines in the order of its local x axis.
        /// </summary>
        int GetLinesLocX([In, Out] ref Array LineIds);

        [SpecialName]
        int get_SectionsCount([In] EAnalysisType AnalysisType);

        int DeleteMesh();
    }

    /// <summary>
    /// Coclass interface of a member.
    /// </summary>
    public interface AxisVMMember : IAxisVMMember
    {
    }

    /// <summary>
    /// The model's structural members.
    /// </summary>
    public interface IAxisVMMembers
    {
        int Count { get; }

        AxisVMMember this[int Index] { get; }

        /// <summary>
        /// Makes one member of the given lines and returns its index.
        /// </summary>
        int Add([In] Array LineIds);

        /// <summary>
        /// Returns the index of the member made of the given lines.
        /// </summary>
        int IndexOf([In] Array LineIds);

        int AssembleMembers([In] Array MemberIds);

        /// <summary>
        /// For each member, LineCounts gives its line count and LineIds the ids of its lines, one
        /// member after the other.
        /// </summary>
        int BulkGetLines([In] Array MemberIds, [In, Out] ref Array LineCounts, [In, Out] ref Array LineIds);

        int BulkSetMembers_V161([In] Array MemberIds, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RLineAttr_V161))] Array MemberAttrs);

        int SelectAll([In] ELongBoolean Select);

        int SelectArray([In] Array MemberIds, [In] ELongBoolean Select, [In] ELongBoolean Repaint);

        int DeleteMeshFromSelectedItems();

        int GenerateMeshWithParamsOnSelectedItems([In, Out] ref RMemberMeshParameters MeshParameters);

        [SpecialName]
        int get_UID([In] int Index);

        [SpecialName]
        int get_IndexOfUID([In] int UID);

        int BulkGetMembers_V161([In] Array MemberIds, [In, Out] ref Array MemberAttrs);

        int BulkGetUIDs([In] Array MemberIds, [In, Out] ref Array UIDs);
    }

    /// <summary>
    /// Coclass interface of the members.
    /// </summary>
    public interface AxisVMMembers : IAxisVMMembers
    {
    }
}
