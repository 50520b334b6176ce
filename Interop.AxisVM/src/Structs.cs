// Records (structs) of the AxisVM type library (Interop.AxisVM) that its coclasses and the plug-in use: geometry, elements, supports, settings.
using System;

namespace AxisVM
{
    public struct RBuckling_V162
    {
        public double EigenValueConvergence;
        public double EigenVectorConvergence;
        public int Iterations;
        public int LoadCase;
        public int ModeShapes;
        public ELongBoolean OnlyPositiveEigenvalues;
    }

    public struct RBulkDomainSupport
    {
    }

    /// <summary>
    /// One element of the VT_RECORD SafeArray that IAxisVMLineSupports.BulkAdd takes. A single call
    /// adds the whole batch and fills LineSupportIds by ref. C# lays struct fields out in
    /// declaration order by default, so this order and these field types are the record the COM
    /// side reads. Reordering, inserting or retyping a field changes what every element of the
    /// array means on the other side.
    /// </summary>
    public struct RBulkLineSupport
    {
        public int DomainId1;
        public int DomainId2;
        /// <summary>
        /// LineId is the line the support sits on. The stiffness, resistance and non-linearity
        /// records here each have six components (x, xx, y, yy, z, zz), unlike the three-component
        /// XYZ records that the surface and domain foundation calls take.
        /// </summary>
        public int LineId;
        public RNonLinearity NonLinearity;
        public int ReferenceId;
        public RResistances Resistances;
        public RStiffnesses Stiffnesses;
        public ELineSupportType SupportType;
    }

    /// <summary>
    /// Has the same fields in the same order as RBulkLineSupport, except that MemberID takes the
    /// place of LineId. It is the record type of IAxisVMMembersSupports.BulkAdd. A member support
    /// made this way can be mapped back to its line supports through
    /// IAxisVMMembersSupports.GetLineSupportIds.
    /// </summary>
    public struct RBulkMemberSupport
    {
        public int DomainId1;
        public int DomainId2;
        public int MemberID;
        public RNonLinearity NonLinearity;
        public int ReferenceId;
        public RResistances Resistances;
        public RStiffnesses Stiffnesses;
        public ELineSupportType SupportType;
    }

    /// <summary>
    /// Record type of IAxisVMMembersSupports.BulkAddPasternak. It is RBulkMemberSupport with one
    /// extra double, ShearStiffness, placed between Resistances and Stiffnesses. Because that field
    /// shifts the ones after it, the two types cannot stand in for each other in a SafeArray, even
    /// though most of their fields coincide.
    /// </summary>
    public struct RBulkMemberWSSupport
    {
        public int DomainId1;
        public int DomainId2;
        public int MemberID;
        public RNonLinearity NonLinearity;
        public int ReferenceId;
        public RResistances Resistances;
        public double ShearStiffness;
        public RStiffnesses Stiffnesses;
        public ELineSupportType SupportType;
    }

    /// <summary>
    /// Record type of IAxisVMNodesSupports.BulkAdd. Besides NodeId, it holds the ids of a member,
    /// two surfaces and two domains, and three reference ids. SpringParamIndexes gives one int per
    /// component, while SupportType is an ENodalSupportType enum.
    /// </summary>
    public struct RBulkNodalSupportSpringParams
    {
        public int DomainId1;
        public int DomainId2;
        /// <summary>
        /// The isolator pair here (IsolatorD2 and IsolatorParamIndex) has a counterpart in
        /// RLineAttr_V161, where IsolatorD2 sits next to SeismicIsolatorIndex.
        /// </summary>
        public double IsolatorD2;
        public int IsolatorParamIndex;
        public int MemberID;
        public int NodeId;
        public int ReferenceId;
        public int ReferenceIdx;
        public int ReferenceIdz;
        public RSpringParamIndexes SpringParamIndexes;
        public ENodalSupportType SupportType;
        public int SurfaceId1;
        public int SurfaceId2;
    }

    /// <summary>
    /// Record type of IAxisVMLineSupports.BulkAddPasternak. It is RBulkLineSupport plus
    /// ShearStiffness, a single double, while the stiffnesses stay per component. The surface and
    /// domain Pasternak calls likewise take their shear as one separate double beside an
    /// RStiffnessesXYZ.
    /// </summary>
    public struct RBulkWSLineSupport
    {
        public int DomainId1;
        public int DomainId2;
        public int LineId;
        public RNonLinearity NonLinearity;
        public int ReferenceId;
        public RResistances Resistances;
        public double ShearStiffness;
        public RStiffnesses Stiffnesses;
        public ELineSupportType SupportType;
    }

    /// <summary>
    /// Arc geometry embedded in RLineData as CircleArc: a centre point, a normal vector stored as
    /// an RPoint3d, and the angle Alfa as a double.
    /// </summary>
    public struct RCircleArcGeomData
    {
        public double Alfa;
        public RPoint3d Center;
        public RPoint3d NormalVector;
    }

    /// <summary>
    /// A parametric cross-section made of double dimensions plus an ECrossSectionProcess.
    /// RCrossSectionIFB, RCrossSectionSFB, RDoubleLClosed and RDoubleWedgedI also carry Process and
    /// R. RCrossSectionHSQ and RCrossSectionHSQA have neither.
    /// </summary>
    public struct RCrossSection2IX
    {
        public double b;
        public double h;
        public ECrossSectionProcess Process;
        public double R;
        public double tf;
        public double tw;
    }

    /// <summary>
    /// All three fields are int indices: one cross-section and two materials.
    /// </summary>
    public struct RCrossSectionComposite
    {
        public int CrossSectionIndex;
        public int CrossSectionMaterialIndex;
        public int OuterMaterialIndex;
    }

    public struct RCrossSectionHSQ
    {
        public double b;
        public double b1;
        public double h;
        public double tf;
        public double tf1;
        public double tw;
    }

    public struct RCrossSectionHSQA
    {
        public double b;
        public double b1;
        public double C;
        public double h;
        public double tf;
        public double tf1;
        public double tw;
    }

    /// <summary>
    /// Has field names and types identical to RCrossSectionSFB, yet the two are distinct types. A
    /// value of one must be copied into the other field by field, since no conversion exists
    /// between them.
    /// </summary>
    public struct RCrossSectionIFB
    {
        public double b;
        public double b2;
        public double h;
        public ECrossSectionProcess Process;
        public double R;
        public double tf;
        public double tw;
        public double v2;
    }

    public struct RCrossSectionSFB
    {
        public double b;
        public double b2;
        public double h;
        public ECrossSectionProcess Process;
        public double R;
        public double tf;
        public double tw;
        public double v2;
    }

    public struct RCrossSectionUserParams
    {
    }

    /// <summary>
    /// Read and written for one domain index through IAxisVMDomains.GetCompositeRibParameters and
    /// SetCompositeRibParameters, both by ref. IAxisVMDomains.get_IsCompositeRib is the matching
    /// query. HasCustomShear is the ELongBoolean flag beside the CustomShear double.
    /// </summary>
    public struct RDomainCompositeRib
    {
        public ELongBoolean ActualRibs;
        public int CrossSection;
        public double CustomShear;
        public double d;
        public EXYDirection Direction;
        public double Eccentricity;
        public EDomainCompRibEccType EccType;
        public ELongBoolean HasCustomShear;
        public RPoint3d Origin;
        public int RibMaterial;
    }

    /// <summary>
    /// Exchanged through IAxisVMDomains.GetExcentricity and SetExcentricity, with get_IsExcentic as
    /// the query. It holds three points P1 to P3 and three doubles exc1 to exc3, matched by their
    /// digit, together with an ExcentricityType and an int GroupID.
    /// </summary>
    public struct RDomainExcentricity
    {
        public double exc1;
        public double exc2;
        public double exc3;
        public EDomainExcentricityType ExcentricityType;
        public int GroupID;
        public RPoint3d P1;
        public RPoint3d P2;
        public RPoint3d P3;
    }

    /// <summary>
    /// Exchanged through IAxisVMDomains.GetHollowCoreParameters and SetHollowCoreParameters, with
    /// get_IsHollowCore as the query. Like the composite-rib and trapezoidal records, it places its
    /// pattern with an Origin point and an EXYDirection.
    /// </summary>
    public struct RDomainHollowCore
    {
        public double b;
        public double d;
        public EXYDirection Direction;
        public double fi;
        public double h;
        public EHollowHoleType HoleType;
        public RPoint3d Origin;
    }

    /// <summary>
    /// Passed by ref to IAxisVMDomains.GenerateMeshOnSelectedDomains_V171, which meshes only the
    /// selected domains. The selection must therefore be set first, through set_Selected or one of
    /// SelectAllSlabs, SelectAllWalls and SelectAllOthers. The indices of failed domains, points
    /// and lines come back in three separate arrays, not in this record.
    /// </summary>
    public struct RDomainMeshParameters_V171
    {
        /// <summary>
        /// Each of IsFitToPointLoad, IsFitToLineLoad and IsFitToSurfaceLoad is an ELongBoolean
        /// flag, declared next to a double FitTo…Value for the same load kind.
        /// </summary>
        public ELongBoolean FitToColumnhead;
        public double FitToLineLoadValue;
        public double FitToPointLoadValue;
        public double FitToSurfaceLoadValue;
        public ELongBoolean GenDomainIntersection;
        public ELongBoolean IsFitToLineLoad;
        public ELongBoolean IsFitToPointLoad;
        public ELongBoolean IsFitToSurfaceLoad;
        public ELongBoolean KeepGuideLinesAfterFailure;
        public EMeshGeometryType MeshGeometryType;
        /// <summary>
        /// MeshOnlyUnmeshed is a flag. Existing meshes can also be checked per domain with
        /// IAxisVMDomain.MeshExists, and removed with DeleteMesh or IAxisVMDomains.DeleteAllMeshes.
        /// </summary>
        public ELongBoolean MeshOnlyUnmeshed;
        public double MeshSize;
        public EMeshType MeshType;
        public int QuadMeshQuality;
    }

    /// <summary>
    /// Exchanged through IAxisVMDomains.GetTrapezoidalParameters and SetTrapezoidalParameters, with
    /// get_IsTrapezoidal as the query. InfillMaterial and PlateMaterial are int material indices;
    /// the remaining numbers are doubles.
    /// </summary>
    public struct RDomainTrapezoidal
    {
        public double b;
        public double d;
        public EXYDirection Direction;
        public double Eta;
        public double h;
        public int InfillMaterial;
        public RPoint3d Origin;
        public double P;
        public int PlateMaterial;
        public double t;
        public double V;
        public double w;
    }

    /// <summary>
    /// Exchanged through IAxisVMDomains.GetVariableThickness and SetVariableThickness, with
    /// get_HasVariableThickness as the query. Each point P1, P2 and P3 is paired by its digit with
    /// the thickness t1, t2 or t3. For example, t2 belongs with P2.
    /// </summary>
    public struct RDomainVariableThickness
    {
        public RPoint3d P1;
        public RPoint3d P2;
        public RPoint3d P3;
        public double t1;
        public double t2;
        public double t3;
        public EDomainVariableThicknessType VariableThicknessType;
    }

    public struct RDoubleLClosed
    {
        public double a;
        public double b;
        public double h;
        public ECrossSectionProcess Process;
        public double R;
        public double tf;
        public double tw;
    }

    public struct RDoubleWedgedI
    {
        public double b1;
        public double b2;
        public double b3;
        public double h1;
        public double h2;
        public double h3;
        public ECrossSectionProcess Process;
        public double R;
        public double tf1;
        public double tf2;
        public double tf3;
        public double tw1;
        public double tw2;
        public double tw3;
    }

    /// <summary>
    /// Embedded twice in RLineAttr_V161, as StartEccRelease and EndEccRelease. It holds six
    /// EReleaseType components plus a double Pos whose meaning is chosen by PosType.
    /// </summary>
    public struct REccReleases
    {
        public double Pos;
        public EReleasePosType PosType;
        public EReleaseType x;
        public EReleaseType xx;
        public EReleaseType y;
        public EReleaseType yy;
        public EReleaseType z;
        public EReleaseType zz;
    }

    /// <summary>
    /// Holds a domain id and a line id with six-component stiffnesses and resistances.
    /// </summary>
    public struct REdgeConnectionRec
    {
        public int DomainId;
        public int LineId;
        public RResistances Resistances;
        public RStiffnesses Stiffnesses;
    }

    /// <summary>
    /// Carries only LineId.
    /// </summary>
    public struct REdgeConnectionRec_V172
    {
        public int LineId;
    }

    /// <summary>
    /// Held by RLinkElementRec next to an RNNLinkElementRec. Both the line-to-line and the NN
    /// record travel in one value, whichever kind is meant.
    /// </summary>
    public struct RLLLinkElementRec
    {
        public int MasterEndLink;
        public int MasterLine;
        public int MasterStartLink;
        public RNonLinearity NonLinearity;
        public double Position;
        public EBeamRibDistributionType PositionType;
        public RResistances Resistances;
        public int SlaveLine;
        public RStiffnesses Stiffnesses;
    }

    /// <summary>
    /// Uses RPoint2d, whose coordinates are named Coord1 and Coord2 rather than x and y. The
    /// centre, start and end points are all two-dimensional.
    /// </summary>
    public struct RLine2D
    {
        public EArcAngleOrientation ArcAngleOrientation;
        public RPoint2d CircleArcCenter;
        public RPoint2d EndPoint;
        public ELine2dType Line2DType;
        public RPoint2d StartPoint;
    }

    /// <summary>
    /// The three-dimensional line record: two end points, an arc centre and a normal vector, all
    /// RPoint3d, plus the line type and arc orientation enums.
    /// </summary>
    public struct RLine3d
    {
        public RPoint3d ArcCenter;
        public EArcAngleOrientation ArcOrientation;
        public ELine3dType LineType;
        public RPoint3d NormVect;
        public RPoint3d P1;
        public RPoint3d P2;
    }

    /// <summary>
    /// The short line attribute set: start and end cross-section indices, a material index, and a
    /// few doubles and ints.
    /// </summary>
    public struct RLineAttr
    {
        public int EndCrossSectionIndex;
        public double kdef;
        public ELineType LineType;
        public int MaterialIndex;
        public double Resistance;
        public int ServiceClass;
        public int StartCrossSectionIndex;
    }

    /// <summary>
    /// The extended line attribute record. Most properties come as Start/End pairs: cross-section
    /// index, eccentricity and its type, alignment point, reference line, RReleases_V161 release
    /// and REccReleases. Changing one end usually means setting both members of the pair.
    /// </summary>
    public struct RLineAttr_V161
    {
        public double ActiveStiffness;
        public ELongBoolean Beam7DOF;
        public int ContourColor;
        public int Domain1;
        public int Domain2;
        public int EccGroupIndex;
        public ELEEccAlignementPoint EndAlignementPoint;
        public int EndCrossSectionIndex;
        public RPoint3d EndEccentricity;
        public ELEEccType EndEccentricityType;
        public REccReleases EndEccRelease;
        public int EndRefLine;
        public RReleases_V161 EndRelease;
        public EGapType GapType;
        public double InactiveStiffness;
        public double InitialOpening;
        public double IsolatorD2;
        public double kdef;
        public double kx;
        public ELineType LineType;
        public EMemberLocXOrientation LocalXOrientation;
        public int MaterialColor;
        public int MaterialIndex;
        public ELEEccAlignementPoint RefEndAlignementPoint;
        public int Reference;
        public ELEEccAlignementPoint RefStartAlignementPoint;
        public double Resistance;
        public EAutoExcentricityType RibAutoEccentricityType;
        public int SeismicIsolatorIndex;
        public int ServiceClass;
        public RSpringCharacteristics SpringCharacteristics;
        public ESpringDirection SpringType;
        public ELEEccAlignementPoint StartAlignementPoint;
        public int StartCrossSectionIndex;
        public RPoint3d StartEccentricity;
        public ELEEccType StartEccentricityType;
        public REccReleases StartEccRelease;
        public int StartRefLine;
        public RReleases_V161 StartRelease;
        public ELineNonLinearity TrussType;
    }

    /// <summary>
    /// Links two nodes by id. The embedded RCircleArcGeomData is beside an ELineGeomType field.
    /// </summary>
    public struct RLineData
    {
        public RCircleArcGeomData CircleArc;
        public ELineGeomType GeomType;
        public int NodeId1;
        public int NodeId2;
    }

    public struct RLineGeomData
    {
    }

    public struct RLineStageAttr
    {
    }

    public struct RLinkElementRec
    {
        public RLLLinkElementRec LLLinkElementRec;
        public RNNLinkElementRec NNLinkElementRec;
    }

    /// <summary>
    /// Used as the shear part of IAxisVMDomains.GetCustomStiffnessMatrix and
    /// SetCustomStiffnessMatrix. The other three parts (bending, membrane, coupling) are
    /// RMatrix3x3, so one call moves 3 × 9 + 4 = 31 doubles.
    /// </summary>
    public struct RMatrix2x2
    {
        public double e11;
        public double e12;
        public double e21;
        public double e22;
    }

    /// <summary>
    /// Nine doubles named e11 to e33, one for each index pair. It appears three times in each
    /// custom stiffness matrix call.
    /// </summary>
    public struct RMatrix3x3
    {
        public double e11;
        public double e12;
        public double e13;
        public double e21;
        public double e22;
        public double e23;
        public double e31;
        public double e32;
        public double e33;
    }

    /// <summary>
    /// Pairs a double MeshParam with an EMemberMeshType.
    /// </summary>
    public struct RMemberMeshParameters
    {
        public double MeshParam;
        public EMemberMeshType MeshType;
    }

    public struct RMemberSupportStageAttr
    {
    }

    /// <summary>
    /// Ties a line id and a master point, with a Position double read according to PositionType,
    /// and its own stiffness, resistance and non-linearity records.
    /// </summary>
    public struct RNNLinkElementRec
    {
        public int LineId;
        public int MasterPoint;
        public RNonLinearity NonLinearity;
        public double Position;
        public EBeamRibDistributionType PositionType;
        public int RefZId;
        public RResistances Resistances;
        public RStiffnesses Stiffnesses;
        public ESystem SystemGLR;
    }

    /// <summary>
    /// Three mass components as doubles for the node given by the int Node.
    /// </summary>
    public struct RNodalMass
    {
        public double Mx;
        public double My;
        public double Mz;
        public int Node;
    }

    public struct RNodalSupportSpringParams
    {
    }

    public struct RNodalSupportStageAttr
    {
    }

    public struct RNodalSupportStiffParams
    {
    }

    public struct RNode
    {
    }

    /// <summary>
    /// Non-linear analysis settings. Displacement, force and work convergence each come as an
    /// Enable… flag together with a …ConvergenceValue double. DisplacemetIncConstraint keeps that
    /// spelling, and code must use it as written.
    /// </summary>
    public struct RNonLinearAnalysis_V162
    {
        public ELongBoolean ConsiderCreep;
        public ELongBoolean ConsiderShrinkage;
        public double DIC_Displacement;
        public double DIC_Rotation;
        public EAxis Direction;
        public double DisplacementConvergenceValue;
        public ELongBoolean DisplacemetIncConstraint;
        public ELongBoolean EnableDisplacementConvergence;
        public ELongBoolean EnableForceConvergence;
        public ELongBoolean EnableWorkConvergence;
        public double ForceConvergenceValue;
        public ELongBoolean GeometricNonLinearity;
        public int IncrementFunctionId;
        public int Increments;
        public int Iterations;
        public int LoadCase;
        public ELongBoolean MaterialNonLinearity;
        public double MaxDisplacement;
        public int NodeId;
        public ELongBoolean ReinforcementCalculation;
        public EReinforcementCalculation ReinforcementCalculationType;
        public ELongBoolean SecantStiffness;
        public ESolutionControl SolutionControl;
        public ELongBoolean StoreLastIncrementOnly;
        public ELongBoolean StrainIncAutoConstraint;
        public double WorkConvergenceValue;
    }

    /// <summary>
    /// Six ELineNonLinearity components, one for each of x, xx, y, yy, z and zz. It is the form
    /// that the bulk line and member support records embed.
    /// </summary>
    public struct RNonLinearity
    {
        public ELineNonLinearity x;
        public ELineNonLinearity xx;
        public ELineNonLinearity y;
        public ELineNonLinearity yy;
        public ELineNonLinearity z;
        public ELineNonLinearity zz;
    }

    /// <summary>
    /// The three-component form taken by the surface and domain elastic and Pasternak foundation
    /// calls. The by-ref overloads there are marked [In, Out], so this record is marshaled back
    /// after the call and the caller's copy may change.
    /// </summary>
    public struct RNonLinearityXYZ
    {
        public ELineNonLinearity x;
        public ELineNonLinearity y;
        public ELineNonLinearity z;
    }

    public struct RPadFootingDimensions
    {
    }

    public struct RPadFootingParams
    {
    }

    public struct RPadFootingParams_V153
    {
    }

    /// <summary>
    /// Pairs an int Id with an EPartItemType.
    /// </summary>
    public struct RPartItem
    {
        public int Id;
        public EPartItemType ItemType;
    }

    /// <summary>
    /// Two doubles named Coord1 and Coord2, used by RLine2D.
    /// </summary>
    public struct RPoint2d
    {
        public double Coord1;
        public double Coord2;
    }

    /// <summary>
    /// The 3D point of the interop. IAxisVMSurface.GetNormalVector and
    /// IAxisVMDomain.GetNormalVector take it by ref and fill it, so the caller passes an existing
    /// variable.
    /// </summary>
    public struct RPoint3d
    {
        public double x;
        public double y;
        public double z;
    }

    /// <summary>
    /// Has the same fields as RRefVector, two RPoint3d P1 and P2, yet it is a distinct type.
    /// </summary>
    public struct RRefAxis
    {
        public RPoint3d P1;
        public RPoint3d P2;
    }

    public struct RRefBeta
    {
        public double Beta;
    }

    /// <summary>
    /// Carries all five reference shapes side by side (axis, beta, plane, point, vector).
    /// RReference adds the EReferenceType next to it.
    /// </summary>
    public struct RRefData
    {
        public RRefAxis Axis;
        public RRefBeta Beta;
        public RRefPlane Plane;
        public RRefPoint Point;
        public RRefVector Vector;
    }

    public struct RRefPlane
    {
        public RPoint3d P1;
        public RPoint3d P2;
        public RPoint3d P3;
    }

    public struct RRefPoint
    {
        public RPoint3d P;
    }

    public struct RRefVector
    {
        public RPoint3d P1;
        public RPoint3d P2;
    }

    public struct RReference
    {
        public RRefData ReferenceData;
        public EReferenceType ReferenceType;
    }

    /// <summary>
    /// One release: an EReleaseType with an int FunctionId. RReleases_V161 holds seven of these,
    /// including ew.
    /// </summary>
    public struct RRelease_V161
    {
        public int FunctionId;
        public EReleaseType ReleaseType;
    }

    public struct RReleases_V161
    {
        public RRelease_V161 ew;
        public RRelease_V161 x;
        public RRelease_V161 xx;
        public RRelease_V161 y;
        public RRelease_V161 yy;
        public RRelease_V161 z;
        public RRelease_V161 zz;
    }

    /// <summary>
    /// Six double components. Support records and edge connections use it next to RStiffnesses of
    /// the same shape.
    /// </summary>
    public struct RResistances
    {
        public double x;
        public double xx;
        public double y;
        public double yy;
        public double z;
        public double zz;
    }

    /// <summary>
    /// The three-component form used by the surface and domain foundation calls, in the same
    /// argument order as RNonLinearityXYZ and RStiffnessesXYZ.
    /// </summary>
    public struct RResistancesXYZ
    {
        public double x;
        public double y;
        public double z;
    }

    /// <summary>
    /// IAxisVMDomains.GetRibbedDomainParameters and SetRibbedDomainParameters pass two of these,
    /// XDirectionRibs and YDirectionRibs, together with an origin point. The separate
    /// GetRibbedDomainActual and SetRibbedDomainActual calls carry one ELongBoolean for the same
    /// domain.
    /// </summary>
    public struct RRibbedDomainParameters
    {
        public EAutoExcentricityType AutoExcentricityType;
        public double d;
        public double exc;
        public double h;
        public double w;
    }

    /// <summary>
    /// Seismic analysis settings: doubles and enums plus an int GroupID and an int
    /// LoadCaseLoadCombination.
    /// </summary>
    public struct RSeismicParams_V153
    {
        public double Eta;
        public double ExcCoeff;
        public int GroupID;
        public double ksiV;
        public int LoadCaseLoadCombination;
        public EModalCombType ModalCombType;
        public double qd;
        public double qdy;
        public ESeismicCombType SeismicCombType;
        public ESeismicLimitState SeismicLimitState;
        public ELongBoolean Torsion;
        public EVibrationType VibrType;
    }

    /// <summary>
    /// Spectrum parameters. RSpectrumData_ECHU repeats these fields and adds F0 and LocalSpectrum.
    /// </summary>
    public struct RSpectrumData_EC
    {
        public double agr;
        public double beta0;
        public double gammaI;
        public double qx;
        public double qy;
        public double S;
        public ESubsoilClass SubsoilClass;
        public double TB;
        public double TC;
        public double TD;
    }

    public struct RSpectrumData_ECHU
    {
        public double agr;
        public double beta0;
        public double F0;
        public double gammaI;
        public ELongBoolean LocalSpectrum;
        public double qx;
        public double qy;
        public double S;
        public ESubsoilClass SubsoilClass;
        public double TB;
        public double TC;
        public double TD;
    }

    public struct RSpectrumData_ECNL
    {
        public double agr;
        public double gammaI;
        public double P;
        public double qx;
        public double qy;
        public double TB;
        public double TC;
        public double TD;
    }

    public struct RSpectrumData_ITA
    {
        public double agr;
        public double F0;
        public double qx;
        public double qy;
        public ESubsoilClass SubsoilClass;
        public ETopographicCategory TopographicCategory;
        public double Tsc;
    }

    public struct RSpectrumData_SIA
    {
        public double agr;
        public double gammaI;
        public double qx;
        public double qy;
        public double S;
        public ESubsoilClass SubsoilClass;
        public double TB;
        public double TC;
        public double TD;
    }

    /// <summary>
    /// Holds the five spectrum records side by side in one value, rather than one chosen record.
    /// </summary>
    public struct RSpectrumData_V153
    {
        public RSpectrumData_EC SpectrumData_EC;
        public RSpectrumData_ECHU SpectrumData_ECHU;
        public RSpectrumData_ECNL SpectrumData_ECNL;
        public RSpectrumData_ITA SpectrumData_ITA;
        public RSpectrumData_SIA SpectrumData_SIA;
    }

    /// <summary>
    /// Six ints named like the support components. RSpringParamIndexes has exactly the same shape
    /// but is a separate type, so values do not convert between them.
    /// </summary>
    public struct RSpringCharacteristics
    {
        public int x;
        public int xx;
        public int y;
        public int yy;
        public int z;
        public int zz;
    }

    public struct RSpringParamIndexes
    {
        public int x;
        public int xx;
        public int y;
        public int yy;
        public int z;
        public int zz;
    }

    /// <summary>
    /// Spring and isolator parameters. Compression and tension values are kept apart by the _C and
    /// _T suffixes: K_C and K_T, Resistance_C and Resistance_T, TangentStiffness_C and
    /// TangentStiffness_T. ResistanceDef_C and ResistanceDef_T are the ELongBoolean flags for the
    /// two sides.
    /// </summary>
    public struct RSpringParam_V161
    {
        public double C;
        public double C_C;
        public double C_t;
        public ESpringParDampingType DampingType;
        public ESpringParDOFType DOFType;
        public double F1;
        public ESpringParHardeningRule HardeningRule;
        public double HorizontalStiffness;
        public ESpringParIsolatorType IsolatorType;
        public double K;
        public double K_C;
        public double K_T;
        public double K1;
        public double Ksi;
        public double kt;
        public double KVib;
        public ESpringParMatrixType MatrixType;
        public double Mu;
        public ESpringParNLDefType NLDefType;
        public ELongBoolean NLESimplified;
        public ESpringParNNType NNType;
        public ESpringParNonLinearity NonLinearity;
        public double R;
        public double Resistance_C;
        public double Resistance_T;
        public ELongBoolean ResistanceDef_C;
        public ELongBoolean ResistanceDef_T;
        public ESpringParType SpringType;
        public double TangentStiffness_C;
        public double TangentStiffness_T;
        public double VerticalStiffness;
        public double WF;
    }

    /// <summary>
    /// Steel design parameters, wrapped by RSteelDesignParameters_V153 as its single EC_SIA_ITA
    /// field. Each sls…Limit double has a matching …LimitDef flag, as do slsUy and slsUz with
    /// slsUyDef and slsUzDef.
    /// </summary>
    public struct RSteelDesignParameters_EC_SIA_ITA_V153
    {
        public double a;
        public ELongBoolean BreakAtElements;
        public ESteelBucklingLengthMode BucklingLengthModeY;
        public ESteelBucklingLengthMode BucklingLengthModeZ;
        public double C1;
        public double C2;
        public double C3;
        public ELongBoolean Cantilever;
        public ESteelCantileverFixedEnd CantileverFixedEnd;
        public ELongBoolean ConsiderN;
        public EDesignApproach DesignApproach;
        public double Eta;
        public ELongBoolean FireResistDef;
        public ELongBoolean FlexuralBuckling;
        public double fpBetaLT;
        public ESteelFireParBetaMethod fpBetaMethod;
        public double fpBetaMy;
        public double fpBetaMz;
        public double fpC1;
        public double fpC2;
        public double fpC3;
        public double fpKw;
        public double fpKy;
        public double fpKz;
        public double fpLy;
        public double fpLz;
        public double fpMcr;
        public ELongBoolean fpOnlyPrescribed;
        public double fse;
        public double Kw;
        public double Ky;
        public double Kz;
        public ESteelLateralSupports LateralSupports;
        public ELongBoolean LateralTorsionalBuckling;
        public double Ly;
        public double Lz;
        public double Mcr;
        public EMcrMethod McrMethod;
        public int SDP_Class;
        public double slsAngle;
        public double slsCustomH;
        public double slsCustomLy;
        public double slsCustomLz;
        public ESteelSLSEMethod slsEMode;
        public double slsEyLimit;
        public ELongBoolean slsEyLimitDef;
        public double slsEzLimit;
        public ELongBoolean slsEzLimitDef;
        public ELongBoolean slsHGlob;
        public ESteelSLSHMethod slsHMode;
        public double slsHxLimit;
        public ELongBoolean slsHxLimitDef;
        public double slsHyLimit;
        public ELongBoolean slsHyLimitDef;
        public ESteelSLSLMethod slsLMode;
        public ESteelSLSPreCamberCurve slsPreCamberCurve;
        public double slsRatio;
        public double slsUy;
        public ELongBoolean slsUyDef;
        public double slsUz;
        public ELongBoolean slsUzDef;
        public EStiffeners Stiffeners;
        public ELongBoolean WebShearBuckling;
        public ELongBoolean YBraced;
        public double Za;
        public ELongBoolean ZBraced;
    }

    /// <summary>
    /// Holds every field of the _V153 record plus seven more: BucklingCurvesY, BucklingCurvesZ,
    /// BucklLocXYGeom, BucklLocXZGeom, LoadPosition, LTBucklingCurves and LTBWarp. The two records
    /// are distinct types, so moving values between them is done field by field.
    /// </summary>
    public struct RSteelDesignParameters_EC_SIA_ITA_V172
    {
        public double a;
        public ELongBoolean BreakAtElements;
        public ESteelBucklingCurves BucklingCurvesY;
        public ESteelBucklingCurves BucklingCurvesZ;
        public ESteelBucklingLengthMode BucklingLengthModeY;
        public ESteelBucklingLengthMode BucklingLengthModeZ;
        public ELongBoolean BucklLocXYGeom;
        public ELongBoolean BucklLocXZGeom;
        public double C1;
        public double C2;
        public double C3;
        public ELongBoolean Cantilever;
        public ESteelCantileverFixedEnd CantileverFixedEnd;
        public ELongBoolean ConsiderN;
        public EDesignApproach DesignApproach;
        public double Eta;
        public ELongBoolean FireResistDef;
        public ELongBoolean FlexuralBuckling;
        public double fpBetaLT;
        public ESteelFireParBetaMethod fpBetaMethod;
        public double fpBetaMy;
        public double fpBetaMz;
        public double fpC1;
        public double fpC2;
        public double fpC3;
        public double fpKw;
        public double fpKy;
        public double fpKz;
        public double fpLy;
        public double fpLz;
        public double fpMcr;
        public ELongBoolean fpOnlyPrescribed;
        public double fse;
        public double Kw;
        public double Ky;
        public double Kz;
        public ESteelLateralSupports LateralSupports;
        public ELongBoolean LateralTorsionalBuckling;
        public ESteelLoadPosition LoadPosition;
        public ESteelLTBucklingCurves LTBucklingCurves;
        public ELongBoolean LTBWarp;
        public double Ly;
        public double Lz;
        public double Mcr;
        public EMcrMethod McrMethod;
        public int SDP_Class;
        public double slsAngle;
        public double slsCustomH;
        public double slsCustomLy;
        public double slsCustomLz;
        public ESteelSLSEMethod slsEMode;
        public double slsEyLimit;
        public ELongBoolean slsEyLimitDef;
        public double slsEzLimit;
        public ELongBoolean slsEzLimitDef;
        public ELongBoolean slsHGlob;
        public ESteelSLSHMethod slsHMode;
        public double slsHxLimit;
        public ELongBoolean slsHxLimitDef;
        public double slsHyLimit;
        public ELongBoolean slsHyLimitDef;
        public ESteelSLSLMethod slsLMode;
        public ESteelSLSPreCamberCurve slsPreCamberCurve;
        public double slsRatio;
        public double slsUy;
        public ELongBoolean slsUyDef;
        public double slsUz;
        public ELongBoolean slsUzDef;
        public EStiffeners Stiffeners;
        public ELongBoolean WebShearBuckling;
        public ELongBoolean YBraced;
        public double Za;
        public ELongBoolean ZBraced;
    }

    /// <summary>
    /// Wraps the steel parameters in a single field named EC_SIA_ITA.
    /// </summary>
    public struct RSteelDesignParameters_V153
    {
        public RSteelDesignParameters_EC_SIA_ITA_V153 EC_SIA_ITA;
    }

    public struct RSteelDesignParameters_V172
    {
        public RSteelDesignParameters_EC_SIA_ITA_V172 EC_SIA_ITA;
    }

    /// <summary>
    /// Six doubles, including the absolute position AbsPos and the eccentricity Ecc.
    /// </summary>
    public struct RSteelLTBSupport
    {
        public double AbsPos;
        public double Ecc;
        public double Rw;
        public double Rxx;
        public double Ry;
        public double Rzz;
    }

    /// <summary>
    /// Six double components in the same order as RResistances.
    /// </summary>
    public struct RStiffnesses
    {
        public double x;
        public double xx;
        public double y;
        public double yy;
        public double z;
        public double zz;
    }

    /// <summary>
    /// The three stiffness components taken by the surface and domain elastic and Pasternak
    /// foundation calls. In the Pasternak calls, the shear goes separately as a plain double.
    /// </summary>
    public struct RStiffnessesXYZ
    {
        public double x;
        public double y;
        public double z;
    }

    /// <summary>
    /// The record type of IAxisVMSurfaces.BulkAdd and BulkSetSurfaces. It embeds a full
    /// RSurfaceAttr, a DomainIndex and four line indices.
    /// </summary>
    public struct RSurface
    {
        public RSurfaceAttr Attr;
        public int DomainIndex;
        public int LineIndex1;
        public int LineIndex2;
        public int LineIndex3;
        public int LineIndex4;
        public int N;
    }

    /// <summary>
    /// Shared attribute record of a surface element or a domain: material id, two reference ids,
    /// surface type and thickness. IAxisVMDomains.Add takes one by ref. In BulkAdd, LineCounts
    /// splits LineIds one domain after another; for example, LineCounts {4, 3} gives the first four
    /// ids to one domain and the next three to the following one. SurfaceAttrs carries records of
    /// this type.
    /// </summary>
    public struct RSurfaceAttr
    {
        public int MaterialId;
        public int RefXId;
        public int RefZId;
        public ESurfaceType SurfaceType;
        public double Thickness;
    }

    public struct RSurfaceStageAttr
    {
    }

    /// <summary>
    /// Holds three RSurfaceStressValues, for bottom, middle and top.
    /// </summary>
    public struct RSurfaceStressValuesTMB
    {
        public RSurfaceStressValues ssvBottom;
        public RSurfaceStressValues ssvMiddle;
        public RSurfaceStressValues ssvTop;
    }

    /// <summary>
    /// An int table id with an int cross-section id.
    /// </summary>
    public struct RTableCrossSectionID
    {
        public int CrossSectionID;
        public int TableID;
    }

    /// <summary>
    /// Vibration analysis settings. MassComponentX, MassComponentY and MassComponentZ are three
    /// separate ELongBoolean flags, beside the int counts for Iterations and ModeShapes.
    /// </summary>
    public struct RVibration_V162
    {
        public ELongBoolean ConcentratedMasses;
        public ELongBoolean ConvertConcentratedMassesToLoads;
        public ELongBoolean ConvertSlabsToDiaphragms;
        public double EigenValueConvergence;
        public double EigenVectorConvergence;
        public ELongBoolean ElementMasses;
        public double HeightZ;
        public ELongBoolean IncreasedSupportStiffness;
        public int Iterations;
        public int LoadCase;
        public ELongBoolean MassComponentX;
        public ELongBoolean MassComponentY;
        public ELongBoolean MassComponentZ;
        public EMassControl MassControl;
        public EMassesTakenIntoAccount MassesTakenIntoAccount;
        public EMassMatrixType MassMatrixType;
        public int ModeShapes;
        public ELongBoolean SeismReducedStiffness;
        public int StoryID;
    }

    public struct RVirtualBeamParams
    {
    }

    public struct RVirtualStripParams
    {
    }

    /// <summary>
    /// Exchanged through IAxisVMDomains.GetXLAMParameters_V161 and SetXLAMParameters_V161 by ref,
    /// with get_IsXLAM as the query. k_fin and k_sys are flags, while k_def is a double.
    /// </summary>
    public struct RXLAMParams
    {
        public double k_def;
        public ELongBoolean k_fin;
        public ELongBoolean k_sys;
        public EXLAMServiceClass ServiceClass;
        public EXLAMTopLayerDirection TopLayerDirection;
        public int XLAMindex;
    }
}
