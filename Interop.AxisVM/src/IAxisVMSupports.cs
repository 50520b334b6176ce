// Interop.AxisVM: supports, with the members that GrassHopperToAxisVM calls.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AxisVM
{
    /// <summary>
    /// The model's nodal supports, bulk form.
    /// </summary>
    public interface IAxisVMNodesSupports
    {
        int BulkAdd([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RBulkNodalSupportSpringParams))] Array SupportParams, [In, Out] ref Array SupportIds);

        int Delete([In] int Index);

        int SelectAll([In] ELongBoolean Select);

        [SpecialName]
        ELongBoolean get_Selected([In] int Index);

        [SpecialName]
        void set_Selected([In] int Index, [In] ELongBoolean Value);
    }

    /// <summary>
    /// Coclass interface of the nodal supports, bulk form.
    /// </summary>
    public interface AxisVMNodesSupports : IAxisVMNodesSupports
    {
    }

    /// <summary>
    /// The model's line supports.
    /// </summary>
    public interface IAxisVMLineSupports
    {
        int Count { get; }

        int BulkAdd([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RBulkLineSupport))] Array LineSupports, [In, Out] ref Array LineSupportIds);

        int BulkAddPasternak([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RBulkWSLineSupport))] Array LineSupports, [In, Out] ref Array LineSupportIds);

        int Delete([In] int Index);

        [SpecialName]
        ELongBoolean get_Selected([In] int Index);

        [SpecialName]
        void set_Selected([In] int Index, [In] ELongBoolean Value);
    }

    /// <summary>
    /// Coclass interface of the line supports.
    /// </summary>
    public interface AxisVMLineSupports : IAxisVMLineSupports
    {
    }

    /// <summary>
    /// The model's member supports.
    /// </summary>
    public interface IAxisVMMembersSupports
    {
        int Count { get; }

        int BulkAdd([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RBulkMemberSupport))] Array MemberSupports, [In, Out] ref Array MemberSupportIds);

        int BulkAddPasternak([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RBulkMemberWSSupport))] Array MemberSupports, [In, Out] ref Array MemberSupportIds);

        int Delete([In] int Index);

        int SelectAll([In] ELongBoolean Select);

        /// <summary>
        /// The ids of the line supports that make up member support Index.
        /// </summary>
        int GetLineSupportIds([In] int Index, out Array LineSupportIds);

        [SpecialName]
        int get_SectionCount([In] int Index, [In] EAnalysisType AnalysisType);

        [SpecialName]
        ELongBoolean get_Selected([In] int Index);

        [SpecialName]
        void set_Selected([In] int Index, [In] ELongBoolean Value);
    }

    /// <summary>
    /// Coclass interface of the member supports.
    /// </summary>
    public interface AxisVMMembersSupports : IAxisVMMembersSupports
    {
    }

    /// <summary>
    /// One surface support.
    /// </summary>
    public interface IAxisVMSurfaceSupport
    {
        int SurfaceId { get; }
    }

    /// <summary>
    /// The model's surface supports.
    /// </summary>
    public interface IAxisVMSurfaceSupports
    {
        int Count { get; }

        IAxisVMSurfaceSupport this[int Index] { get; }

        int AddSurfaceElasticFoundation([In] int SurfaceId, [In] RStiffnessesXYZ Stiffnesses, [In] RNonLinearityXYZ NonLinearity, [In] RResistancesXYZ Resistances);

        int AddSurfacePasternakFoundation([In] int SurfaceId, [In] RStiffnessesXYZ Stiffnesses, [In] double Shear, [In] RNonLinearityXYZ NonLinearity, [In] RResistancesXYZ Resistances);

        /// <summary>
        /// Gives, for each surface support, the id of its surface.
        /// </summary>
        int BulkGetSurfaces([In] Array SurfaceSupportIds, [In, Out] ref Array SurfaceIds);

        int Delete([In] int Index);

        [SpecialName]
        ELongBoolean get_Selected([In] int Index);

        [SpecialName]
        void set_Selected([In] int Index, [In] ELongBoolean Value);

        /// <summary>
        /// Older callers pass the records by ref; these overloads take them that way.
        /// </summary>
        int AddSurfaceElasticFoundation([In] int SurfaceId, [In, Out] ref RStiffnessesXYZ Stiffnesses, [In, Out] ref RNonLinearityXYZ NonLinearity, [In, Out] ref RResistancesXYZ Resistances);

        int AddSurfacePasternakFoundation([In] int SurfaceId, [In, Out] ref RStiffnessesXYZ Stiffnesses, [In] double Shear, [In, Out] ref RNonLinearityXYZ NonLinearity, [In, Out] ref RResistancesXYZ Resistances);
    }

    /// <summary>
    /// Coclass interface of the surface supports.
    /// </summary>
    public interface AxisVMSurfaceSupports : IAxisVMSurfaceSupports
    {
    }

    /// <summary>
    /// The model's domain supports.
    /// </summary>
    public interface IAxisVMDomainSupports
    {
        int AddDomainElasticFoundation([In] int DomainId, [In] RStiffnessesXYZ Stiffnesses, [In] RNonLinearityXYZ NonLinearity, [In] RResistancesXYZ Resistances);

        int AddDomainPasternakSupport([In] int DomainId, [In] RStiffnessesXYZ Stiffnesses, [In] double Shear, [In] RNonLinearityXYZ NonLinearity, [In] RResistancesXYZ Resistances);

        int Delete([In] int Index);

        int SelectAll([In] ELongBoolean Select);

        [SpecialName]
        ELongBoolean get_Selected([In] int Index);

        [SpecialName]
        void set_Selected([In] int Index, [In] ELongBoolean Value);

        /// <summary>
        /// Older callers pass the records by ref; these overloads take them that way.
        /// </summary>
        int AddDomainElasticFoundation([In] int DomainId, [In, Out] ref RStiffnessesXYZ Stiffnesses, [In, Out] ref RNonLinearityXYZ NonLinearity, [In, Out] ref RResistancesXYZ Resistances);

        int AddDomainPasternakSupport([In] int DomainId, [In, Out] ref RStiffnessesXYZ Stiffnesses, [In] double Shear, [In, Out] ref RNonLinearityXYZ NonLinearity, [In, Out] ref RResistancesXYZ Resistances);
    }

    /// <summary>
    /// Coclass interface of the domain supports.
    /// </summary>
    public interface AxisVMDomainSupports : IAxisVMDomainSupports
    {
    }
}
