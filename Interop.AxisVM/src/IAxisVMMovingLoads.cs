// Interop.AxisVM: interfaces of the moving loads (AxisVMMovingLoadsClass, AxisVMMovingLoadOnBeamClass, AxisVMMovingLoadOnDomainClass).
using System;
using System.Runtime.InteropServices;

namespace AxisVM
{
    /// <summary>
    /// Default interface of AxisVMMovingLoadsClass, with the members that coclass declares. No GUID
    /// is given for it, so it is a plain interface; the DispIds are the coclass's.
    /// </summary>
    public interface IAxisVMMovingLoads
    {
        [DispId(202)]
        int GetMovingLoadType([In] int Index, out EMovingLoadType MovingLoadType);

        [DispId(203)]
        int GetMovingLoadOnBeam([In] int Index, [MarshalAs(UnmanagedType.Interface)] out AxisVMMovingLoadOnBeam AxisVMMovingLoadOnBeam);

        [DispId(204)]
        int GetMovingLoadOnDomain([In] int Index, [MarshalAs(UnmanagedType.Interface)] out AxisVMMovingLoadOnDomain AxisVMMovingLoadOnDomain);

        [DispId(205)]
        int SetAsMovingLoadOnBeam([In] int Index, [In] [MarshalAs(UnmanagedType.Interface)] AxisVMMovingLoadOnBeam AxisVMMovingLoadOnBeam);

        [DispId(206)]
        int SetAsMovingLoadOnDomain([In] int Index, [In] [MarshalAs(UnmanagedType.Interface)] AxisVMMovingLoadOnDomain AxisVMMovingLoadOnDomain);

        [DispId(207)]
        int AddMovingLoadOnBeam([In] [MarshalAs(UnmanagedType.Interface)] AxisVMMovingLoadOnBeam MovingLoadOnBeam);

        [DispId(208)]
        int AddMovingLoadOnDomain([In] [MarshalAs(UnmanagedType.Interface)] AxisVMMovingLoadOnDomain MovingLoadOnDomain);

        [DispId(209)]
        int Delete([In] int Index);
    }

    /// <summary>
    /// Coclass interface of AxisVMMovingLoadsClass.
    /// </summary>
    public interface AxisVMMovingLoads : IAxisVMMovingLoads, IAxisVMMovingLoadsEvents_Event
    {
    }

    /// <summary>
    /// Event side of AxisVMMovingLoadsClass. The coclass declares no events, so none are declared
    /// here.
    /// </summary>
    public interface IAxisVMMovingLoadsEvents_Event
    {
    }

    /// <summary>
    /// Default interface of AxisVMMovingLoadOnBeamClass, with the members that coclass declares. No
    /// GUID is given for it, so it is a plain interface; the DispIds are the coclass's.
    /// </summary>
    public interface IAxisVMMovingLoadOnBeam
    {
        [DispId(202)]
        int AddItem([In, Out] ref RMovingLoadOnBeamItem MovingLoadOnBeamItem);

        [DispId(203)]
        int DeleteItem([In] int ItemIndex);

        [DispId(205)]
        int GetItem([In] int ItemIndex, [In, Out] ref RMovingLoadOnBeamItem MovingLoadOnBeamItem);

        [DispId(206)]
        int SetItem([In] int ItemIndex, [In, Out] ref RMovingLoadOnBeamItem MovingLoadOnBeamItem);

        [DispId(207)]
        int GetPath(out Array Path, out int StartNode, out int EndNode);

        [DispId(208)]
        int SetPath([In] Array Path, [In] int StartNode, [In] int EndNode);

        [DispId(213)]
        int Clear();

        [DispId(214)]
        int SetPath_vb([In, Out] ref Array Path, [In] int StartNode, [In] int EndNode);

        [DispId(215)]
        int AddItem_V181([In, Out] ref RMovingLoadOnBeamItem_V181 MovingLoadOnBeamItem);

        [DispId(216)]
        int GetItem_V181([In] int ItemIndex, [In, Out] ref RMovingLoadOnBeamItem_V181 MovingLoadOnBeamItem);

        [DispId(217)]
        int SetItem_V181([In] int ItemIndex, [In, Out] ref RMovingLoadOnBeamItem_V181 MovingLoadOnBeamItem);

        [DispId(218)]
        int GetPositions(out Array Positions);

        [DispId(219)]
        int SetPositions([In] Array Positions);

        /// <summary>
        /// The members below are the ones GrassHopperToAxisVM calls beyond those
        /// AxisVMMovingLoadOnBeamClass declares; the coclass gets them in its partial part.
        /// </summary>
        int LoadCaseId { get; set; }

        ERunningMode RunningMode { get; set; }

        EStructureMode StructureMode { get; set; }

        /// <summary>
        /// The number of load positions in one direction, when no custom positions are set.
        /// </summary>
        int Steps { get; set; }
    }

    /// <summary>
    /// Coclass interface of AxisVMMovingLoadOnBeamClass.
    /// </summary>
    public interface AxisVMMovingLoadOnBeam : IAxisVMMovingLoadOnBeam, IAxisVMMovingLoadOnBeamEvents_Event
    {
    }

    /// <summary>
    /// Event side of AxisVMMovingLoadOnBeamClass. The coclass declares no events, so none are
    /// declared here.
    /// </summary>
    public interface IAxisVMMovingLoadOnBeamEvents_Event
    {
    }

    /// <summary>
    /// Default interface of AxisVMMovingLoadOnDomainClass, with the members that coclass declares.
    /// No GUID is given for it, so it is a plain interface; the DispIds are the coclass's.
    /// </summary>
    public interface IAxisVMMovingLoadOnDomain
    {
        [DispId(202)]
        int AddItem([In, Out] ref RMovingLoadOnDomainItem MovingLoadOnDomainItem);

        [DispId(203)]
        int DeleteItem([In] int ItemIndex);

        [DispId(204)]
        int GetItem([In] int ItemIndex, [In, Out] ref RMovingLoadOnDomainItem MovingLoadOnDomainItem);

        [DispId(205)]
        int SetItem([In] int ItemIndex, [In, Out] ref RMovingLoadOnDomainItem MovingLoadOnDomainItem);

        [DispId(206)]
        int GetPath([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(RPoint3d))] out Array Path, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(RPoint3d))] out Array NormV);

        [DispId(207)]
        int SetPath([In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(RPoint3d))] Array Path, [In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(RPoint3d))] Array NormV);

        [DispId(213)]
        int Clear();

        [DispId(214)]
        int SetPath_vb([In, Out] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(RPoint3d))] ref Array Path, [In, Out] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(RPoint3d))] ref Array NormV);

        [DispId(215)]
        int GetPositions(out Array Positions);

        [DispId(216)]
        int SetPositions([In] Array Positions);

        /// <summary>
        /// The members below are the ones GrassHopperToAxisVM calls beyond those
        /// AxisVMMovingLoadOnDomainClass declares; the coclass gets them in its partial part.
        /// </summary>
        int LoadCaseId { get; set; }

        ERunningMode RunningMode { get; set; }

        EStructureMode StructureMode { get; set; }

        int Steps { get; set; }

        /// <summary>
        /// Whether the load items act as concentrated loads.
        /// </summary>
        ELongBoolean ConcentratedLoad { get; set; }
    }

    /// <summary>
    /// Coclass interface of AxisVMMovingLoadOnDomainClass.
    /// </summary>
    public interface AxisVMMovingLoadOnDomain : IAxisVMMovingLoadOnDomain, IAxisVMMovingLoadOnDomainEvents_Event
    {
    }

    /// <summary>
    /// Event side of AxisVMMovingLoadOnDomainClass. The coclass declares no events, so none are
    /// declared here.
    /// </summary>
    public interface IAxisVMMovingLoadOnDomainEvents_Event
    {
    }

    /// <summary>
    /// The members of IAxisVMMovingLoadOnBeam that GrassHopperToAxisVM calls beyond those declared
    /// with the coclass.
    /// </summary>
    public partial class AxisVMMovingLoadOnBeamClass
    {
        public virtual extern int LoadCaseId { get; set; }

        public virtual extern ERunningMode RunningMode { get; set; }

        public virtual extern EStructureMode StructureMode { get; set; }

        public virtual extern int Steps { get; set; }
    }

    /// <summary>
    /// The members of IAxisVMMovingLoadOnDomain that GrassHopperToAxisVM calls beyond those
    /// declared with the coclass.
    /// </summary>
    public partial class AxisVMMovingLoadOnDomainClass
    {
        public virtual extern int LoadCaseId { get; set; }

        public virtual extern ERunningMode RunningMode { get; set; }

        public virtual extern EStructureMode StructureMode { get; set; }

        public virtual extern int Steps { get; set; }

        public virtual extern ELongBoolean ConcentratedLoad { get; set; }
    }
}
