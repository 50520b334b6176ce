// Interop.AxisVM: interfaces of the nodal supports (AxisVMNodalSupportsClass, AxisVMNodalSupportClass).
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AxisVM
{
    /// <summary>
    /// Default interface of AxisVMNodalSupportsClass, with the members that coclass declares. No
    /// GUID is given for it, so it is a plain interface; the DispIds are the coclass's.
    /// </summary>
    public interface IAxisVMNodalSupports
    {
        [DispId(203)]
        [SpecialName]
        ELongBoolean get_Selected([In] int Index);

        [DispId(203)]
        [SpecialName]
        void set_Selected([In] int Index, [In] ELongBoolean Value);

        [DispId(205)]
        int Delete([In] int Index);

        [DispId(206)]
        int DeleteSelected();

        [DispId(207)]
        int AddNodalGlobal([In, Out] ref RStiffnesses Stiffnesses, [In, Out] ref RNonLinearity NonLinearity, [In, Out] ref RResistances Resistances, [In] int NodeId);

        [DispId(208)]
        int AddNodalBeamRelative([In, Out] ref RStiffnesses Stiffnesses, [In, Out] ref RNonLinearity NonLinearity, [In, Out] ref RResistances Resistances, [In] int NodeId, [In] int BeamId);

        [DispId(209)]
        int AddNodalEdgeRelative([In, Out] ref RStiffnesses Stiffnesses, [In, Out] ref RNonLinearity NonLinearity, [In, Out] ref RResistances Resistances, [In] int NodeId, [In] int LineId, [In] int SurfaceId1, [In] int SurfaceId2, [In] int DomainId1, [In] int DomainId2);

        [DispId(210)]
        int AddNodalReference([In, Out] ref RStiffnesses Stiffnesses, [In, Out] ref RNonLinearity NonLinearity, [In, Out] ref RResistances Resistances, [In] int NodeId, [In] int ReferenceId);

        [DispId(211)]
        int GetSelectedItemIds(out Array ItemIds);

        [DispId(212)]
        [SpecialName]
        ELongBoolean get_HaveStiffnessCalcParams([In] int Index);

        [DispId(213)]
        int GetTrMatrix([In] int Index, [In, Out] ref RMatrix3x3 Value);

        [DispId(214)]
        int AddNodalLocal([In, Out] ref RStiffnesses Stiffnesses, [In, Out] ref RNonLinearity NonLinearity, [In, Out] ref RResistances Resistances, [In] int NodeId, [In] int ReferenceIdx, [In] int ReferenceIdz);

        [DispId(215)]
        int AddNodalGlobal_V153([In, Out] ref RNodalSupportSpringParams NodalSupportSpringParams, [In] int NodeId);

        [DispId(216)]
        int AddNodalBeamRelative_V153([In, Out] ref RNodalSupportSpringParams NodalSupportSpringParams, [In] int NodeId, [In] int BeamId);

        [DispId(217)]
        int AddNodalEdgeRelative_V153([In, Out] ref RNodalSupportSpringParams NodalSupportSpringParams, [In] int NodeId, [In] int LineId, [In] int SurfaceId1, [In] int SurfaceId2, [In] int DomainId1, [In] int DomainId2);

        [DispId(218)]
        int AddNodalReference_V153([In, Out] ref RNodalSupportSpringParams NodalSupportSpringParams, [In] int NodeId, [In] int ReferenceId);

        [DispId(219)]
        int AddNodalLocal_V153([In, Out] ref RNodalSupportSpringParams NodalSupportSpringParams, [In] int NodeId, [In] int ReferenceIdx, [In] int ReferenceIdz);

        [DispId(220)]
        int AddIsolator([In, Out] ref RNodalSupportSpringParams NodalSupportSpringParams, [In] int NodeId);

        /// <summary>
        /// The members below are the ones GrassHopperToAxisVM calls beyond those
        /// AxisVMNodalSupportsClass declares; the coclass gets them in its partial part.
        /// </summary>
        int Count { get; }
    }

    /// <summary>
    /// Coclass interface of AxisVMNodalSupportsClass.
    /// </summary>
    public interface AxisVMNodalSupports : IAxisVMNodalSupports, IAxisVMNodalSupportsEvents_Event
    {
    }

    /// <summary>
    /// Event side of AxisVMNodalSupportsClass. The coclass declares no events, so none are declared
    /// here.
    /// </summary>
    public interface IAxisVMNodalSupportsEvents_Event
    {
    }

    /// <summary>
    /// Default interface of AxisVMNodalSupportClass, with the members that coclass declares. No
    /// GUID is given for it, so it is a plain interface; the DispIds are the coclass's.
    /// </summary>
    public interface IAxisVMNodalSupport
    {
        [DispId(211)]
        int DefineAsNodalGlobal([In, Out] ref RStiffnesses Stiffnesses, [In, Out] ref RNonLinearity NonLinearity, [In, Out] ref RResistances Resistances, [In] int NodeId);

        [DispId(212)]
        int DefineAsNodalBeamRelative([In, Out] ref RStiffnesses Stiffnesses, [In, Out] ref RNonLinearity NonLinearity, [In, Out] ref RResistances Resistances, [In] int NodeId, [In] int BeamId);

        [DispId(213)]
        int DefineAsNodalEdgeRelative([In, Out] ref RStiffnesses Stiffnesses, [In, Out] ref RNonLinearity NonLinearity, [In, Out] ref RResistances Resistances, [In] int NodeId, [In] int LineId, [In] int SurfaceId1, [In] int SurfaceId2, [In] int DomainId1, [In] int DomainId2);

        [DispId(214)]
        int DefineAsNodalReference([In, Out] ref RStiffnesses Stiffnesses, [In, Out] ref RNonLinearity NonLinearity, [In, Out] ref RResistances Resistances, [In] int NodeId, [In] int ReferenceId);

        [DispId(217)]
        int GetStiffnesses([In, Out] ref RStiffnesses Value);

        [DispId(218)]
        int SetStiffnesses([In, Out] ref RStiffnesses Value);

        [DispId(219)]
        int GetNonLinearity([In, Out] ref RNonLinearity Value);

        [DispId(220)]
        int SetNonLinearity([In, Out] ref RNonLinearity Value);

        [DispId(221)]
        int GetResistances([In, Out] ref RResistances Value);

        [DispId(222)]
        int SetResistances([In, Out] ref RResistances Value);

        [DispId(229)]
        int GetStiffnessCalcParams([In, Out] ref RNodalSupportStiffParams Value);

        [DispId(230)]
        int SetStiffnessCalcParams([In, Out] ref RNodalSupportStiffParams Value);

        [DispId(233)]
        int GetFootingDimensions([In, Out] ref RPadFootingDimensions Value);

        [DispId(234)]
        int GetFootingParams([In, Out] ref RPadFootingParams Params);

        [DispId(235)]
        int GetFootingParams_V153([In, Out] ref RPadFootingParams_V153 Params);
    }

    /// <summary>
    /// Coclass interface of AxisVMNodalSupportClass. That coclass names no event source.
    /// </summary>
    public interface AxisVMNodalSupport : IAxisVMNodalSupport
    {
    }

    /// <summary>
    /// The members of IAxisVMNodalSupports that GrassHopperToAxisVM calls beyond those declared
    /// with the coclass.
    /// </summary>
    public partial class AxisVMNodalSupportsClass
    {
        public virtual extern int Count { get; }
    }
}
