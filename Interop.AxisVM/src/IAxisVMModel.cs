// Interop.AxisVM: the model, with the members that GrassHopperToAxisVM calls.
using System;
using System.Runtime.InteropServices;

namespace AxisVM
{
    /// <summary>
    /// A model open in AxisVM. No GUID is given for it, so it is a plain interface.
    /// </summary>
    public interface IAxisVMModel
    {
        AxisVMNodes Nodes { get; }

        AxisVMLines Lines { get; }

        AxisVMMembers Members { get; }

        AxisVMSurfaces Surfaces { get; }

        AxisVMDomains Domains { get; }

        AxisVMMaterials Materials { get; }

        AxisVMCrossSections CrossSections { get; }

        AxisVMLoads Loads { get; }

        AxisVMLoadCases LoadCases { get; }

        AxisVMLoadCombinations LoadCombinations { get; }

        AxisVMLoadGroups LoadGroups { get; }

        IAxisVMLoadPanels LoadPanels { get; }

        AxisVMNodalSupports NodalSupports { get; }

        AxisVMNodesSupports NodesSupports { get; }

        AxisVMLineSupports LineSupports { get; }

        AxisVMSurfaceSupports SurfaceSupports { get; }

        AxisVMDomainSupports DomainSupports { get; }

        AxisVMMembersSupports MembersSupports { get; }

        AxisVMReferences References { get; }

        AxisVMRigidBodies RigidBodies { get; }

        AxisVMDiaphragm Diaphragm { get; }

        AxisVMEdgeConnections EdgeConnections { get; }

        AxisVMLinkElements LinkElements { get; }

        AxisVMXLAMpanels XLAMpanels { get; }

        AxisVMSpringParams SpringParams { get; }

        AxisVMVirtualBeams VirtualBeams { get; }

        AxisVMWindLoad WindLoad { get; }

        AxisVMMovingLoads MovingLoads { get; }

        AxisVMStoreys Storeys { get; }

        AxisVMSeismicStoreys SeismicStoreys { get; }

        AxisVMCustomParts CustomParts { get; }

        AxisVMSteelDesignMembers SteelDesignMembers { get; }

        AxisVMTimberDesignMembers TimberDesignMembers { get; }

        AxisVMCrossSectionOptimization SteelCrossSectionOptimization { get; }

        AxisVMCrossSectionOptimization TimberCrossSectionOptimization { get; }

        AxisVMSettings Settings { get; }

        AxisVMWindows Windows { get; }

        AxisVMCalculation Calculation { get; }

        IAxisVMResults Results { get; }

        IAxisVMEnvelopes Envelopes { get; }

        string FileName { [return: MarshalAs(UnmanagedType.BStr)] get; }

        ELongBoolean NeedsSaving { get; }

        ELongBoolean LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        ELongBoolean SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] ELongBoolean SaveResults);

        /// <summary>
        /// BeginUpdate and EndUpdate bracket a batch of changes, so AxisVM redraws once at the end.
        /// </summary>
        int BeginUpdate();

        int EndUpdate();

        int Refresh();

        int FitInView();
    }

    /// <summary>
    /// Coclass interface of the model.
    /// </summary>
    public interface AxisVMModel : IAxisVMModel
    {
    }

    /// <summary>
    /// Runs the analyses of a model.
    /// </summary>
    public interface IAxisVMCalculation
    {
        ELongBoolean LinearAnalysis([In] ECalculationUserInteraction UserInteraction);

        /// <summary>
        /// The _V162 analyses take their settings by ref and give back the errors found as text in
        /// Errors.
        /// </summary>
        ELongBoolean Vibration2_V162([In, Out] ref RVibration_V162 Vibration, [In] ECalculationUserInteraction UserInteraction, [In] ELongBoolean ShowErrors, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Errors);

        ELongBoolean NonLinearVibration2_V162([In, Out] ref RVibration_V162 Vibration, [In] ECalculationUserInteraction UserInteraction, [In] ELongBoolean ShowErrors, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Errors);

        ELongBoolean Buckling2_V162([In, Out] ref RBuckling_V162 Buckling, [In] ECalculationUserInteraction UserInteraction, [In] ELongBoolean ShowErrors, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Errors);

        ELongBoolean NonLinearAnalysis2_V162([In, Out] ref RNonLinearAnalysis_V162 NonLinearAnalysis, [In] ECalculationUserInteraction UserInteraction, [In] ELongBoolean ShowErrors, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Errors);
    }

    /// <summary>
    /// Coclass interface of the calculation.
    /// </summary>
    public interface AxisVMCalculation : IAxisVMCalculation
    {
    }
}
