// Error-code enums of the AxisVM type library (Interop.AxisVM) that the plug-in compares results with.
namespace AxisVM
{
    /// <summary>
    /// Declared without an explicit underlying type, so it is int: an int returned by a call
    /// converts to it with a cast, and the cast keeps any value, whether or not a name matches it.
    /// </summary>
    public enum ECalculatedReinforcementError
    {
    }

    /// <summary>
    /// With no named members, ToString on a value of this type gives the decimal number:
    /// (ECalculationError)5 prints as "5".
    /// </summary>
    public enum ECalculationError
    {
    }

    public enum ECrackWidthsError
    {
    }

    public enum ECrossSectionEditorError
    {
    }

    public enum ECrossSectionError
    {
    }

    public enum ECrossSectionOptimizationError
    {
    }

    public enum ECustomPartsError
    {
    }

    public enum EDiaphragmError
    {
    }

    public enum EDisplacementsError
    {
    }

    public enum EDomainsError
    {
    }

    public enum EEdgeConnectionError
    {
    }

    public enum EForcesError
    {
    }

    /// <summary>
    /// Enum.IsDefined returns false for every value of a type with no named members, so it cannot
    /// tell a known code from an unknown one here.
    /// </summary>
    public enum EGeneralError
    {
    }

    public enum ELineError
    {
    }

    public enum ELineSupportsError
    {
    }

    public enum ELinkElementError
    {
    }

    public enum ELoadCasesError
    {
    }

    public enum ELoadCombinationsError
    {
    }

    public enum ELoadPanelsError
    {
    }

    public enum ELoadsError
    {
    }

    public enum EMaterialError
    {
    }

    public enum EMembersError
    {
    }

    public enum EMembersSupportsError
    {
    }

    public enum EMovingLoadError
    {
    }

    public enum EResultsError
    {
    }

    public enum ERigidBodiesError
    {
    }

    public enum ESeismicStoreysError
    {
    }

    public enum EShearCapacitiesError
    {
    }

    public enum ESpectrumError
    {
    }

    public enum ESpringParError
    {
    }

    public enum ESteelDesignMemberError
    {
    }

    public enum EStressesError
    {
    }

    public enum ESupportError
    {
    }

    public enum ESurfacesError
    {
    }

    public enum EWindLoadError
    {
    }

    public enum EWindowsError
    {
    }

    /// <summary>
    /// Comparing with another enum type needs a cast through int first, since C# allows == only
    /// between values of the same enum type.
    /// </summary>
    public enum EXLAMpanelsError
    {
    }
}
