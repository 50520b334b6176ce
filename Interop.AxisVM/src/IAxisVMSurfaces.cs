// Interop.AxisVM: surfaces and domains, with the members that GrassHopperToAxisVM calls.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AxisVM
{
    /// <summary>
    /// One surface element.
    /// </summary>
    public interface IAxisVMSurface
    {
        int PointCount { get; }

        int GetContourPoints([In, Out] ref Array ContourPoints);

        int GetMidPoints([In, Out] ref Array MidPoints);

        int GetNormalVector([In, Out] ref RPoint3d NormalVector);
    }

    /// <summary>
    /// Coclass interface of a surface.
    /// </summary>
    public interface AxisVMSurface : IAxisVMSurface
    {
    }

    /// <summary>
    /// The model's surface elements.
    /// </summary>
    public interface IAxisVMSurfaces
    {
        int Count { get; }

        AxisVMSurface this[int Index] { get; }

        /// <summary>
        /// Adds the surface elements of the records and gives back their indices.
        /// </summary>
        int BulkAdd([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RSurface))] Array Surfaces, [In, Out] ref Array SurfaceIds);

        int BulkSetSurfaces([In] Array SurfaceIds, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RSurface))] Array Surfaces);

        /// <summary>
        /// Gives, for each surface element, the id of its surface support.
        /// </summary>
        int BulkGetSurfaceSupports([In] Array SurfaceIds, [In, Out] ref Array SurfaceSupportIds);

        int SelectAll([In] ELongBoolean Select);

        [SpecialName]
        ELongBoolean get_Selected([In] int Index);

        [SpecialName]
        void set_Selected([In] int Index, [In] ELongBoolean Value);

        [SpecialName]
        int get_UID([In] int Index);

        [SpecialName]
        int get_IndexOfUID([In] int UID);
    }

    /// <summary>
    /// Coclass interface of the surfaces.
    /// </summary>
    public interface AxisVMSurfaces : IAxisVMSurfaces
    {
    }

    /// <summary>
    /// One domain.
    /// </summary>
    public interface IAxisVMDomain
    {
        uint MaterialColour { get; set; }

        uint ContourColour { get; set; }

        /// <summary>
        /// The ids of the lines of the domain's outline.
        /// </summary>
        Array ContourLines { get; }

        int HoleCount { get; }

        /// <summary>
        /// The ids of the lines of hole HoleIndex; holes are counted from 1.
        /// </summary>
        [SpecialName]
        Array get_HoleLines([In] int HoleIndex);

        /// <summary>
        /// Adds a hole bounded by the given lines and returns its index.
        /// </summary>
        int AddHole([In] Array LineIds);

        /// <summary>
        /// The ids of the surface elements of the domain's mesh.
        /// </summary>
        Array MeshSurfaceIds { get; }

        ELongBoolean MeshExists { get; }

        int DeleteMesh();

        int GetNormalVector([In, Out] ref RPoint3d NormalVector);
    }

    /// <summary>
    /// Coclass interface of a domain.
    /// </summary>
    public interface AxisVMDomain : IAxisVMDomain
    {
    }

    /// <summary>
    /// The model's domains.
    /// </summary>
    public interface IAxisVMDomains
    {
        int Count { get; }

        AxisVMDomain this[int Index] { get; }

        /// <summary>
        /// Makes a domain bounded by the given lines and returns its index.
        /// </summary>
        int Add([In] Array LineIds, [In, Out] ref RSurfaceAttr SurfaceAttr);

        /// <summary>
        /// Makes several domains: LineCounts gives the number of lines of each, LineIds their lines
        /// one domain after the other; the new indices come back in DomainIds.
        /// </summary>
        int BulkAdd([In] Array LineCounts, [In] Array LineIds, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RSurfaceAttr))] Array SurfaceAttrs, [In, Out] ref Array DomainIds);

        int BulkSetDomains([In] Array DomainIds, [In] Array LineCounts, [In] Array LineIds, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RSurfaceAttr))] Array SurfaceAttrs);

        int BulkGetDomains([In] Array DomainIds, [In, Out] ref Array LineCounts, [In, Out] ref Array LineIds, [In, Out] ref Array SurfaceAttrs);

        int BulkGetUIDs([In] Array DomainIds, [In, Out] ref Array UIDs);

        int CreateNewExcentricityGroup();

        int DeleteAllMeshes();

        int DeleteSelected();

        int SelectAllSlabs([In] ELongBoolean Select);

        int SelectAllWalls([In] ELongBoolean Select);

        int SelectAllOthers([In] ELongBoolean Select);

        /// <summary>
        /// Meshes the selected domains; the indices of the domains, points and lines where meshing
        /// failed come back in the three arrays.
        /// </summary>
        int GenerateMeshOnSelectedDomains_V171([In, Out] ref RDomainMeshParameters_V171 MeshParameters, [In, Out] ref Array ErrorDomainIndices, [In, Out] ref Array ErrorPointIndices, [In, Out] ref Array ErrorLineIndices);

        int GetVariableThickness([In] int Index, [In, Out] ref RDomainVariableThickness VariableThickness);

        int SetVariableThickness([In] int Index, [In, Out] ref RDomainVariableThickness VariableThickness);

        int GetExcentricity([In] int Index, [In, Out] ref RDomainExcentricity Excentricity);

        int SetExcentricity([In] int Index, [In, Out] ref RDomainExcentricity Excentricity);

        int GetRibbedDomainParameters([In] int Index, [In, Out] ref RPoint3d Origin, [In, Out] ref RRibbedDomainParameters XDirectionRibs, [In, Out] ref RRibbedDomainParameters YDirectionRibs);

        int SetRibbedDomainParameters([In] int Index, [In, Out] ref RPoint3d Origin, [In, Out] ref RRibbedDomainParameters XDirectionRibs, [In, Out] ref RRibbedDomainParameters YDirectionRibs);

        int GetRibbedDomainActual([In] int Index, [In, Out] ref ELongBoolean Actual);

        int SetRibbedDomainActual([In] int Index, [In] ELongBoolean Actual);

        int GetCompositeRibParameters([In] int Index, [In, Out] ref RDomainCompositeRib CompositeRib);

        int SetCompositeRibParameters([In] int Index, [In, Out] ref RDomainCompositeRib CompositeRib);

        int GetHollowCoreParameters([In] int Index, [In, Out] ref RDomainHollowCore HollowCore);

        int SetHollowCoreParameters([In] int Index, [In, Out] ref RDomainHollowCore HollowCore);

        int GetTrapezoidalParameters([In] int Index, [In, Out] ref RDomainTrapezoidal Trapezoidal);

        int SetTrapezoidalParameters([In] int Index, [In, Out] ref RDomainTrapezoidal Trapezoidal);

        int GetXLAMParameters_V161([In] int Index, [In, Out] ref RXLAMParams XLAMParams);

        int SetXLAMParameters_V161([In] int Index, [In, Out] ref RXLAMParams XLAMParams);

        /// <summary>
        /// The custom stiffness matrix of a domain: bending, membrane, coupling and shear parts.
        /// </summary>
        int GetCustomStiffnessMatrix([In] int Index, [In, Out] ref RMatrix3x3 Bending, [In, Out] ref RMatrix3x3 Membrane, [In, Out] ref RMatrix3x3 Coupling, [In, Out] ref RMatrix2x2 Shear);

        int SetCustomStiffnessMatrix([In] int Index, [In, Out] ref RMatrix3x3 Bending, [In, Out] ref RMatrix3x3 Membrane, [In, Out] ref RMatrix3x3 Coupling, [In, Out] ref RMatrix2x2 Shear);

        [SpecialName]
        ELongBoolean get_HasVariableThickness([In] int Index);

        [SpecialName]
        ELongBoolean get_IsExcentic([In] int Index);

        [SpecialName]
        ELongBoolean get_IsRibbed([In] int Index);

        [SpecialName]
        ELongBoolean get_IsCompositeRib([In] int Index);

        [SpecialName]
        ELongBoolean get_IsHollowCore([In] int Index);

        [SpecialName]
        ELongBoolean get_IsTrapezoidal([In] int Index);

        [SpecialName]
        ELongBoolean get_IsXLAM([In] int Index);

        [SpecialName]
        ELongBoolean get_Selected([In] int Index);

        [SpecialName]
        void set_Selected([In] int Index, [In] ELongBoolean Value);

        [SpecialName]
        int get_UID([In] int Index);

        [SpecialName]
        int get_IndexOfUID([In] int UID);
    }

    /// <summary>
    /// Coclass interface of the domains.
    /// </summary>
    public interface AxisVMDomains : IAxisVMDomains
    {
    }
}
