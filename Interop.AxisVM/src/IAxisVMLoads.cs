// Interop.AxisVM: loads, load cases, combinations, groups and panels, with the members that GrassHopperToAxisVM calls.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AxisVM
{
    /// <summary>
    /// The model's loads.
    /// </summary>
    public interface IAxisVMLoads
    {
        /// <summary>
        /// Each Add... call below adds one load of the given record and returns its id.
        /// </summary>
        int AddBeamConcentrated([In, Out] ref RLoadBeamConcentrated Load);

        int AddBeamDistributed([In, Out] ref RLoadBeamDistributed Load);

        int AddBeamFault([In, Out] ref RLoadBeamFault Load);

        int AddBeamInfluence([In, Out] ref RLoadBeamInfluence Load);

        int AddBeamMemberConcentrated([In, Out] ref RLoadBeamMemberConcentrated Load);

        int AddBeamMemberDistributed([In, Out] ref RLoadBeamMemberDistributed Load);

        int AddBeamStress([In, Out] ref RLoadBeamStress Load);

        int AddBeamThermal([In, Out] ref RLoadBeamThermal Load);

        int AddDomainConcentrated([In, Out] ref RLoadDomainConcentrated Load);

        int AddDomainConstant_V154([In, Out] ref RLoadDomainConstant_V154 Load);

        int AddDomainFluid([In, Out] ref RLoadDomainFluid Load);

        int AddDomainLinear([In, Out] ref RLoadDomainLinear Load);

        int AddDomainPolyAssoc_V161([In, Out] ref RLoadDomainPolyAssoc_V161 Load);

        int AddDomainThermal([In, Out] ref RLoadDomainThermal Load);

        int AddLoadPanelConcentrated([In, Out] ref RLoadPanelConcentrated Load);

        int AddLoadPanelLinear([In, Out] ref RLoadPanelLinear Load);

        int AddLoadPanelLinear_V162([In, Out] ref RLoadPanelLinear_V162 Load);

        int AddMemberConcentrated([In, Out] ref RLoadMemberConcentrated Load);

        int AddMemberDistributed([In, Out] ref RLoadMemberDistributed Load);

        int AddNodalForce([In, Out] ref RLoadNodalForce Load);

        int AddRibConcentrated([In, Out] ref RLoadRibConcentrated Load);

        int AddRibDistributed([In, Out] ref RLoadRibDistributed Load);

        int AddRibMemberConcentrated([In, Out] ref RLoadRibMemberConcentrated Load);

        int AddRibMemberDistributed([In, Out] ref RLoadRibMemberDistributed Load);

        int AddRibThermal([In, Out] ref RLoadRibThermal Load);

        int AddSupportDisplacement([In, Out] ref RLoadSupportDisplacement Load);

        int AddSurfaceConcentrated([In, Out] ref RLoadSurfaceConcentrated Load);

        int AddSurfaceEdge([In, Out] ref RLoadSurfaceEdge Load);

        int AddSurfaceFluid([In, Out] ref RLoadSurfaceFluid Load);

        int AddSurfaceThermal([In, Out] ref RLoadSurfaceThermal Load);

        int AddTrussFault([In, Out] ref RLoadTrussFault Load);

        int AddTrussStress([In, Out] ref RLoadTrussStress Load);

        int AddTrussThermal([In, Out] ref RLoadTrussThermal Load);

        /// <summary>
        /// The poly-area and poly-line loads take their outline as 3D lines.
        /// </summary>
        int AddDomainPolyArea([In] AxisVMLines3d Polygon, [In, Out] ref RLoadDomainPolyArea Load);

        int AddDomainPolyLine([In] AxisVMLines3d Polygon, [In, Out] ref RLoadDomainPolyLine Load);

        int AddLoadPanelPolyArea([In] AxisVMLines3d Polygon, [In, Out] ref RLoadPanelPolyArea Load);

        int AddLoadPanelPolyLine([In] AxisVMLines3d Polygon, [In, Out] ref RLoadPanelPolyLine Load);

        int AddNodalMass([In] RNodalMass NodalMass);

        int AddSurfaceDistributeds([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(RLoadSurfaceDistributed))] Array Loads, [In, Out] ref Array LoadIds);

        /// <summary>
        /// The self-weight loads take the element and the load case.
        /// </summary>
        int AddBeamSelfWeight([In] int LineId, [In] int LoadCaseId);

        int AddRibSelfWeight([In] int LineId, [In] int LoadCaseId);

        int AddTrussSelfWeight([In] int LineId, [In] int LoadCaseId);

        int AddSurfaceSelfWeight([In] int SurfaceId, [In] int LoadCaseId);

        int AddDomainSelfWeight([In] int DomainId, [In] int LoadCaseId);

        /// <summary>
        /// Writes the load record given as bytes (the record's memory image) onto the load LoadId.
        /// </summary>
        int SetLoad([In] int LoadId, [In] Array LoadData);

        int CreateSnowLoadOnLoadPanels([In] ERoofType RoofType, [In] Array LoadPanelIds);

        int DeleteSnowLoadFromAllLoadPanels();

        int CreateStandardSeismicLoads_V153([In] int SeismicGroupId);

        /// <summary>
        /// Older callers pass the poly-area records by value.
        /// </summary>
        int AddDomainPolyArea([In] AxisVMLines3d Polygon, [In] RLoadDomainPolyArea Load);

        int AddLoadPanelPolyArea([In] AxisVMLines3d Polygon, [In] RLoadPanelPolyArea Load);
    }

    /// <summary>
    /// Coclass interface of the loads.
    /// </summary>
    public interface AxisVMLoads : IAxisVMLoads
    {
    }

    /// <summary>
    /// The model's load cases.
    /// </summary>
    public interface IAxisVMLoadCases
    {
        int Count { get; }

        int Add([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] ELoadCaseType LoadCaseType);

        int AddWithGroup([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] ELoadCaseType LoadCaseType, [In] int GroupId);

        int Delete_V153([In] int Index, [In] ELongBoolean DeleteLoads, [In] ELongBoolean DeleteCombinations);

        int DeleteAllLoadsFromLoadCase([In] int Index);

        /// <summary>
        /// Makes the snow load cases with the given name prefix and returns the index of the first.
        /// </summary>
        int CreateSnowCases_V171([In, MarshalAs(UnmanagedType.BStr)] string Prefix, [In, Out] ref RSnowLoadParams_V171 SnowLoadParams);

        /// <summary>
        /// Makes the standard seismic load cases with the given name prefix and returns their
        /// seismic group id.
        /// </summary>
        int CreateStandardSeismicCases([In, MarshalAs(UnmanagedType.BStr)] string Prefix);

        int GetSeismicParams_V153([In] int SeismicGroupId, [In, Out] ref RSeismicParams_V153 SeismicParams);

        int SetSeismicParams_V153([In, Out] ref RSeismicParams_V153 SeismicParams);

        int SeismicGroupIds(out Array SeismicGroupIds);

        /// <summary>
        /// The horizontal and vertical response spectra of a seismic group.
        /// </summary>
        int SeismicSpectrumH([In] int SeismicGroupId, out AxisVMSpectrum Spectrum);

        int SeismicSpectrumV([In] int SeismicGroupId, out AxisVMSpectrum Spectrum);

        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Name([In] int Index);

        [SpecialName]
        ELoadCaseType get_LoadCaseType([In] int Index);

        [SpecialName]
        int get_LoadCount([In] int Index);

        [SpecialName]
        int get_GroupID([In] int Index);

        [SpecialName]
        void set_GroupID([In] int Index, [In] int Value);

        [SpecialName]
        int get_SeismicGroupID([In] int Index);

        [SpecialName]
        int get_UID([In] int Index);

        [SpecialName]
        int get_IndexOfUID([In] int UID);
    }

    /// <summary>
    /// Coclass interface of the load cases.
    /// </summary>
    public interface AxisVMLoadCases : IAxisVMLoadCases
    {
    }

    /// <summary>
    /// The model's load combinations.
    /// </summary>
    public interface IAxisVMLoadCombinations
    {
        int Count { get; }

        IAxisVMLoadCombination this[int Index] { get; }

        /// <summary>
        /// Factors and LoadCaseIds are matched by position.
        /// </summary>
        int Add([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] ECombinationType CombinationType, [In] Array Factors, [In] Array LoadCaseIds);

        int Delete([In] int Index);

        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Name([In] int Index);

        [SpecialName]
        int get_UID([In] int Index);

        [SpecialName]
        int get_IndexOfUID([In] int UID);
    }

    /// <summary>
    /// Coclass interface of the load combinations.
    /// </summary>
    public interface AxisVMLoadCombinations : IAxisVMLoadCombinations
    {
    }

    /// <summary>
    /// The model's load groups.
    /// </summary>
    public interface IAxisVMLoadGroups
    {
        int Count { get; }

        IAxisVMLoadGroup this[int Index] { get; }

        int Add([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] ELoadGroupType LoadGroupType, [In] ELongBoolean Simultaneous, [In] EGroupCombinationType GroupCombinationType);

        int Delete([In] int Index);
    }

    /// <summary>
    /// Coclass interface of the load groups.
    /// </summary>
    public interface AxisVMLoadGroups : IAxisVMLoadGroups
    {
    }

    /// <summary>
    /// One load panel.
    /// </summary>
    public interface IAxisVMLoadPanel
    {
        int EdgeCount { get; }

        int GetAllEdgeParameters([In, Out] ref Array EdgeParameters);

        ELoadPanelContourType ContourType { get; }

        ELongBoolean Auto { get; set; }

        int ReferenceX { get; set; }

        int ReferenceZ { get; set; }

        int GetContourPolygon([In, Out] ref AxisVMLines3d Polygon);

        int GetSpecEdgeGeom([In, Out] ref Array EdgeIndices, [In, Out] ref Array Lines);

        int SetEdgeParameters([In] int EdgeIndex, [In, Out] ref RLoadPanelEdgeParams EdgeParams);

        /// <summary>
        /// The nodes, lines or domains that the load panel is fitted to.
        /// </summary>
        int SetNodes([In] Array NodeIds);

        int SetLines([In] Array LineIds);

        int SetDomains([In] Array DomainIds);

        /// <summary>
        /// Older callers pass the id arrays by ref.
        /// </summary>
        int SetNodes([In, Out] ref Array NodeIds);

        int SetLines([In, Out] ref Array LineIds);

        int SetDomains([In, Out] ref Array DomainIds);
    }

    /// <summary>
    /// The model's load panels.
    /// </summary>
    public interface IAxisVMLoadPanels
    {
        AxisVMLoadPanel this[int Index] { get; }

        /// <summary>
        /// The Add... calls return the index of the new load panel.
        /// </summary>
        int AddFromDomain([In] int DomainId);

        int AddFromLineIDs([In, Out] ref Array LineIds);

        int AddFromPolygon([In] AxisVMLines3d Polygon);

        int Delete([In] int Index);

        [SpecialName]
        int get_UID([In] int Index);

        [SpecialName]
        int get_IndexOfUID([In] int UID);
    }

    /// <summary>
    /// Coclass interface of a load panel.
    /// </summary>
    public interface AxisVMLoadPanel : IAxisVMLoadPanel
    {
    }

    /// <summary>
    /// One load combination.
    /// </summary>
    public interface IAxisVMLoadCombination
    {
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// One load group.
    /// </summary>
    public interface IAxisVMLoadGroup
    {
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// A response spectrum of a seismic group.
    /// </summary>
    public interface IAxisVMSpectrum
    {
        ELongBoolean Disabled { get; }

        ELongBoolean Parametric { get; }

        int GetPoints([In, Out] ref Array Points);

        int SetPoints([In] Array Points);

        int GetSpectrumData_V153([In, Out] ref RSpectrumData_V153 SpectrumData);

        int SetSpectrumData_V153([In, Out] ref RSpectrumData_V153 SpectrumData);

        int LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);
    }

    /// <summary>
    /// Coclass interface of a response spectrum.
    /// </summary>
    public interface AxisVMSpectrum : IAxisVMSpectrum
    {
    }
}
