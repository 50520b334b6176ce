// Interop.AxisVM: interfaces of the model's line collection (AxisVMLinesClass).
using System;
using System.Runtime.InteropServices;

namespace AxisVM
{
    /// <summary>
    /// Default interface of AxisVMLinesClass, with the members that coclass declares. No GUID is
    /// given for it, so it is a plain interface; the DispIds are the coclass's.
    /// </summary>
    public interface IAxisVMLines
    {
        [DispId(203)]
        int Delete([In] int Index);

        [DispId(204)]
        int Clear();

        /// <summary>
        /// An ordinary method, not a property: C# callers write get_Selected(i) and set_Selected(i,
        /// v). It shares DispId 205 with set_Selected because through IDispatch one id names a
        /// property, and the get and put are told apart by the invoke flag.
        /// </summary>
        [DispId(205)]
        ELongBoolean get_Selected([In] int Index);

        [DispId(205)]
        void set_Selected([In] int Index, [In] ELongBoolean Value);

        [DispId(207)]
        int DeleteSelected();

        [DispId(208)]
        int SelectAll([In] ELongBoolean Select);

        /// <summary>
        /// Add takes node ids, while AddWithXYZ and AddWithXYZDOF take RPoint3d values by ref;
        /// GeomData is ref and In, Out, so the record is marshalled both ways.
        /// </summary>
        [DispId(209)]
        int Add([In] int StartNode, [In] int EndNode, [In] ELineGeomType GeomType, [In, Out] ref RLineGeomData GeomData);

        [DispId(210)]
        int AddWithXYZ([In, Out] ref RPoint3d StartNode, [In, Out] ref RPoint3d EndNode, [In] ELineGeomType GeomType, [In, Out] ref RLineGeomData GeomData);

        [DispId(211)]
        int AddWithXYZDOF([In, Out] ref RPoint3d StartNode, [In, Out] ref RPoint3d EndNode, [In] int StartDof, [In] int EndDof, [In] ELineGeomType GeomType, [In, Out] ref RLineGeomData GeomData);

        [DispId(212)]
        int DefineSelectedLinesAsRigidBody();

        [DispId(213)]
        int IndexOf([In] int StartNode, [In] int EndNode);

        [DispId(215)]
        int IndexOf2([In] int StartNode, [In] int EndNode, [In] int FirstLine);

        [DispId(216)]
        int get_MidPointId([In] int Index);

        [DispId(218)]
        int get_SectionCount([In] int Index, [In] EAnalysisType AnalysisType);

        [DispId(219)]
        int get_MidPointDOF([In] int Index);

        /// <summary>
        /// Same DispId 219 as get_MidPointDOF for the same reason: the two form one indexed
        /// property when called through IDispatch.
        /// </summary>
        [DispId(219)]
        void set_MidPointDOF([In] int Index, [In] int Value);

        [DispId(220)]
        int GetMidPoint([In] int Index, [In, Out] ref RPoint3d Value);

        /// <summary>
        /// Takes the id list by value, unlike CrossLines_vb at DispId 237, so the callee cannot
        /// hand back a different array.
        /// </summary>
        [DispId(221)]
        int CrossLines([In] Array LineIds);

        [DispId(222)]
        int ChangeLocalDirection([In] int Index);

        [DispId(224)]
        int get_LineByMidPoint([In] int MidPointIndex);

        /// <summary>
        /// GetSelectedItemIds and the Get...Ids calls below return their arrays through out, so the
        /// caller needs no array beforehand.
        /// </summary>
        [DispId(225)]
        int GetSelectedItemIds(out Array ItemIds);

        [DispId(226)]
        int SelectAllColumns([In] ELongBoolean Select);

        [DispId(227)]
        int SelectAllBeams([In] ELongBoolean Select);

        [DispId(228)]
        int SelectAllOthers([In] ELongBoolean Select);

        [DispId(229)]
        int SelectAllColumnsAtStorey([In] ELongBoolean Select, [In] int StoreyId);

        [DispId(230)]
        int SelectAllBeamsAtStorey([In] ELongBoolean Select, [In] int StoreyId);

        [DispId(231)]
        int SelectAllOthersAtStorey([In] ELongBoolean Select, [In] int StoreyId);

        [DispId(232)]
        int GetSelectedColumnIds(out Array LineIds);

        [DispId(233)]
        int GetSelectedBeamIds(out Array LineIds);

        [DispId(234)]
        int GetSelectedOtherIds(out Array LineIds);

        [DispId(235)]
        int RenameSelectedTrusses([In] int NewBase, [In] [MarshalAs(UnmanagedType.BStr)] string FormatStr);

        [DispId(236)]
        int DeleteNameOfAllTrusses();

        [DispId(237)]
        int CrossLines_vb([In, Out] ref Array LineIds);

        /// <summary>
        /// get_UID takes a line index and get_IndexOfUID takes a UID; both are plain ints, so
        /// mixing the two kinds of number compiles without a warning.
        /// </summary>
        [DispId(238)]
        int get_UID([In] int Index);

        [DispId(239)]
        int get_IndexOfUID([In] int UID);

        [DispId(240)]
        double get_StiffnessReduction_A([In] int Index);

        /// <summary>
        /// DispId 240 again pairs the setter with its getter; 241 and 256 below follow the same
        /// rule.
        /// </summary>
        [DispId(240)]
        void set_StiffnessReduction_A([In] int Index, [In] double Value);

        [DispId(241)]
        double get_StiffnessReduction_I([In] int Index);

        [DispId(241)]
        void set_StiffnessReduction_I([In] int Index, [In] double Value);

        [DispId(244)]
        ELongBoolean get_LocalX_is_ij([In] int Index);

        [DispId(245)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Name([In] int Index);

        [DispId(246)]
        int IndexOfFiniteElementNumber([In] ELineType LineType, [In] int FiniteElementNumber);

        [DispId(247)]
        int GetFiniteElementCount([In] ELineType LineType);

        [DispId(248)]
        int GetContinuousLineIDs([In, Out] ref Array LineIds, [In] double MaxAngleDifferenceX, [In] double MaxAngleDifferenceZ, out Array ContinousLineIDs);

        /// <summary>
        /// The SAFEARRAY is marked as records of RLineData, so each element of the returned Array
        /// is a boxed RLineData that needs a cast; LineIds goes one way only.
        /// </summary>
        [DispId(249)]
        int BulkGetLineData([In] Array LineIds, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RLineData))] out Array LineData);

        [DispId(250)]
        int BulkSetLineData([In] Array LineIds, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RLineData))] Array LineData);

        /// <summary>
        /// LineData must hold RLineData elements, as the marshal attribute declares the record
        /// type; the ids come back through the ref LineIds array.
        /// </summary>
        [DispId(251)]
        int BulkAdd([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RLineData))] Array LineData, [In, Out] ref Array LineIds);

        /// <summary>
        /// Returns RLineAttr records, while BulkGetAttr_V161 at DispId 257 uses RLineAttr_V161; the
        /// two record types are not interchangeable, so the array and the method must match.
        /// </summary>
        [DispId(252)]
        int BulkGetAttr([In] Array LineIds, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RLineAttr))] out Array LineAttr);

        [DispId(253)]
        int BulkSetAttr([In] Array LineIds, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RLineAttr))] Array LineAttr);

        [DispId(254)]
        int BulkGetMemberIds([In] Array LineIds, out Array MemberIds);

        [DispId(255)]
        int GetSurfaces([In] int LineId, out Array SurfaceIDs);

        /// <summary>
        /// Keyed by LineId and an ELineStiffnessReduction component, where the _A and _I forms
        /// above take Index; DispId 256 is shared with the setter.
        /// </summary>
        [DispId(256)]
        double get_StiffnessReduction([In] int LineId, [In] ELineStiffnessReduction Component);

        [DispId(256)]
        void set_StiffnessReduction([In] int LineId, [In] ELineStiffnessReduction Component, [In] double Value);

        /// <summary>
        /// Unlike BulkGetAttr, LineAttr is ref and In, Out, so the caller passes a variable holding
        /// an array that is marshalled both ways.
        /// </summary>
        [DispId(257)]
        int BulkGetAttr_V161([In] Array LineIds, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RLineAttr_V161))] ref Array LineAttr);

        [DispId(258)]
        int BulkSetAttr_V161([In] Array LineIds, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RLineAttr_V161))] Array LineAttr);

        [DispId(259)]
        int PointOnLine([In] Array LineIds, [In, Out] ref RPoint3d Coord, [In] double Eps);

        [DispId(260)]
        int BulkGetUIDs([In] Array LineIds, [In, Out] ref Array UIDs);

        /// <summary>
        /// The members below are the ones GrassHopperToAxisVM calls beyond those AxisVMLinesClass
        /// declares; the coclass gets them in its partial part.
        /// </summary>
        int Count { get; }

        int MidPointCount { get; }

        /// <summary>
        /// A C# indexer; it compiles to a get_Item accessor and has no DispId given here.
        /// </summary>
        AxisVMLine this[int Index] { get; }
    }

    /// <summary>
    /// Coclass interface of AxisVMLinesClass.
    /// </summary>
    public interface AxisVMLines : IAxisVMLines, IAxisVMLinesEvents_Event
    {
    }

    /// <summary>
    /// Event side of AxisVMLinesClass. The coclass declares no events, so none are declared here.
    /// </summary>
    public interface IAxisVMLinesEvents_Event
    {
    }

    /// <summary>
    /// Event source that AxisVMLinesClass names in ComSourceInterfaces. No members are given for
    /// it.
    /// </summary>
    public interface IAxisVMLinesEvents
    {
    }

    /// <summary>
    /// The members of IAxisVMLines that GrassHopperToAxisVM calls beyond those declared with the
    /// coclass.
    /// </summary>
    public partial class AxisVMLinesClass
    {
        /// <summary>
        /// Marked extern with no body, so no C# code runs for it and its implementation must be
        /// bound outside C# at run time.
        /// </summary>
        public virtual extern int Count { get; }

        public virtual extern int MidPointCount { get; }

        /// <summary>
        /// Same shape as the indexer of IAxisVMLines, so it is a public indexer of the class as
        /// well.
        /// </summary>
        public virtual extern AxisVMLine this[int Index] { get; }
    }
}
