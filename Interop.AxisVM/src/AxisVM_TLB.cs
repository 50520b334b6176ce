/*
 * Declares two COM-imported coclass wrappers, one for a lines collection and one for a
 * link-elements collection, whose methods have no managed bodies. Each extern member is bound by
 * the runtime to the COM object, and its DispId gives the dispatch identifier for that member.
 * Scalars travel as In arguments, structures passed by ref are marshaled both ways so the server
 * can write into them, and arrays cross the boundary as SAFEARRAYs. Each class also names its
 * event interface through ComSourceInterfaces, so managed handlers can subscribe to the object's
 * events.
 */
using System;
using System.Runtime.InteropServices;

namespace AxisVM
{
    [Guid("16DBCF63-2CDD-4CEA-A399-D73ED0972E72")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(AxisVM.IAxisVMLinesEvents))]
    [TypeLibType(((short)(2)))]
    [ComImport()]
    public partial class AxisVMLinesClass : IAxisVMLines, AxisVMLines, IAxisVMLinesEvents_Event
    {
        /// <summary>
        /// There is no body here: the call is forwarded to the COM object, and the int returned is
        /// whatever the server reports.
        /// </summary>
        [DispId(203)]
        public extern virtual int Delete([In()] int Index);

        [DispId(204)]
        public extern virtual int Clear();

        /// <summary>
        /// get_Selected and set_Selected share DispId 205, so they are the getter and setter of one
        /// indexed COM property rather than two separate members.
        /// </summary>
        [DispId(205)]
        public extern virtual AxisVM.ELongBoolean get_Selected([In()] int Index);

        /// <summary>
        /// This is the setter half of the DispId 205 property, taking the index and the new
        /// ELongBoolean value.
        /// </summary>
        [DispId(205)]
        public extern virtual void set_Selected([In()] int Index, [In()] AxisVM.ELongBoolean Value);

        [DispId(207)]
        public extern virtual int DeleteSelected();

        [DispId(208)]
        public extern virtual int SelectAll([In()] AxisVM.ELongBoolean Select);

        /// <summary>
        /// GeomData is an In/Out ref record, so it is copied to the server and any changes the
        /// server makes are copied back into the caller's variable.
        /// </summary>
        [DispId(209)]
        public extern virtual int Add(
                        [In()] int StartNode,
                        [In()] int EndNode,
                        [In()] AxisVM.ELineGeomType GeomType,
                        [In, Out()] ref AxisVM.RLineGeomData GeomData);

        /// <summary>
        /// Unlike Add, which takes int node arguments, the endpoints here are point records passed
        /// by ref, so the server may also write back into both coordinates.
        /// </summary>
        [DispId(210)]
        public extern virtual int AddWithXYZ(
                        [In, Out()] ref AxisVM.RPoint3d StartNode,
                        [In, Out()] ref AxisVM.RPoint3d EndNode,
                        [In()] AxisVM.ELineGeomType GeomType,
                        [In, Out()] ref AxisVM.RLineGeomData GeomData);

        /// <summary>
        /// This has the same shape as AddWithXYZ, with two extra int arguments passed In between
        /// the points and the geometry type.
        /// </summary>
        [DispId(211)]
        public extern virtual int AddWithXYZDOF(
                        [In, Out()] ref AxisVM.RPoint3d StartNode,
                        [In, Out()] ref AxisVM.RPoint3d EndNode,
                        [In()] int StartDof,
                        [In()] int EndDof,
                        [In()] AxisVM.ELineGeomType GeomType,
                        [In, Out()] ref AxisVM.RLineGeomData GeomData);

        [DispId(212)]
        public extern virtual int DefineSelectedLinesAsRigidBody();

        /// <summary>
        /// IndexOf2 at DispId 215 is a separate member that takes an extra FirstLine int; all
        /// arguments go In by value.
        /// </summary>
        [DispId(213)]
        public extern virtual int IndexOf(
                        [In()] int StartNode,
                        [In()] int EndNode);

        [DispId(215)]
        public extern virtual int IndexOf2(
                        [In()] int StartNode,
                        [In()] int EndNode,
                        [In()] int FirstLine);

        [DispId(216)]
        public extern virtual int get_MidPointId([In()] int Index);

        /// <summary>
        /// The result is keyed by two values: the line index and an EAnalysisType enum.
        /// </summary>
        [DispId(218)]
        public extern virtual int get_SectionCount(
                        [In()] int Index,
                        [In()] AxisVM.EAnalysisType AnalysisType);

        [DispId(219)]
        public extern virtual int get_MidPointDOF([In()] int Index);

        /// <summary>
        /// This pairs with get_MidPointDOF under DispId 219 to form one indexed read/write
        /// property.
        /// </summary>
        [DispId(219)]
        public extern virtual void set_MidPointDOF(
                        [In()] int Index,
                        [In()] int Value);

        /// <summary>
        /// Value is an In/Out point record, so coordinates come back through the ref argument while
        /// the int comes back as the return value.
        /// </summary>
        [DispId(220)]
        public extern virtual int GetMidPoint(
                        [In()] int Index,
                        [In, Out()] ref AxisVM.RPoint3d Value);

        /// <summary>
        /// CrossLines passes the array In only, whereas CrossLines_vb at DispId 237 passes it by
        /// ref, so the server can modify or replace the caller's array.
        /// </summary>
        [DispId(221)]
        public extern virtual int CrossLines([In()] System.Array LineIds);

        [DispId(222)]
        public extern virtual int ChangeLocalDirection([In()] int Index);

        [DispId(224)]
        public extern virtual int get_LineByMidPoint([In()] int MidPointIndex);

        /// <summary>
        /// ItemIds is out, so the caller's variable is assigned from the SAFEARRAY the server
        /// returns, and any earlier value is not read.
        /// </summary>
        [DispId(225)]
        public extern virtual int GetSelectedItemIds(out System.Array ItemIds);

        /// <summary>
        /// These selection calls take an ELongBoolean flag rather than a managed bool, so callers
        /// pass the enum value.
        /// </summary>
        [DispId(226)]
        public extern virtual int SelectAllColumns([In()] AxisVM.ELongBoolean Select);

        [DispId(227)]
        public extern virtual int SelectAllBeams([In()] AxisVM.ELongBoolean Select);

        [DispId(228)]
        public extern virtual int SelectAllOthers([In()] AxisVM.ELongBoolean Select);

        /// <summary>
        /// The storey variants add a StoreyId int after the same flag.
        /// </summary>
        [DispId(229)]
        public extern virtual int SelectAllColumnsAtStorey(
                        [In()] AxisVM.ELongBoolean Select,
                        [In()] int StoreyId);

        [DispId(230)]
        public extern virtual int SelectAllBeamsAtStorey(
                        [In()] AxisVM.ELongBoolean Select,
                        [In()] int StoreyId);

        [DispId(231)]
        public extern virtual int SelectAllOthersAtStorey(
                        [In()] AxisVM.ELongBoolean Select,
                        [In()] int StoreyId);

        /// <summary>
        /// Like GetSelectedItemIds, each of these three assigns an out array produced on the server
        /// side.
        /// </summary>
        [DispId(232)]
        public extern virtual int GetSelectedColumnIds(out System.Array LineIds);

        [DispId(233)]
        public extern virtual int GetSelectedBeamIds(out System.Array LineIds);

        [DispId(234)]
        public extern virtual int GetSelectedOtherIds(out System.Array LineIds);

        /// <summary>
        /// FormatStr is converted to a COM BSTR for the call.
        /// </summary>
        [DispId(235)]
        public extern virtual int RenameSelectedTrusses(
                        [In()] int NewBase,
                        [In()] [MarshalAs(UnmanagedType.BStr)] string FormatStr);

        [DispId(236)]
        public extern virtual int DeleteNameOfAllTrusses();

        [DispId(237)]
        public extern virtual int CrossLines_vb([In, Out()] ref System.Array LineIds);

        /// <summary>
        /// get_UID and get_IndexOfUID are separate read-only members under DispIds 238 and 239: one
        /// maps an index to an int, the other maps a UID int to an int.
        /// </summary>
        [DispId(238)]
        public extern virtual int get_UID([In()] int Index);

        [DispId(239)]
        public extern virtual int get_IndexOfUID([In()] int UID);

        /// <summary>
        /// The get/set pair under DispId 240 forms an indexed double property, and the _I pair
        /// under DispId 241 follows the same pattern.
        /// </summary>
        [DispId(240)]
        public extern virtual double get_StiffnessReduction_A([In()] int Index);

        [DispId(240)]
        public extern virtual void set_StiffnessReduction_A(
                        [In()] int Index,
                        [In()] double Value);

        [DispId(241)]
        public extern virtual double get_StiffnessReduction_I(
                        [In()] int Index);

        [DispId(241)]
        public extern virtual void set_StiffnessReduction_I(
                        [In()] int Index,
                        [In()] double Value);

        [DispId(244)]
        public extern virtual AxisVM.ELongBoolean get_LocalX_is_ij([In()] int Index);

        /// <summary>
        /// The BSTR the server returns is marshaled into a managed string.
        /// </summary>
        [DispId(245)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_Name([In()] int Index);

        /// <summary>
        /// The lookup is keyed by an ELineType plus an int.
        /// </summary>
        [DispId(246)]
        public extern virtual int IndexOfFiniteElementNumber(
                        [In()] AxisVM.ELineType LineType,
                        [In()] int FiniteElementNumber);

        [DispId(247)]
        public extern virtual int GetFiniteElementCount(
                        [In()] AxisVM.ELineType LineType);

        /// <summary>
        /// LineIds goes by ref in both directions, ContinousLineIDs is a pure out array, and the
        /// two doubles go In.
        /// </summary>
        [DispId(248)]
        public extern virtual int GetContinuousLineIDs(
                        [In, Out()] ref System.Array LineIds,
                        [In()] double MaxAngleDifferenceX,
                        [In()] double MaxAngleDifferenceZ,
                        out System.Array ContinousLineIDs);

        /// <summary>
        /// The out array is declared as a SAFEARRAY of VT_RECORD elements of type RLineData, so
        /// each element is marshaled as that structure.
        /// </summary>
        [DispId(249)]
        public extern virtual int BulkGetLineData(
                        [In()] System.Array LineIds,
                        [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(AxisVM.RLineData))] out System.Array LineData);

        /// <summary>
        /// The same SAFEARRAY-of-records declaration applies in the In direction, so the elements
        /// of the passed Array are marshaled as RLineData records.
        /// </summary>
        [DispId(250)]
        public extern virtual int BulkSetLineData(
                        [In()] System.Array LineIds,
                        [In(), MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(AxisVM.RLineData))] System.Array LineData);

        /// <summary>
        /// LineData goes in as RLineData records, while LineIds is by ref so the server can place
        /// an array in the caller's variable.
        /// </summary>
        [DispId(251)]
        public extern virtual int BulkAdd(
                        [In(), MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(AxisVM.RLineData))] System.Array LineData,
                        [In, Out] ref System.Array LineIds);

        /// <summary>
        /// This follows the BulkGetLineData pattern, with RLineAttr as the record type of the out
        /// array.
        /// </summary>
        [DispId(252)]
        public extern virtual int BulkGetAttr(
                        [In()] System.Array LineIds,
                        [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(AxisVM.RLineAttr))] out System.Array LineAttr);

        [DispId(253)]
        public extern virtual int BulkSetAttr(
                        [In()] System.Array LineIds,
                        [In(), MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(AxisVM.RLineAttr))] System.Array LineAttr);

        /// <summary>
        /// MemberIds is a plain out array with no record subtype declared.
        /// </summary>
        [DispId(254)]
        public extern virtual int BulkGetMemberIds(
                        [In()] System.Array LineIds,
                        out System.Array MemberIds);

        [DispId(255)]
        public extern virtual int GetSurfaces(
                        [In()] int LineId,
                        out System.Array SurfaceIDs);

        /// <summary>
        /// The get/set pair under DispId 256 is keyed by a line id and an ELineStiffnessReduction
        /// component.
        /// </summary>
        [DispId(256)]
        public extern virtual double get_StiffnessReduction(
                        [In()] int LineId,
                        [In()] AxisVM.ELineStiffnessReduction Component);

        [DispId(256)]
        public extern virtual void set_StiffnessReduction(
                        [In()] int LineId,
                        [In()] AxisVM.ELineStiffnessReduction Component,
                        [In()] double Value);

        /// <summary>
        /// Unlike BulkGetAttr, whose record array is out only, this member passes its
        /// RLineAttr_V161 array by ref in both directions.
        /// </summary>
        [DispId(257)]
        public extern virtual int BulkGetAttr_V161(
                        [In()] System.Array LineIds,
                        [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(AxisVM.RLineAttr_V161))] ref System.Array LineAttr);

        /// <summary>
        /// This is the In-only counterpart, sending RLineAttr_V161 records to the server.
        /// </summary>
        [DispId(258)]
        public extern virtual int BulkSetAttr_V161(
                        [In()] System.Array LineIds,
                        [In(), MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(AxisVM.RLineAttr_V161))] System.Array LineAttr);

        /// <summary>
        /// Coord is In/Out, so the point may be rewritten by the server, while Eps is a double
        /// passed In.
        /// </summary>
        [DispId(259)]
        public extern virtual int PointOnLine(
                        [In()] System.Array LineIds,
                        [In, Out()] ref AxisVM.RPoint3d Coord,
                        [In()] double Eps);

        /// <summary>
        /// UIDs is passed by ref, so the server can write the resulting array into the caller's
        /// variable.
        /// </summary>
        [DispId(260)]
        public extern virtual int BulkGetUIDs(
                        [In()] System.Array LineIds,
                        [In, Out] ref System.Array UIDs);
    }

    [Guid("A37DC722-0848-4BA7-857D-F38A78DB4ECA")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(AxisVM.IAxisVMLinkElementsEvents))]
    [TypeLibType(((short)(2)))]
    [ComImport()]
    public partial class AxisVMLinkElementsClass : IAxisVMLinkElements, AxisVMLinkElements, IAxisVMLinkElementsEvents_Event
    {
        /// <summary>
        /// The link-elements wrapper follows the same pattern, with extern members forwarded to the
        /// COM object under DispIds 201 to 213; AddNN and AddLL each take their own record type by
        /// ref.
        /// </summary>
        [DispId(201)]
        public extern virtual int AddNN([In, Out()] ref AxisVM.RNNLinkElementRec NNLinkElementRec);

        [DispId(202)]
        public extern virtual int AddLL([In, Out()] ref AxisVM.RLLLinkElementRec LLLinkElementRec);

        /// <summary>
        /// GetRec and SetRec both pass RLinkElementRec by ref, which lets GetRec fill the caller's
        /// record with the server's data.
        /// </summary>
        [DispId(205)]
        public extern virtual int GetRec(
                        [In()] int Index,
                        [In, Out()] ref AxisVM.RLinkElementRec LinkElementRec);

        [DispId(206)]
        public extern virtual int SetRec(
                        [In()] int Index,
                        [In, Out()] ref AxisVM.RLinkElementRec LinkElementRec);

        [DispId(207)]
        public extern virtual int Delete([In()] int Index);

        [DispId(208)]
        public extern virtual int Clear();

        /// <summary>
        /// get_Selected and set_Selected share DispId 209, making them one indexed property.
        /// </summary>
        [DispId(209)]
        public extern virtual AxisVM.ELongBoolean get_Selected([In()] int Index);

        [DispId(209)]
        public extern virtual void set_Selected([In()] int Index, [In()] AxisVM.ELongBoolean Value);

        [DispId(211)]
        public extern virtual int DeleteSelected();

        [DispId(212)]
        public extern virtual int SelectAll([In()] AxisVM.ELongBoolean Select);

        /// <summary>
        /// ItemIds is assigned from the array the server returns.
        /// </summary>
        [DispId(213)]
        public extern virtual int GetSelectedItemIds(out System.Array ItemIds);
    }
}
