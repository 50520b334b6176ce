// Interop.AxisVM: results of the analyses, with the members that GrassHopperToAxisVM calls.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AxisVM
{
    /// <summary>
    /// The results of a model.
    /// </summary>
    public interface IAxisVMResults
    {
        /// <summary>
        /// Read-only sub-object that holds the displacement queries; with no setter, callers get it
        /// afresh through this getter and set its DisplacementSystem and EnvelopeUID on it.
        /// </summary>
        IAxisVMDisplacements Displacements { get; }

        /// <summary>
        /// Read-only sub-object for internal force queries; its EnvelopeUID property belongs to it
        /// alone and is separate from the EnvelopeUID of the other sub-objects.
        /// </summary>
        IAxisVMForces Forces { get; }

        /// <summary>
        /// Read-only sub-object for stress queries, including the XLAM surface stresses and
        /// efficiencies; IndependentStressPoints and EnvelopeUID are set on the object returned
        /// here.
        /// </summary>
        IAxisVMStresses Stresses { get; }

        /// <summary>
        /// Read-only sub-object for calculated reinforcement; besides EnvelopeUID it carries
        /// AnalysisType, Component and LoadLevel as settable properties.
        /// </summary>
        IAxisVMCalculatedReinforcement CalculatedReinforcement { get; }

        /// <summary>
        /// Crack widths from actual reinforcement. CalcCrackWidth below has a different interface
        /// type with exactly the same member signatures, so picking the wrong getter still
        /// compiles.
        /// </summary>
        IAxisVMCrackWidth CrackWidth { get; }

        /// <summary>
        /// Same member list as CrackWidth, so code written against one sub-object reads the other
        /// without changes except for the getter used.
        /// </summary>
        IAxisVMCalcCrackWidth CalcCrackWidth { get; }

        /// <summary>
        /// Read-only sub-object for shear capacity; unlike the other sub-objects it also exposes a
        /// settable MinMaxType property.
        /// </summary>
        IAxisVMShearCapacity ShearCapacity { get; }

        /// <summary>
        /// Tells in IsValid whether the results of the analysis for the given case are up to date.
        /// </summary>
        int GetResultsValid([In] EAnalysisType AnalysisType, [In] int ResultCase, [In, Out] ref ELongBoolean IsValid);

        /// <summary>
        /// Result cases are counted per analysis type, and the ResultCase arguments of the members
        /// below come paired with an AnalysisType in the same way; the count is the return value
        /// itself.
        /// </summary>
        [SpecialName]
        int get_ResultCaseCount([In] EAnalysisType AnalysisType);

        /// <summary>
        /// Gives the load case of a result case, both as the result and in LoadCaseId; when the
        /// result case is not a load case, the result is -100003 (ask get_LoadCombinationId) and
        /// LoadCaseId is 0.
        /// </summary>
        [SpecialName]
        int get_LoadCaseId([In] EAnalysisType AnalysisType, [In] int ResultCase, out int LoadCaseId);

        /// <summary>
        /// Takes the same AnalysisType and ResultCase pair as get_LoadCaseId but has no out
        /// parameter: the return value is the whole answer.
        /// </summary>
        [SpecialName]
        int get_LoadCombinationId([In] EAnalysisType AnalysisType, [In] int ResultCase);

        /// <summary>
        /// Counted for one analysis type and result case; the count comes back as the return value
        /// rather than through a ref argument as in GetResultsValid.
        /// </summary>
        [SpecialName]
        int get_LoadLevelCount([In] EAnalysisType AnalysisType, [In] int ResultCase);

        /// <summary>
        /// Same shape as get_LoadLevelCount: analysis type and result case in, count out as the
        /// return value.
        /// </summary>
        [SpecialName]
        int get_ModeShapeCount([In] EAnalysisType AnalysisType, [In] int ResultCase);

        /// <summary>
        /// The settings that the analysis of result case ResultCase ran with.
        /// </summary>
        int GetVibrationParameters_V162([In] int ResultCase, [In, Out] ref RVibration_V162 Vibration);

        /// <summary>
        /// Fills the same RVibration_V162 record type as GetVibrationParameters_V162; the record is
        /// passed by ref, so the caller's variable must be assigned before the call and holds the
        /// settings afterwards.
        /// </summary>
        int GetNonLinearVibrationParameters_V162([In] int ResultCase, [In, Out] ref RVibration_V162 Vibration);

        /// <summary>
        /// Buckling settings come back in an RBuckling_V162 record; like the other parameter
        /// getters here it takes only the result case, with no AnalysisType argument.
        /// </summary>
        int GetBucklingParameters_V162([In] int ResultCase, [In, Out] ref RBuckling_V162 Buckling);

        /// <summary>
        /// Nonlinear analysis settings come back in an RNonLinearAnalysis_V162 record passed by
        /// ref, so an assigned variable must be given.
        /// </summary>
        int GetNonLinearAnalysisParameters_V162([In] int ResultCase, [In, Out] ref RNonLinearAnalysis_V162 NonLinearAnalysis);
    }

    /// <summary>
    /// The model's envelopes.
    /// </summary>
    public interface IAxisVMEnvelopes
    {
        /// <summary>
        /// Size of the envelope collection; the three getters below each take an Index into it.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// The name crosses the COM boundary as a BSTR and arrives as a .NET string.
        /// </summary>
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Name([In] int Index);

        /// <summary>
        /// Gives the analysis type stored with the envelope at Index, as an EAnalysisType.
        /// </summary>
        [SpecialName]
        EAnalysisType get_AnalysisType([In] int Index);

        /// <summary>
        /// The result calls take this UID, not the Index: either set it on a sub-object's
        /// EnvelopeUID property or pass it to the calls that have an EnvelopeUID parameter.
        /// </summary>
        [SpecialName]
        int get_EnvelopeUID([In] int Index);
    }

    /// <summary>
    /// Displacement results. Each result comes in four forms: by load case, by load combination
    /// (with the load level, mode shape or time step), for an envelope (with MinMaxType) and for
    /// the critical combination (with CombinationType). Id is the element index; Component selects
    /// the result component; the GetAll... calls give the results of every element in arrays of
    /// records. A negative return value is an error code.
    /// </summary>
    public interface IAxisVMDisplacements
    {
        /// <summary>
        /// Values and PositionsX are in/out references, so the call can hand back new arrays; read
        /// both from the caller's variables afterwards. Id picks the member and Option is passed
        /// straight through as an ELongBoolean.
        /// </summary>
        int GetMemberDisplacementsByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Same argument list as the load case form, with LoadCombinationId in place of LoadCaseId.
        /// </summary>
        int GetMemberDisplacementsByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Unlike the other envelope forms in this interface, this one takes EnvelopeUID as an
        /// argument and returns two extra arrays, ResultInteraction and ResultTemp, besides Values
        /// and PositionsX; Component comes before Option here.
        /// </summary>
        int GetEnvelopeMemberDisplacements([In] int Id, [In] int EnvelopeUID, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] EDisplacement Component, [In] ELongBoolean Option, [In, Out] ref Array Values, [In, Out] ref Array ResultInteraction, [In, Out] ref Array ResultTemp, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Component precedes Option in this member form, while the line and nodal critical forms
        /// below put Option first, so positional arguments must follow each signature.
        /// </summary>
        int GetCriticalMemberDisplacements([In] int Id, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] EDisplacement Component, [In] ELongBoolean Option, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Line counterpart of the member load case form, with the same Values and PositionsX
        /// arrays handed back by reference.
        /// </summary>
        int GetLineDisplacementsByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Same as the line load case form with LoadCombinationId in place of LoadCaseId.
        /// </summary>
        int GetLineDisplacementsByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// No EnvelopeUID argument here, so the envelope read is not chosen per call; Option comes
        /// before Component.
        /// </summary>
        int GetEnvelopeLineDisplacements([In] int Id, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In] EDisplacement Component, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Critical line form; argument order is MinMaxType, CombinationType, AnalysisType, Option,
        /// Component.
        /// </summary>
        int GetCriticalLineDisplacements([In] int Id, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In] EDisplacement Component, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Single-section variant: SectionIndex picks one section of line Id, and the values come
        /// back in one RDisplacementValues record, the position in PositionX and the combination
        /// text in Combination, all by reference.
        /// </summary>
        int GetEnvelopeLineDisplacement([In] int Id, [In] int SectionIndex, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In] EDisplacement Component, [In, Out] ref RDisplacementValues Values, [In, Out] ref double PositionX, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Critical counterpart of the single-section form, with CombinationType after MinMaxType;
        /// outputs are the same three references.
        /// </summary>
        int GetCriticalLineDisplacement([In] int Id, [In] int SectionIndex, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In] EDisplacement Component, [In, Out] ref RDisplacementValues Values, [In, Out] ref double PositionX, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Nodal form: one RDisplacementValues record per call plus a Combination string, which is
        /// marshaled as a BSTR by reference, so a string variable must be passed for the call to
        /// overwrite.
        /// </summary>
        int GetNodalDisplacementByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In, Out] ref RDisplacementValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Same outputs as the nodal load case form, selected by LoadCombinationId.
        /// </summary>
        int GetNodalDisplacementByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In, Out] ref RDisplacementValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Nodal envelope form with Component as an EDisplacement; the record and combination text
        /// come back by reference.
        /// </summary>
        int GetEnvelopeNodalDisplacement([In] int Id, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In] EDisplacement Component, [In, Out] ref RDisplacementValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Nodal critical form; outputs match the envelope form.
        /// </summary>
        int GetCriticalNodalDisplacement([In] int Id, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In] EDisplacement Component, [In, Out] ref RDisplacementValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// All-nodes variant: a single Values array replaces the per-node record, so neither Id nor
        /// a Combination string is passed.
        /// </summary>
        int GetAllNodalDisplacementsByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In, Out] ref Array Values);

        /// <summary>
        /// All-nodes results for a load combination, returned in one Values array.
        /// </summary>
        int GetAllNodalDisplacementsByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In, Out] ref Array Values);

        /// <summary>
        /// All-nodes envelope results; MinMaxType and Component choose what each entry holds.
        /// </summary>
        int GetAllEnvelopeNodalDisplacements([In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In] EDisplacement Component, [In, Out] ref Array Values);

        /// <summary>
        /// All-nodes critical results, with CombinationType added to the envelope arguments.
        /// </summary>
        int GetAllCriticalNodalDisplacements([In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In] EDisplacement Component, [In, Out] ref Array Values);

        /// <summary>
        /// Line results for every line: SectionCount comes back beside Values and PositionsX, all
        /// three by reference.
        /// </summary>
        int GetAllLineDisplacementsByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Same three output arrays as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllLineDisplacementsByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Envelope form for all lines; no EnvelopeUID argument, and the same three arrays are
        /// handed back.
        /// </summary>
        int GetAllEnvelopeLineDisplacements([In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In] EDisplacement Component, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Critical form for all lines; arguments run MinMaxType, CombinationType, AnalysisType,
        /// Option, Component before the arrays.
        /// </summary>
        int GetAllCriticalLineDisplacements([In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In] EDisplacement Component, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Member results for every member, with the same SectionCount, Values and PositionsX
        /// arrays as the all-lines form.
        /// </summary>
        int GetAllMemberDisplacementsByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Same as the all-members load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllMemberDisplacementsByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Envelope form for all members; unlike the single-member envelope form it has no
        /// EnvelopeUID argument and no interaction or temperature arrays.
        /// </summary>
        int GetAllEnvelopeMemberDisplacements([In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In] EDisplacement Component, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Critical form for all members, with the same three output arrays.
        /// </summary>
        int GetAllCriticalMemberDisplacements([In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELongBoolean Option, [In] EDisplacement Component, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Settable EDisplacementSystem held on this sub-object; it is not an argument of any
        /// displacement call, so it is set before the queries are made.
        /// </summary>
        EDisplacementSystem DisplacementSystem { get; set; }

        /// <summary>
        /// The envelope that the envelope queries read.
        /// </summary>
        int EnvelopeUID { get; set; }
    }

    /// <summary>
    /// Internal force results. Each result comes in four forms: by load case, by load combination
    /// (with the load level, mode shape or time step), for an envelope (with MinMaxType) and for
    /// the critical combination (with CombinationType). Id is the element index; Component selects
    /// the result component; the GetAll... calls give the results of every element in arrays of
    /// records. A negative return value is an error code.
    /// </summary>
    public interface IAxisVMForces
    {
        /// <summary>
        /// Surface forces of every element for a load case come back in one Values array; unlike
        /// the displacement calls there is no Option argument.
        /// </summary>
        int GetAllSurfaceForcesByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values);

        /// <summary>
        /// Same as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllSurfaceForcesByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values);

        /// <summary>
        /// Component is an ESurfaceForce; there is no EnvelopeUID argument, so the envelope comes
        /// from the EnvelopeUID property at the end of this interface.
        /// </summary>
        int GetAllEnvelopeSurfaceForces([In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ESurfaceForce Component, [In, Out] ref Array Values);

        /// <summary>
        /// Critical surface forces of every element, with CombinationType after MinMaxType.
        /// </summary>
        int GetAllCriticalSurfaceForces([In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ESurfaceForce Component, [In, Out] ref Array Values);

        /// <summary>
        /// Member forces come back in three arrays, Values, PositionsX and Values2, in that order;
        /// all three are in/out references.
        /// </summary>
        int GetAllMemberForcesByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array PositionsX, [In, Out] ref Array Values2);

        /// <summary>
        /// Same three arrays as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllMemberForcesByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array PositionsX, [In, Out] ref Array Values2);

        /// <summary>
        /// Component is an ELineForce, the same enum the line force calls take.
        /// </summary>
        int GetAllEnvelopeMemberForces([In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELineForce Component, [In, Out] ref Array Values, [In, Out] ref Array PositionsX, [In, Out] ref Array Values2);

        /// <summary>
        /// Critical member forces with the same three output arrays.
        /// </summary>
        int GetAllCriticalMemberForces([In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELineForce Component, [In, Out] ref Array Values, [In, Out] ref Array PositionsX, [In, Out] ref Array Values2);

        /// <summary>
        /// Surface support forces of every element in one Values array.
        /// </summary>
        int GetAllSurfaceSupportForcesByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values);

        /// <summary>
        /// Same as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllSurfaceSupportForcesByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values);

        /// <summary>
        /// Component is an ESurfaceSupportForce.
        /// </summary>
        int GetAllEnvelopeSurfaceSupportForces([In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ESurfaceSupportForce Component, [In, Out] ref Array Values);

        /// <summary>
        /// Critical surface support forces of every element.
        /// </summary>
        int GetAllCriticalSurfaceSupportForces([In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ESurfaceSupportForce Component, [In, Out] ref Array Values);

        /// <summary>
        /// Per-element form: one RSurfaceSupportForces record by reference and no Combination
        /// string.
        /// </summary>
        int GetSurfaceSupportForcesByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RSurfaceSupportForces Values);

        /// <summary>
        /// Same record as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetSurfaceSupportForcesByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RSurfaceSupportForces Values);

        /// <summary>
        /// Envelope form for one element; MinMaxType and Component choose the result.
        /// </summary>
        int GetEnvelopeSurfaceSupportForces([In] int Id, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ESurfaceSupportForce Component, [In, Out] ref RSurfaceSupportForces Values);

        /// <summary>
        /// Critical form for one element.
        /// </summary>
        int GetCriticalSurfaceSupportForces([In] int Id, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ESurfaceSupportForce Component, [In, Out] ref RSurfaceSupportForces Values);

        /// <summary>
        /// Single-point form: SurfaceVertexType with LineId chooses the point, and the record type
        /// is RSurfaceSupportForceValues, not the RSurfaceSupportForces of the per-element forms;
        /// Combination comes back as a BSTR.
        /// </summary>
        int GetEnvelopeSurfaceSupportForce([In] int Id, [In] ESurfaceVertexType SurfaceVertexType, [In] int LineId, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ESurfaceSupportForce Component, [In, Out] ref RSurfaceSupportForceValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Critical single-point form, same outputs as the envelope one.
        /// </summary>
        int GetCriticalSurfaceSupportForce([In] int Id, [In] ESurfaceVertexType SurfaceVertexType, [In] int LineId, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ESurfaceSupportForce Component, [In, Out] ref RSurfaceSupportForceValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Nodal support force of one node as an RNodalSupportForceValues record plus the
        /// Combination string, both by reference.
        /// </summary>
        int GetNodalSupportForceByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RNodalSupportForceValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Same outputs as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetNodalSupportForceByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RNodalSupportForceValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Component is an ENodalSupportForce.
        /// </summary>
        int GetEnvelopeNodalSupportForce([In] int Id, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ENodalSupportForce Component, [In, Out] ref RNodalSupportForceValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Critical nodal support force with the same outputs.
        /// </summary>
        int GetCriticalNodalSupportForce([In] int Id, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ENodalSupportForce Component, [In, Out] ref RNodalSupportForceValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Named with "Members" in the plural, unlike the GetAllMemberSupportForces calls further
        /// down; results come back in Values and PositionsX.
        /// </summary>
        int GetMembersSupportForcesByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Same arrays as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetMembersSupportForcesByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Component is an ELineSupportForce.
        /// </summary>
        int GetEnvelopeMembersSupportForces([In] int Id, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELineSupportForce Component, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Critical member support forces with the same two arrays.
        /// </summary>
        int GetCriticalMembersSupportForces([In] int Id, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELineSupportForce Component, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Single-section form: SectionIndex picks the section, and the values come back in an
        /// RLineSupportForceValues record with PositionX and Combination.
        /// </summary>
        int GetEnvelopeLineSupportForce([In] int Id, [In] int SectionIndex, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELineSupportForce Component, [In, Out] ref RLineSupportForceValues Values, [In, Out] ref double PositionX, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Critical single-section form, with CombinationType after MinMaxType.
        /// </summary>
        int GetCriticalLineSupportForce([In] int Id, [In] int SectionIndex, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELineSupportForce Component, [In, Out] ref RLineSupportForceValues Values, [In, Out] ref double PositionX, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// The result array of the link element calls is named Values2, not Values.
        /// </summary>
        int GetAllLinkElementForcesByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values2);

        /// <summary>
        /// Same as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllLinkElementForcesByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values2);

        /// <summary>
        /// Component is an ELinkElementForce.
        /// </summary>
        int GetAllEnvelopeLinkElementForces([In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELinkElementForce Component, [In, Out] ref Array Values2);

        /// <summary>
        /// Critical link element forces, again handed back in Values2.
        /// </summary>
        int GetAllCriticalLinkElementForces([In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELinkElementForce Component, [In, Out] ref Array Values2);

        /// <summary>
        /// The nodal support force arrays are also named Values2.
        /// </summary>
        int GetAllNodalSupportForcesByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values2);

        /// <summary>
        /// Same as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllNodalSupportForcesByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values2);

        /// <summary>
        /// Component is an ENodalSupportForce.
        /// </summary>
        int GetAllEnvelopeNodalSupportForces([In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ENodalSupportForce Component, [In, Out] ref Array Values2);

        /// <summary>
        /// Critical nodal support forces of every node.
        /// </summary>
        int GetAllCriticalNodalSupportForces([In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ENodalSupportForce Component, [In, Out] ref Array Values2);

        /// <summary>
        /// Edge connection forces of every connection in one Values array.
        /// </summary>
        int GetAllEdgeConnectionForcesByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values);

        /// <summary>
        /// Same as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllEdgeConnectionForcesByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values);

        /// <summary>
        /// Component is an EEdgeConnectionForce.
        /// </summary>
        int GetAllEnvelopeEdgeConnectionForces([In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] EEdgeConnectionForce Component, [In, Out] ref Array Values);

        /// <summary>
        /// Critical edge connection forces.
        /// </summary>
        int GetAllCriticalEdgeConnectionForces([In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] EEdgeConnectionForce Component, [In, Out] ref Array Values);

        /// <summary>
        /// Spring forces come back in Values together with a LineIds array, both by reference.
        /// </summary>
        int GetAllSpringForcesByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array LineIds);

        /// <summary>
        /// Same two arrays as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllSpringForcesByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array LineIds);

        /// <summary>
        /// Component is an ESpringForce.
        /// </summary>
        int GetAllEnvelopeSpringForces([In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ESpringForce Component, [In, Out] ref Array Values, [In, Out] ref Array LineIds);

        /// <summary>
        /// Critical spring forces with Values and LineIds.
        /// </summary>
        int GetAllCriticalSpringForces([In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ESpringForce Component, [In, Out] ref Array Values, [In, Out] ref Array LineIds);

        /// <summary>
        /// Line forces of every line come back as SectionCount, Values and PositionsX.
        /// </summary>
        int GetAllLineForcesByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Same three arrays as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllLineForcesByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Component is an ELineForce, shared with the member force calls.
        /// </summary>
        int GetAllEnvelopeLineForces([In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELineForce Component, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Critical line forces with the same three arrays.
        /// </summary>
        int GetAllCriticalLineForces([In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELineForce Component, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Here Component is a ref double that carries the gap force back, not an enum choosing a
        /// component.
        /// </summary>
        int GetGapForceByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref double Component, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Same as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetGapForceByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref double Component, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// The envelope gap form has no enum selector; the force comes back in the ref double
        /// Component.
        /// </summary>
        int GetEnvelopeGapForce([In] int Id, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In, Out] ref double Component, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Critical gap form, again with the force in Component.
        /// </summary>
        int GetCriticalGapForce([In] int Id, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In, Out] ref double Component, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Gap forces of every gap in Values, with GapIds handed back alongside.
        /// </summary>
        int GetAllGapForcesByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array GapIds);

        /// <summary>
        /// Same two arrays as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllGapForcesByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array GapIds);

        /// <summary>
        /// Envelope form for every gap, with no component selector.
        /// </summary>
        int GetAllEnvelopeGapForces([In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array GapIds);

        /// <summary>
        /// Critical form for every gap.
        /// </summary>
        int GetAllCriticalGapForces([In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array GapIds);

        /// <summary>
        /// Member support forces of every member as SectionCount, Values and PositionsX.
        /// </summary>
        int GetAllMemberSupportForcesByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Same three arrays as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllMemberSupportForcesByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Component is an ELineSupportForce.
        /// </summary>
        int GetAllEnvelopeMemberSupportForces([In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELineSupportForce Component, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Critical member support forces with the same three arrays.
        /// </summary>
        int GetAllCriticalMemberSupportForces([In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELineSupportForce Component, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// The int named Values is an input here; the force record comes back in Values2 as an
        /// RLinkElementForces, followed by the Combination string.
        /// </summary>
        int GetEnvelopeLinkElementForces([In] int Id, [In] int Values, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELinkElementForce Component, [In, Out] ref RLinkElementForces Values2, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Same input and output names as the envelope form, with CombinationType added.
        /// </summary>
        int GetCriticalLinkElementForces([In] int Id, [In] int Values, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELinkElementForce Component, [In, Out] ref RLinkElementForces Values2, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// In the load case and combination forms the record parameter is named Values, while the
        /// envelope and critical forms above call it Values2.
        /// </summary>
        int GetLinkElementForcesByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RLinkElementForces Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Same record and string as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetLinkElementForcesByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RLinkElementForces Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Spring force of one spring as an RSpringForceValues record plus the Combination string.
        /// </summary>
        int GetSpringForceByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RSpringForceValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Same outputs as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetSpringForceByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RSpringForceValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Envelope spring force with Component as an ESpringForce.
        /// </summary>
        int GetEnvelopeSpringForce([In] int Id, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ESpringForce Component, [In, Out] ref RSpringForceValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Critical spring force with the same outputs.
        /// </summary>
        int GetCriticalSpringForce([In] int Id, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ESpringForce Component, [In, Out] ref RSpringForceValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Surface forces of one element as an RSurfaceForces record; no Combination string is
        /// returned.
        /// </summary>
        int GetSurfaceForcesByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RSurfaceForces Values);

        /// <summary>
        /// Same record as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetSurfaceForcesByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RSurfaceForces Values);

        /// <summary>
        /// Envelope form for one element with an ESurfaceForce component.
        /// </summary>
        int GetEnvelopeSurfaceForces([In] int Id, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ESurfaceForce Component, [In, Out] ref RSurfaceForces Values);

        /// <summary>
        /// Critical form for one element.
        /// </summary>
        int GetCriticalSurfaceForces([In] int Id, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ESurfaceForce Component, [In, Out] ref RSurfaceForces Values);

        /// <summary>
        /// Single-point form: SurfaceVertexType and SetId choose the point, and the result is an
        /// RSurfaceForceValues record with the Combination text.
        /// </summary>
        int GetEnvelopeSurfaceForce([In] int Id, [In] ESurfaceVertexType SurfaceVertexType, [In] int SetId, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ESurfaceForce Component, [In, Out] ref RSurfaceForceValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Critical single-point form with the same outputs.
        /// </summary>
        int GetCriticalSurfaceForce([In] int Id, [In] ESurfaceVertexType SurfaceVertexType, [In] int SetId, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ESurfaceForce Component, [In, Out] ref RSurfaceForceValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Forces of one member in Values and PositionsX; there is no Values2 here, unlike the
        /// all-members calls.
        /// </summary>
        int GetMemberForcesByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Same two arrays as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetMemberForcesByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// This envelope form takes EnvelopeUID as an argument and hands back two more arrays,
        /// CombinationId and Locations, beyond Values and PositionsX.
        /// </summary>
        int GetEnvelopeMemberForces([In] int Id, [In] int EnvelopeUID, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELineForce Component, [In, Out] ref Array Values, [In, Out] ref Array PositionsX, [In, Out] ref Array CombinationId, [In, Out] ref Array Locations);

        /// <summary>
        /// Critical member forces with only Values and PositionsX.
        /// </summary>
        int GetCriticalMemberForces([In] int Id, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELineForce Component, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Line forces of one line; the second array is Locations, not PositionsX.
        /// </summary>
        int GetLineForcesByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array Locations);

        /// <summary>
        /// Same arrays as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetLineForcesByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array Locations);

        /// <summary>
        /// Envelope form for one line, with Values and Locations.
        /// </summary>
        int GetEnvelopeLineForces([In] int Id, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELineForce Component, [In, Out] ref Array Values, [In, Out] ref Array Locations);

        /// <summary>
        /// Critical form for one line with the same arrays.
        /// </summary>
        int GetCriticalLineForces([In] int Id, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELineForce Component, [In, Out] ref Array Values, [In, Out] ref Array Locations);

        /// <summary>
        /// The second int is LineId; the result is one RLineForceValues record with PositionX and
        /// Combination.
        /// </summary>
        int GetEnvelopeLineForce([In] int Id, [In] int LineId, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELineForce Component, [In, Out] ref RLineForceValues Values, [In, Out] ref double PositionX, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Critical single-value form with the same outputs.
        /// </summary>
        int GetCriticalLineForce([In] int Id, [In] int LineId, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELineForce Component, [In, Out] ref RLineForceValues Values, [In, Out] ref double PositionX, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Edge connection forces of one connection as an REdgeConnectionForces record plus the
        /// Combination string.
        /// </summary>
        int GetEdgeConnectionForcesByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref REdgeConnectionForces Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Same outputs as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetEdgeConnectionForcesByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref REdgeConnectionForces Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// As in the link element envelope form, the int named Values is an input and the record
        /// comes back in Values2.
        /// </summary>
        int GetEnvelopeEdgeConnectionForces([In] int Id, [In] int Values, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] EEdgeConnectionForce Component, [In, Out] ref REdgeConnectionForces Values2, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Critical counterpart, with the record again in Values2.
        /// </summary>
        int GetCriticalEdgeConnectionForces([In] int Id, [In] int Values, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] EEdgeConnectionForce Component, [In, Out] ref REdgeConnectionForces Values2, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Envelope chosen for the force calls that take no EnvelopeUID argument; it is held on
        /// this sub-object, apart from the other sub-objects' properties.
        /// </summary>
        int EnvelopeUID { get; set; }
    }

    /// <summary>
    /// Stress results. Each result comes in four forms: by load case, by load combination (with the
    /// load level, mode shape or time step), for an envelope (with MinMaxType) and for the critical
    /// combination (with CombinationType). Id is the element index; Component selects the result
    /// component; the GetAll... calls give the results of every element in arrays of records. A
    /// negative return value is an error code.
    /// </summary>
    public interface IAxisVMStresses
    {
        /// <summary>
        /// XLAM surface efficiencies of every element for a load case in one Values array.
        /// </summary>
        int GetAllXLAMSurfaceEfficienciesByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values);

        /// <summary>
        /// Same as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllXLAMSurfaceEfficienciesByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values);

        /// <summary>
        /// The XLAM envelope calls take EnvelopeUID as their first argument, unlike most envelope
        /// calls here.
        /// </summary>
        int GetAllEnvelopeXLAMSurfaceEfficiencies([In] int EnvelopeUID, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] EXLAMSurfaceEfficiency Component, [In, Out] ref Array Values);

        /// <summary>
        /// Critical XLAM efficiencies; no EnvelopeUID argument.
        /// </summary>
        int GetAllCriticalXLAMSurfaceEfficiencies([In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] EXLAMSurfaceEfficiency Component, [In, Out] ref Array Values);

        /// <summary>
        /// XLAM surface stresses of every element in one Values array.
        /// </summary>
        int GetAllXLAMSurfaceStressesByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values);

        /// <summary>
        /// Same as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllXLAMSurfaceStressesByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values);

        /// <summary>
        /// Envelope form with an EnvelopeUID argument and an EXLAMSurfaceStress component.
        /// </summary>
        int GetAllEnvelopeXLAMSurfaceStresses([In] int EnvelopeUID, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] EXLAMSurfaceStress Component, [In, Out] ref Array Values);

        /// <summary>
        /// Critical XLAM stresses of every element.
        /// </summary>
        int GetAllCriticalXLAMSurfaceStresses([In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] EXLAMSurfaceStress Component, [In, Out] ref Array Values);

        /// <summary>
        /// Single-line form: the second int is PointCount, and the result is one RLineStressValues
        /// record with PositionX and Combination.
        /// </summary>
        int GetEnvelopeLineStress([In] int Id, [In] int PointCount, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELineStress Component, [In, Out] ref RLineStressValues Values, [In, Out] ref double PositionX, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Critical counterpart, same outputs.
        /// </summary>
        int GetCriticalLineStress([In] int Id, [In] int PointCount, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELineStress Component, [In, Out] ref RLineStressValues Values, [In, Out] ref double PositionX, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// The record is an out parameter, so the caller's variable need not be assigned first,
        /// unlike the ref records of most calls here.
        /// </summary>
        int GetXLAMSurfaceStressesByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, out RXLAMSurfaceStresses Values);

        /// <summary>
        /// Same out record as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetXLAMSurfaceStressesByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, out RXLAMSurfaceStresses Values);

        /// <summary>
        /// Envelope form with EnvelopeUID as an argument, also returning the record through out.
        /// </summary>
        int GetEnvelopeXLAMSurfaceStresses([In] int Id, [In] int EnvelopeUID, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] EXLAMSurfaceStress Component, out RXLAMSurfaceStresses Values);

        /// <summary>
        /// Critical form, with the record through out.
        /// </summary>
        int GetCriticalXLAMSurfaceStresses([In] int Id, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] EXLAMSurfaceStress Component, out RXLAMSurfaceStresses Values);

        /// <summary>
        /// Takes LoadCaseOrCombinationId where the sibling envelope forms take EnvelopeUID; the
        /// point is chosen by SurfaceVertexType and MidLineId.
        /// </summary>
        int GetEnvelopeXLAMSurfaceStress2([In] int Id, [In] int LoadCaseOrCombinationId, [In] ESurfaceVertexType SurfaceVertexType, [In] int MidLineId, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] EXLAMSurfaceStress Component, [In, Out] ref RXLAMSurfaceStressValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Critical counterpart with no id besides the element Id; outputs are an
        /// RXLAMSurfaceStressValues record and Combination.
        /// </summary>
        int GetCriticalXLAMSurfaceStress2([In] int Id, [In] ESurfaceVertexType SurfaceVertexType, [In] int MidLineId, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] EXLAMSurfaceStress Component, [In, Out] ref RXLAMSurfaceStressValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Envelope single-point form with EnvelopeUID and SetId; the record is an
        /// RXLAMSurfaceEfficiencyValues.
        /// </summary>
        int GetEnvelopeXLAMSurfaceEfficiency2([In] int Id, [In] int EnvelopeUID, [In] ESurfaceVertexType SurfaceVertexType, [In] int SetId, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] EXLAMSurfaceEfficiency Component, [In, Out] ref RXLAMSurfaceEfficiencyValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Critical single-point form with the same outputs.
        /// </summary>
        int GetCriticalXLAMSurfaceEfficiency2([In] int Id, [In] ESurfaceVertexType SurfaceVertexType, [In] int SetId, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] EXLAMSurfaceEfficiency Component, [In, Out] ref RXLAMSurfaceEfficiencyValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Stresses of one line in Values and PositionsX.
        /// </summary>
        int GetLineStressesByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Same arrays as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetLineStressesByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Envelope form for one line with an ELineStress component.
        /// </summary>
        int GetEnvelopeLineStresses([In] int Id, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELineStress Component, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Critical form for one line.
        /// </summary>
        int GetCriticalLineStresses([In] int Id, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELineStress Component, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Surface stresses of every element in one Values array.
        /// </summary>
        int GetAllSurfaceStressesByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values);

        /// <summary>
        /// Same as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllSurfaceStressesByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values);

        /// <summary>
        /// Component is an ESurfaceStress.
        /// </summary>
        int GetAllEnvelopeSurfaceStresses([In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ESurfaceStress Component, [In, Out] ref Array Values);

        /// <summary>
        /// The second selector is an EVariabilityType here, where most critical forms take an
        /// ECombinationType.
        /// </summary>
        int GetAllCriticalSurfaceStresses([In] EMinMaxType MinMaxType, [In] EVariabilityType VariabilityType, [In] EAnalysisType AnalysisType, [In] ESurfaceStress Component, [In, Out] ref Array Values);

        /// <summary>
        /// Member stress arrays come in the order Values, Values2, PositionsX, which differs from
        /// the member force calls' Values, PositionsX, Values2.
        /// </summary>
        int GetAllMemberStressesByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array Values2, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Same three arrays as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllMemberStressesByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array Values2, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Envelope form for every member with an ELineStress component.
        /// </summary>
        int GetAllEnvelopeMemberStresses([In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELineStress Component, [In, Out] ref Array Values, [In, Out] ref Array Values2, [In, Out] ref Array PositionsX);

        /// <summary>
        /// This critical form also takes an EVariabilityType rather than an ECombinationType.
        /// </summary>
        int GetAllCriticalMemberStresses([In] EMinMaxType MinMaxType, [In] EVariabilityType VariabilityType, [In] EAnalysisType AnalysisType, [In] ELineStress Component, [In, Out] ref Array Values, [In, Out] ref Array Values2, [In, Out] ref Array PositionsX);

        /// <summary>
        /// XLAM efficiencies of one element as an RXLAMSurfaceEfficiencies record by reference.
        /// </summary>
        int GetXLAMSurfaceEfficienciesByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RXLAMSurfaceEfficiencies Values);

        /// <summary>
        /// Same record as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetXLAMSurfaceEfficienciesByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RXLAMSurfaceEfficiencies Values);

        /// <summary>
        /// Envelope form taking EnvelopeUID as an argument.
        /// </summary>
        int GetEnvelopeXLAMSurfaceEfficiencies([In] int Id, [In] int EnvelopeUID, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] EXLAMSurfaceEfficiency Component, [In, Out] ref RXLAMSurfaceEfficiencies Values);

        /// <summary>
        /// Critical form with an EVariabilityType selector.
        /// </summary>
        int GetCriticalXLAMSurfaceEfficiencies([In] int Id, [In] EMinMaxType MinMaxType, [In] EVariabilityType VariabilityType, [In] EAnalysisType AnalysisType, [In] EXLAMSurfaceEfficiency Component, [In, Out] ref RXLAMSurfaceEfficiencies Values);

        /// <summary>
        /// Line stresses of every line as SectionCount, Values and PositionsX.
        /// </summary>
        int GetAllLineStressesByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Same three arrays as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllLineStressesByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Envelope form for every line, with no EnvelopeUID argument.
        /// </summary>
        int GetAllEnvelopeLineStresses([In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELineStress Component, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Critical form for every line, with an ECombinationType selector.
        /// </summary>
        int GetAllCriticalLineStresses([In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELineStress Component, [In, Out] ref Array SectionCount, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Stresses of one surface element as an RSurfaceStresses record.
        /// </summary>
        int GetSurfaceStressesByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RSurfaceStresses Values);

        /// <summary>
        /// Same record as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetSurfaceStressesByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RSurfaceStresses Values);

        /// <summary>
        /// Envelope form for one element.
        /// </summary>
        int GetEnvelopeSurfaceStresses([In] int Id, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ESurfaceStress Component, [In, Out] ref RSurfaceStresses Values);

        /// <summary>
        /// Critical form for one element.
        /// </summary>
        int GetCriticalSurfaceStresses([In] int Id, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ESurfaceStress Component, [In, Out] ref RSurfaceStresses Values);

        /// <summary>
        /// Single-point form: SurfaceVertexType and PointId choose the point and
        /// SurfaceStressPosition the position; the result is an RSurfaceStressValues record with
        /// Combination.
        /// </summary>
        int GetEnvelopeSurfaceStress([In] int Id, [In] ESurfaceVertexType SurfaceVertexType, [In] int PointId, [In] ESurfaceStressPosition SurfaceStressPosition, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ESurfaceStress Component, [In, Out] ref RSurfaceStressValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Critical single-point form with the same outputs.
        /// </summary>
        int GetCriticalSurfaceStress([In] int Id, [In] ESurfaceVertexType SurfaceVertexType, [In] int PointId, [In] ESurfaceStressPosition SurfaceStressPosition, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ESurfaceStress Component, [In, Out] ref RSurfaceStressValues Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Stresses of one member in Values and PositionsX.
        /// </summary>
        int GetMemberStressesByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Same arrays as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetMemberStressesByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// This member envelope form takes EnvelopeUID as an argument.
        /// </summary>
        int GetEnvelopeMemberStresses([In] int Id, [In] int EnvelopeUID, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] ELineStress Component, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Critical member stresses with Values and PositionsX.
        /// </summary>
        int GetCriticalMemberStresses([In] int Id, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ELineStress Component, [In, Out] ref Array Values, [In, Out] ref Array PositionsX);

        /// <summary>
        /// Envelope used by the stress calls that take no EnvelopeUID argument; it is held on this
        /// sub-object.
        /// </summary>
        int EnvelopeUID { get; set; }

        /// <summary>
        /// Whether line stresses are given at independent stress points.
        /// </summary>
        ELongBoolean IndependentStressPoints { get; set; }
    }

    /// <summary>
    /// Calculated reinforcement of surfaces. Each result comes in four forms: by load case, by load
    /// combination (with the load level, mode shape or time step), for an envelope (with
    /// MinMaxType) and for the critical combination (with CombinationType). Id is the element
    /// index; Component selects the result component; the GetAll... calls give the results of every
    /// element in arrays of records. A negative return value is an error code.
    /// </summary>
    public interface IAxisVMCalculatedReinforcement
    {
        /// <summary>
        /// Reinforcement of every element comes back in Values, with a Combinations array beside
        /// it.
        /// </summary>
        int GetAllCalculatedReinforcementsByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array Combinations);

        /// <summary>
        /// Same two arrays as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllCalculatedReinforcementsByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array Combinations);

        /// <summary>
        /// Takes only AnalysisType: there is no MinMaxType or Component argument, and no
        /// EnvelopeUID either.
        /// </summary>
        int GetAllEnvelopeCalculatedReinforcements([In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array Combinations);

        /// <summary>
        /// Critical form with an EReinforcement component but no MinMaxType.
        /// </summary>
        int GetAllCriticalCalculatedReinforcements([In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] EReinforcement Component, [In, Out] ref Array Values, [In, Out] ref Array Combinations);

        /// <summary>
        /// Both the RReinforcements record and the Combination string are out parameters, so
        /// unassigned variables can be passed.
        /// </summary>
        int GetCalculatedReinforcementsByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, out RReinforcements Values, [MarshalAs(UnmanagedType.BStr)] out string Combination);

        /// <summary>
        /// Same out parameters as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetCalculatedReinforcementsByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, out RReinforcements Values, [MarshalAs(UnmanagedType.BStr)] out string Combination);

        /// <summary>
        /// Envelope form for one element with only Id and AnalysisType as inputs.
        /// </summary>
        int GetEnvelopeCalculatedReinforcements([In] int Id, [In] EAnalysisType AnalysisType, out RReinforcements Values, [MarshalAs(UnmanagedType.BStr)] out string Combination);

        /// <summary>
        /// Critical form for one element with an EReinforcement component.
        /// </summary>
        int GetCriticalCalculatedReinforcements([In] int Id, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] EReinforcement Component, out RReinforcements Values, [MarshalAs(UnmanagedType.BStr)] out string Combination);

        /// <summary>
        /// Settable envelope UID held on this sub-object.
        /// </summary>
        int EnvelopeUID { get; set; }

        /// <summary>
        /// Settable analysis type held on this sub-object, separate from the AnalysisType argument
        /// each call takes.
        /// </summary>
        EAnalysisType AnalysisType { get; set; }

        /// <summary>
        /// Settable EReinforcement component, separate from the Component argument of the critical
        /// calls.
        /// </summary>
        EReinforcement Component { get; set; }

        /// <summary>
        /// Settable load level held on this sub-object.
        /// </summary>
        int LoadLevel { get; set; }
    }

    /// <summary>
    /// Crack width of surfaces with actual reinforcement. Each result comes in four forms: by load
    /// case, by load combination (with the load level, mode shape or time step), for an envelope
    /// (with MinMaxType) and for the critical combination (with CombinationType). Id is the element
    /// index; Component selects the result component; the GetAll... calls give the results of every
    /// element in arrays of records. A negative return value is an error code.
    /// </summary>
    public interface IAxisVMCrackWidth
    {
        /// <summary>
        /// Crack widths of every element in Values with a Combinations array.
        /// </summary>
        int GetAllCrackWidthsByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array Combinations);

        /// <summary>
        /// Same arrays as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllCrackWidthsByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array Combinations);

        /// <summary>
        /// Envelope form with AnalysisType and an ECrackWidth component, but no MinMaxType.
        /// </summary>
        int GetAllEnvelopeCrackWidths([In] EAnalysisType AnalysisType, [In] ECrackWidth Component, [In, Out] ref Array Values, [In, Out] ref Array Combinations);

        /// <summary>
        /// Critical form with CombinationType and an ECrackWidth component.
        /// </summary>
        int GetAllCriticalCrackWidths([In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ECrackWidth Component, [In, Out] ref Array Values, [In, Out] ref Array Combinations);

        /// <summary>
        /// The RCrackWidths record and Combination are ref here, not out as in the reinforcement
        /// calls, so the caller's variables must be assigned first.
        /// </summary>
        int GetCrackWidthsByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RCrackWidths Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Same outputs as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetCrackWidthsByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RCrackWidths Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Envelope form for one element with no MinMaxType.
        /// </summary>
        int GetEnvelopeCrackWidths([In] int Id, [In] EAnalysisType AnalysisType, [In] ECrackWidth Component, [In, Out] ref RCrackWidths Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Critical form for one element.
        /// </summary>
        int GetCriticalCrackWidths([In] int Id, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ECrackWidth Component, [In, Out] ref RCrackWidths Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Settable envelope UID held on this sub-object.
        /// </summary>
        int EnvelopeUID { get; set; }
    }

    /// <summary>
    /// Crack width of surfaces with calculated reinforcement. Each result comes in four forms: by
    /// load case, by load combination (with the load level, mode shape or time step), for an
    /// envelope (with MinMaxType) and for the critical combination (with CombinationType). Id is
    /// the element index; Component selects the result component; the GetAll... calls give the
    /// results of every element in arrays of records. A negative return value is an error code.
    /// </summary>
    public interface IAxisVMCalcCrackWidth
    {
        /// <summary>
        /// Same signature as the CrackWidth sub-object's call, reached through CalcCrackWidth
        /// instead.
        /// </summary>
        int GetAllCrackWidthsByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array Combinations);

        /// <summary>
        /// Same arrays as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllCrackWidthsByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array Combinations);

        /// <summary>
        /// Envelope form with no MinMaxType, as in CrackWidth.
        /// </summary>
        int GetAllEnvelopeCrackWidths([In] EAnalysisType AnalysisType, [In] ECrackWidth Component, [In, Out] ref Array Values, [In, Out] ref Array Combinations);

        /// <summary>
        /// Critical form with CombinationType and an ECrackWidth component.
        /// </summary>
        int GetAllCriticalCrackWidths([In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ECrackWidth Component, [In, Out] ref Array Values, [In, Out] ref Array Combinations);

        /// <summary>
        /// RCrackWidths record and Combination both by ref.
        /// </summary>
        int GetCrackWidthsByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RCrackWidths Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Same outputs as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetCrackWidthsByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RCrackWidths Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Envelope form for one element.
        /// </summary>
        int GetEnvelopeCrackWidths([In] int Id, [In] EAnalysisType AnalysisType, [In] ECrackWidth Component, [In, Out] ref RCrackWidths Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Critical form for one element.
        /// </summary>
        int GetCriticalCrackWidths([In] int Id, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] ECrackWidth Component, [In, Out] ref RCrackWidths Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Held on this sub-object, separate from the CrackWidth sub-object's EnvelopeUID.
        /// </summary>
        int EnvelopeUID { get; set; }
    }

    /// <summary>
    /// Shear capacity of surfaces. Each result comes in four forms: by load case, by load
    /// combination (with the load level, mode shape or time step), for an envelope (with
    /// MinMaxType) and for the critical combination (with CombinationType). Id is the element
    /// index; Component selects the result component; the GetAll... calls give the results of every
    /// element in arrays of records. A negative return value is an error code.
    /// </summary>
    public interface IAxisVMShearCapacity
    {
        /// <summary>
        /// Shear capacity of one element as an RShearCapacities record plus the Combination string,
        /// both by ref.
        /// </summary>
        int GetShearCapacitiesByLoadCaseId([In] int Id, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RShearCapacities Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Same outputs as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetShearCapacitiesByLoadCombinationId([In] int Id, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RShearCapacities Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Unlike the crack width envelope calls, this one takes MinMaxType, with an EShearCapacity
        /// component.
        /// </summary>
        int GetEnvelopeShearCapacities([In] int Id, [In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] EShearCapacity Component, [In, Out] ref RShearCapacities Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Critical form for one element.
        /// </summary>
        int GetCriticalShearCapacities([In] int Id, [In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] EShearCapacity Component, [In, Out] ref RShearCapacities Values, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Combination);

        /// <summary>
        /// Shear capacities of every element in Values with a Combinations array.
        /// </summary>
        int GetAllShearCapacitiesByLoadCaseId([In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array Combinations);

        /// <summary>
        /// Same arrays as the load case form, selected by LoadCombinationId.
        /// </summary>
        int GetAllShearCapacitiesByLoadCombinationId([In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Values, [In, Out] ref Array Combinations);

        /// <summary>
        /// Envelope form for every element with MinMaxType and an EShearCapacity component.
        /// </summary>
        int GetAllEnvelopeShearCapacities([In] EMinMaxType MinMaxType, [In] EAnalysisType AnalysisType, [In] EShearCapacity Component, [In, Out] ref Array Values, [In, Out] ref Array Combinations);

        /// <summary>
        /// Critical form for every element.
        /// </summary>
        int GetAllCriticalShearCapacities([In] EMinMaxType MinMaxType, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In] EShearCapacity Component, [In, Out] ref Array Values, [In, Out] ref Array Combinations);

        /// <summary>
        /// Settable envelope UID held on this sub-object.
        /// </summary>
        int EnvelopeUID { get; set; }

        /// <summary>
        /// Settable MinMaxType held on this sub-object, separate from the MinMaxType argument of
        /// the envelope and critical calls.
        /// </summary>
        EMinMaxType MinMaxType { get; set; }
    }
}
