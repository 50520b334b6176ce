// The plug-in's image resource class (Resource1.resx): the art is not in the repository, so every
// image reads as one blank placeholder.
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace GrassHopperToAxisVM.Properties
{
    /// <summary>
    /// Icons of the components, parameters and value lists, and the sketches of the parametric
    /// cross-sections. Every image is the same blank, transparent 24x24 bitmap. The images are
    /// also found by name through ResourceManager.GetObject, as the value lists ask for them.
    /// </summary>
    internal class Resource1
    {
        /// <summary>
        /// Holds the manager that the ResourceManager getter creates on its first read. It stays
        /// null until then. After that every read returns this same object, so code that caches the
        /// manager and code that reads it afresh share one lookup.
        /// </summary>
        private static ResourceManager resourceMan;
        /// <summary>
        /// Only Culture stores and returns this value. PlaceholderResourceManager ignores any
        /// culture it is given, so no value set here, null included, changes an image that a member
        /// or GetObject returns. It is null until a caller sets it, because it has no initializer.
        /// </summary>
        private static CultureInfo resourceCulture;

        /// <summary>
        /// One blank image serves every member. It is created on first use, so loading the class
        /// does not touch GDI+.
        /// </summary>
        private static readonly Lazy<Bitmap> blank = new Lazy<Bitmap>(() => new Bitmap(24, 24, System.Drawing.Imaging.PixelFormat.Format32bppArgb));

        /// <summary>
        /// Empty, because every member is static and no member reads instance state. An instance of
        /// Resource1 gives access to nothing that the type itself does not.
        /// </summary>
        internal Resource1()
        {
        }

        /// <summary>
        /// Returns the images of this class by their member names, and null for any other name.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            // Builds the manager on demand rather than in a static initializer, so the type can be
            // touched without constructing it. The first call leaves resourceMan set, and later
            // calls skip the construction.
            get
            {
                // The null check means only the first read constructs. For example, two reads in a
                // row construct once and return the same reference both times.
                if (resourceMan == null)
                    resourceMan = new PlaceholderResourceManager();
                return resourceMan;
            }
        }

        /// <summary>
        /// Kept for the callers that pass it to GetObject. All cultures get the same images.
        /// </summary>
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            // Takes any value, null included, with no check and no effect on lookups. The value is
            // kept only so callers can read it back and pass it to GetObject.
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Every Bitmap member below reads this one property, so all of them return one shared
        /// Bitmap object, created through blank on the first read. A Lazy built from a plain
        /// factory uses the default ExecutionAndPublication mode, so concurrent first reads still
        /// create a single bitmap. Because the object is shared, drawing on it or disposing it
        /// through any member is seen through every other member and through GetObject.
        /// </summary>
        private static Bitmap Placeholder => blank.Value;

        /// <summary>
        /// Looks a name up among the static Bitmap members of Resource1, so the names that
        /// GetObject knows are exactly the members below.
        /// </summary>
        private class PlaceholderResourceManager : ResourceManager
        {
            /// <summary>
            /// Forwards to the two-argument overload with a null culture. Both entry points
            /// therefore run the same lookup and give the same answer for a given name.
            /// </summary>
            public override object GetObject(string name)
            {
                return GetObject(name, null);
            }

            /// <summary>
            /// Accepts the culture and ignores it. The answer depends only on the name, which is
            /// matched by reflection against the properties of Resource1.
            /// </summary>
            public override object GetObject(string name, CultureInfo culture)
            {
                // The flags cover static properties of either visibility, so the internal members
                // below can be found. The match is case-sensitive because IgnoreCase is not among
                // the flags. A null name makes GetProperty throw ArgumentNullException instead of
                // returning null. For example, "ip_AxLoadcase" is found, while "ip_AxLoadCase" is
                // not and yields null.
                PropertyInfo property = typeof(Resource1).GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                // Three filters limit the lookup to the image members. A missing name returns
                // null. A property of another type, such as "ResourceManager" or "Culture",
                // returns null rather than the manager or the culture. "Placeholder" would
                // otherwise be found as a Bitmap through the NonPublic flag, so it is excluded by
                // name, even though every listed name returns that same bitmap.
                if (property == null || property.PropertyType != typeof(Bitmap) || property.Name == nameof(Placeholder))
                    return null;
                // A static property takes no instance and these take no index, hence the two
                // nulls. The read goes through the property getter, so it triggers the Lazy
                // creation just as direct member access does. For example, GetObject("ic_AxPoint")
                // returns the same object as Resource1.ic_AxPoint.
                return property.GetValue(null, null);
            }
        }

        /// <summary>
        /// Each member from here on is a get-only static Bitmap property returning Placeholder, and
        /// its name is also its GetObject key. Adding a property of this shape makes a new name
        /// resolvable with no other registration. Renaming one changes the key that string callers
        /// must pass, and the compiler does not catch that.
        /// </summary>
        internal static Bitmap AsymmetricI => Placeholder;
        internal static Bitmap Box => Placeholder;
        internal static Bitmap C => Placeholder;
        internal static Bitmap Circle => Placeholder;
        internal static Bitmap CircleHollow => Placeholder;
        internal static Bitmap Composite2IX => Placeholder;
        internal static Bitmap CompositeBox => Placeholder;
        internal static Bitmap CompositePipe => Placeholder;
        internal static Bitmap CompositeRectangle => Placeholder;
        internal static Bitmap CompositeRound => Placeholder;
        internal static Bitmap DoubleI => Placeholder;
        internal static Bitmap DoubleIBox => Placeholder;
        internal static Bitmap DoubleL => Placeholder;
        internal static Bitmap DoubleLClosed => Placeholder;
        internal static Bitmap DoubleLFlange => Placeholder;
        internal static Bitmap DoubleUClosed => Placeholder;
        internal static Bitmap DoubleUOpened => Placeholder;
        internal static Bitmap DoubleWedgedI => Placeholder;
        internal static Bitmap HSQ => Placeholder;
        internal static Bitmap HSQA => Placeholder;
        internal static Bitmap HaunchedI => Placeholder;
        internal static Bitmap I => Placeholder;
        internal static Bitmap IFB => Placeholder;
        internal static Bitmap L => Placeholder;
        internal static Bitmap Pipe => Placeholder;
        /// <summary>
        /// No member caches its own copy. Each read goes through Placeholder to blank.Value, which
        /// after the first read returns the stored bitmap. Repeated reads therefore make no new
        /// Bitmap, and reading a member costs only that call.
        /// </summary>
        internal static Bitmap Rectangular => Placeholder;
        internal static Bitmap RectangularHollow => Placeholder;
        internal static Bitmap RectangularRounded => Placeholder;
        internal static Bitmap RegularPolygon => Placeholder;
        internal static Bitmap ReverseT => Placeholder;
        internal static Bitmap SFB => Placeholder;
        internal static Bitmap T => Placeholder;
        internal static Bitmap TopHaunchedT => Placeholder;
        internal static Bitmap Trapezoid => Placeholder;
        internal static Bitmap U => Placeholder;
        internal static Bitmap WallHaunchedT => Placeholder;
        internal static Bitmap WedgedI => Placeholder;
        internal static Bitmap Z => Placeholder;
        /// <summary>
        /// Starts with an underscore because a C# identifier cannot start with a digit. GetObject
        /// therefore knows it only as "_2IX", and "2IX" returns null.
        /// </summary>
        internal static Bitmap _2IX => Placeholder;
        /// <summary>
        /// grassAXISVM and ip_grassAxisVM further down differ in prefix and in letter case, so they
        /// are separate keys. With the case-sensitive lookup, "grassAxisVM" matches neither.
        /// </summary>
        internal static Bitmap grassAXISVM => Placeholder;
        /// <summary>
        /// The order of the members has no effect on lookups, because reflection finds a property
        /// by its name and not by its position. A new member can go anywhere in the list.
        /// </summary>
        internal static Bitmap ic_AnalysisControl => Placeholder;
        internal static Bitmap ic_AnalysisConvergence => Placeholder;
        internal static Bitmap ic_AxBeamEcc => Placeholder;
        internal static Bitmap ic_AxCrossSections => Placeholder;
        internal static Bitmap ic_AxCustomPart => Placeholder;
        internal static Bitmap ic_AxCustomPartFolder => Placeholder;
        internal static Bitmap ic_AxCustomXSThick => Placeholder;
        internal static Bitmap ic_AxDeconstruct => Placeholder;
        internal static Bitmap ic_AxDeconstructItems => Placeholder;
        internal static Bitmap ic_AxDiaphragm => Placeholder;
        internal static Bitmap ic_AxDomConcLoad => Placeholder;
        internal static Bitmap ic_AxDomain => Placeholder;
        internal static Bitmap ic_AxDomainComposite => Placeholder;
        internal static Bitmap ic_AxDomainHollow => Placeholder;
        internal static Bitmap ic_AxDomainPolyLineLoad => Placeholder;
        internal static Bitmap ic_AxDomainRibbed => Placeholder;
        internal static Bitmap ic_AxDomainTrap => Placeholder;
        internal static Bitmap ic_AxDomainVarEcc => Placeholder;
        internal static Bitmap ic_AxDomainVarTh => Placeholder;
        internal static Bitmap ic_AxDomainXLAM => Placeholder;
        internal static Bitmap ic_AxEccRelease => Placeholder;
        internal static Bitmap ic_AxEdgeHinge => Placeholder;
        internal static Bitmap ic_AxFluidLoad => Placeholder;
        internal static Bitmap ic_AxGap => Placeholder;
        internal static Bitmap ic_AxIsolator => Placeholder;
        internal static Bitmap ic_AxLLLink => Placeholder;
        internal static Bitmap ic_AxLine => Placeholder;
        internal static Bitmap ic_AxLineSupport => Placeholder;
        internal static Bitmap ic_AxLoadArea => Placeholder;
        /// <summary>
        /// Here Case has a capital C, unlike ip_AxLoadcase. The two keys cannot be swapped in a
        /// GetObject call.
        /// </summary>
        internal static Bitmap ic_AxLoadCase => Placeholder;
        internal static Bitmap ic_AxLoadComb => Placeholder;
        internal static Bitmap ic_AxLoadDistDomain => Placeholder;
        internal static Bitmap ic_AxLoadDistSurface => Placeholder;
        internal static Bitmap ic_AxLoadFault => Placeholder;
        internal static Bitmap ic_AxLoadGroup => Placeholder;
        internal static Bitmap ic_AxLoadInfluenceLine => Placeholder;
        internal static Bitmap ic_AxLoadLine => Placeholder;
        internal static Bitmap ic_AxLoadLineConc => Placeholder;
        internal static Bitmap ic_AxLoadLineExtended => Placeholder;
        internal static Bitmap ic_AxLoadNodal => Placeholder;
        internal static Bitmap ic_AxLoadPanel => Placeholder;
        internal static Bitmap ic_AxLoadPanelArea => Placeholder;
        internal static Bitmap ic_AxLoadPanelConc => Placeholder;
        internal static Bitmap ic_AxLoadPanelPolyLine => Placeholder;
        internal static Bitmap ic_AxLoadSelfWeight => Placeholder;
        internal static Bitmap ic_AxLoadSnow => Placeholder;
        internal static Bitmap ic_AxLoadSnowSpec => Placeholder;
        internal static Bitmap ic_AxLoadSuppDisp => Placeholder;
        internal static Bitmap ic_AxLoadSurfaceEdge => Placeholder;
        internal static Bitmap ic_AxLoadTC => Placeholder;
        internal static Bitmap ic_AxLoadWind => Placeholder;
        internal static Bitmap ic_AxLoadWindSub => Placeholder;
        internal static Bitmap ic_AxMat => Placeholder;
        internal static Bitmap ic_AxMaterials => Placeholder;
        internal static Bitmap ic_AxMatrix => Placeholder;
        internal static Bitmap ic_AxMember => Placeholder;
        internal static Bitmap ic_AxMemberMesh => Placeholder;
        internal static Bitmap ic_AxMesh => Placeholder;
        internal static Bitmap ic_AxMeshControl => Placeholder;
        internal static Bitmap ic_AxMeshDomain => Placeholder;
        internal static Bitmap ic_AxModel => Placeholder;
        internal static Bitmap ic_AxMovingLoadItemC => Placeholder;
        internal static Bitmap ic_AxMovingLoadItemD => Placeholder;
        internal static Bitmap ic_AxMovingLoadItemOnDomain => Placeholder;
        internal static Bitmap ic_AxMovingLoadPath => Placeholder;
        /// <summary>
        /// This key and ic_AxMovingLoad_Domain keep their inner underscore. The lookup compares the
        /// name character for character, so "ic_AxMovingLoadBeam" returns null.
        /// </summary>
        internal static Bitmap ic_AxMovingLoad_Beam => Placeholder;
        internal static Bitmap ic_AxMovingLoad_Domain => Placeholder;
        internal static Bitmap ic_AxNNLink => Placeholder;
        internal static Bitmap ic_AxNodalMass => Placeholder;
        internal static Bitmap ic_AxParam => Placeholder;
        internal static Bitmap ic_AxParametricMaterials => Placeholder;
        internal static Bitmap ic_AxParametricXS => Placeholder;
        internal static Bitmap ic_AxPoint => Placeholder;
        internal static Bitmap ic_AxRef => Placeholder;
        internal static Bitmap ic_AxRelease => Placeholder;
        internal static Bitmap ic_AxReleases => Placeholder;
        internal static Bitmap ic_AxRigid => Placeholder;
        internal static Bitmap ic_AxSeismicStorey => Placeholder;
        internal static Bitmap ic_AxSelectItems => Placeholder;
        internal static Bitmap ic_AxSettings => Placeholder;
        internal static Bitmap ic_AxSpring => Placeholder;
        internal static Bitmap ic_AxSpringL => Placeholder;
        internal static Bitmap ic_AxSpringNL => Placeholder;
        internal static Bitmap ic_AxSteel => Placeholder;
        internal static Bitmap ic_AxSteelFire => Placeholder;
        internal static Bitmap ic_AxSteelFlexB => Placeholder;
        internal static Bitmap ic_AxSteelLTB => Placeholder;
        internal static Bitmap ic_AxSteelLatSup => Placeholder;
        internal static Bitmap ic_AxSteelSLS => Placeholder;
        internal static Bitmap ic_AxSteelULS => Placeholder;
        internal static Bitmap ic_AxSteelWSB => Placeholder;
        internal static Bitmap ic_AxStorey => Placeholder;
        internal static Bitmap ic_AxSupports => Placeholder;
        internal static Bitmap ic_AxSurfaceSupport => Placeholder;
        internal static Bitmap ic_AxThermal => Placeholder;
        internal static Bitmap ic_AxTimber => Placeholder;
        internal static Bitmap ic_AxTimberFire => Placeholder;
        internal static Bitmap ic_AxTimberSLS => Placeholder;
        internal static Bitmap ic_AxTimberULS => Placeholder;
        internal static Bitmap ic_AxWarpingChr => Placeholder;
        internal static Bitmap ic_AxXLAM => Placeholder;
        internal static Bitmap ic_AxXLAMFromLayers => Placeholder;
        internal static Bitmap ic_AxXLAMFromText => Placeholder;
        internal static Bitmap ic_AxXS => Placeholder;
        internal static Bitmap ic_AxXSOpt => Placeholder;
        internal static Bitmap ic_AxXSOptGeneral => Placeholder;
        internal static Bitmap ic_AxXSOptParamLimits => Placeholder;
        internal static Bitmap ic_AxXSOptParametric => Placeholder;
        internal static Bitmap ic_AxXSOptPredefined => Placeholder;
        internal static Bitmap ic_Buckling => Placeholder;
        internal static Bitmap ic_FixedSupport => Placeholder;
        internal static Bitmap ic_FixedSupportSpring => Placeholder;
        internal static Bitmap ic_IterationControl => Placeholder;
        internal static Bitmap ic_Linear => Placeholder;
        internal static Bitmap ic_NonLinear => Placeholder;
        internal static Bitmap ic_SeismicProcess => Placeholder;
        internal static Bitmap ic_SeismicSettings => Placeholder;
        internal static Bitmap ic_SeismicSpectrumC => Placeholder;
        internal static Bitmap ic_SeismicSpectrumP => Placeholder;
        internal static Bitmap ic_Vibration => Placeholder;
        /// <summary>
        /// Like every member here, the ii_ members can be read directly or fetched by string
        /// through ResourceManager.GetObject. A string that names none of them yields null rather
        /// than an exception, so a caller that passes the result on must handle null.
        /// </summary>
        internal static Bitmap ii_AnalysisType => Placeholder;
        internal static Bitmap ii_AutoEccentricityType => Placeholder;
        internal static Bitmap ii_AxSpring6 => Placeholder;
        /// <summary>
        /// ii_AxXYZ and ip_AxXYZ share a suffix but are distinct keys. Both return the shared
        /// bitmap, so the choice between them changes nothing that is drawn.
        /// </summary>
        internal static Bitmap ii_AxXYZ => Placeholder;
        internal static Bitmap ii_AxXYZXXYYZZ => Placeholder;
        internal static Bitmap ii_Axis => Placeholder;
        internal static Bitmap ii_BeamRibDistType => Placeholder;
        internal static Bitmap ii_ColorLegendType => Placeholder;
        internal static Bitmap ii_CombType => Placeholder;
        internal static Bitmap ii_CrossSectionProcess => Placeholder;
        internal static Bitmap ii_DOF => Placeholder;
        internal static Bitmap ii_Display => Placeholder;
        internal static Bitmap ii_DisplayMode => Placeholder;
        internal static Bitmap ii_DisplayedEnvelope => Placeholder;
        internal static Bitmap ii_DistType => Placeholder;
        internal static Bitmap ii_DomainCompositeRibEccentricityType => Placeholder;
        internal static Bitmap ii_DomainContourDivM => Placeholder;
        internal static Bitmap ii_DomainEcc => Placeholder;
        internal static Bitmap ii_DomainMeshType => Placeholder;
        internal static Bitmap ii_DomainVarTh => Placeholder;
        internal static Bitmap ii_FlatRoofEdgeType => Placeholder;
        internal static Bitmap ii_GapType => Placeholder;
        internal static Bitmap ii_GroupCombType => Placeholder;
        internal static Bitmap ii_HollowHoleType => Placeholder;
        internal static Bitmap ii_IsolatorType => Placeholder;
        internal static Bitmap ii_ItemType => Placeholder;
        internal static Bitmap ii_LEEccAlignment => Placeholder;
        internal static Bitmap ii_LEEccType => Placeholder;
        internal static Bitmap ii_LineNonlinearity => Placeholder;
        internal static Bitmap ii_LineSupportType => Placeholder;
        internal static Bitmap ii_LineType => Placeholder;
        internal static Bitmap ii_LoadCaseType => Placeholder;
        internal static Bitmap ii_LoadDistType => Placeholder;
        internal static Bitmap ii_LoadGroupType => Placeholder;
        internal static Bitmap ii_LoadPanelEdgeType => Placeholder;
        internal static Bitmap ii_LoadType => Placeholder;
        internal static Bitmap ii_MaterialType => Placeholder;
        internal static Bitmap ii_MemberLocX => Placeholder;
        internal static Bitmap ii_MemberMeshType => Placeholder;
        internal static Bitmap ii_MinMaxType => Placeholder;
        internal static Bitmap ii_ModalCombType => Placeholder;
        internal static Bitmap ii_MovingDir => Placeholder;
        internal static Bitmap ii_MovingMode => Placeholder;
        internal static Bitmap ii_NationalDesignCode => Placeholder;
        internal static Bitmap ii_NodalSupportType => Placeholder;
        internal static Bitmap ii_RefType => Placeholder;
        internal static Bitmap ii_ReleasePosType => Placeholder;
        internal static Bitmap ii_ReleaseType => Placeholder;
        internal static Bitmap ii_ResultCompDisplay => Placeholder;
        internal static Bitmap ii_ResultCompGet => Placeholder;
        internal static Bitmap ii_ResultInterface => Placeholder;
        internal static Bitmap ii_ResultKind => Placeholder;
        internal static Bitmap ii_ResultLocation => Placeholder;
        internal static Bitmap ii_ResultType => Placeholder;
        internal static Bitmap ii_RoofFrictionEffect => Placeholder;
        internal static Bitmap ii_RoofIntPressure => Placeholder;
        internal static Bitmap ii_RoofN => Placeholder;
        internal static Bitmap ii_RoofType => Placeholder;
        internal static Bitmap ii_SeismicCombType => Placeholder;
        internal static Bitmap ii_SeismicLimitState => Placeholder;
        internal static Bitmap ii_SeismicSubsoilClass => Placeholder;
        internal static Bitmap ii_SeismicTopo => Placeholder;
        internal static Bitmap ii_SelectItemType => Placeholder;
        internal static Bitmap ii_SolutionControl => Placeholder;
        internal static Bitmap ii_SpringDOFType => Placeholder;
        internal static Bitmap ii_SpringDampingType => Placeholder;
        internal static Bitmap ii_SpringDir => Placeholder;
        internal static Bitmap ii_SpringHardeningRule => Placeholder;
        internal static Bitmap ii_SpringModel => Placeholder;
        internal static Bitmap ii_SpringNonlin => Placeholder;
        internal static Bitmap ii_SpringNonlinDefType => Placeholder;
        internal static Bitmap ii_SpringStiffnessType => Placeholder;
        internal static Bitmap ii_SteelBucklingCurves => Placeholder;
        internal static Bitmap ii_SteelBucklingLMode => Placeholder;
        internal static Bitmap ii_SteelCantileverFixedEnd => Placeholder;
        internal static Bitmap ii_SteelDA => Placeholder;
        internal static Bitmap ii_SteelLTBucklingCurves => Placeholder;
        internal static Bitmap ii_SteelLatSup => Placeholder;
        internal static Bitmap ii_SteelLoadPosition => Placeholder;
        internal static Bitmap ii_SteelMcr => Placeholder;
        internal static Bitmap ii_SteelSLSDeflectionMethod => Placeholder;
        internal static Bitmap ii_SteelSLS_H => Placeholder;
        internal static Bitmap ii_SteelSLS_L => Placeholder;
        internal static Bitmap ii_SurfaceLoadDistType => Placeholder;
        internal static Bitmap ii_SurfaceType => Placeholder;
        internal static Bitmap ii_System => Placeholder;
        internal static Bitmap ii_TimberCreep => Placeholder;
        internal static Bitmap ii_TimberDuct => Placeholder;
        internal static Bitmap ii_TimberGrain => Placeholder;
        internal static Bitmap ii_TimberLoadPosition => Placeholder;
        internal static Bitmap ii_TimberType => Placeholder;
        internal static Bitmap ii_VibrationMasses => Placeholder;
        internal static Bitmap ii_View => Placeholder;
        internal static Bitmap ii_WindRoofType => Placeholder;
        internal static Bitmap ii_XLAMServiceClass => Placeholder;
        internal static Bitmap ii_XLAMTopLayerDir => Placeholder;
        internal static Bitmap ii_XSOptObj => Placeholder;
        internal static Bitmap ii_xyDir => Placeholder;
        /// <summary>
        /// The hidden V4p1 parameters in GooAndParameters_OBSOLETE_V4p1.cs read several ip_ members
        /// as their Icon: ip_AxPoint, ip_AxLine, ip_AxMesh, ip_AxDomain, ip_AxLoadcase and
        /// ip_AxSettings. Renaming any of these breaks those references at compile time rather than
        /// at run time.
        /// </summary>
        internal static Bitmap ip_AnalysisConvergence => Placeholder;
        internal static Bitmap ip_AnalysisSettings => Placeholder;
        internal static Bitmap ip_AxBeamEcc => Placeholder;
        internal static Bitmap ip_AxCrossSection => Placeholder;
        internal static Bitmap ip_AxCustomPart => Placeholder;
        internal static Bitmap ip_AxCustomPartFolder => Placeholder;
        internal static Bitmap ip_AxCustomXSThick => Placeholder;
        internal static Bitmap ip_AxDesignMember => Placeholder;
        internal static Bitmap ip_AxDiaphragm => Placeholder;
        internal static Bitmap ip_AxDomain => Placeholder;
        internal static Bitmap ip_AxDomainConcLoad => Placeholder;
        internal static Bitmap ip_AxDomainEcc => Placeholder;
        internal static Bitmap ip_AxDomainPolylineLoad => Placeholder;
        internal static Bitmap ip_AxEccRelease => Placeholder;
        internal static Bitmap ip_AxEdgeHinge => Placeholder;
        internal static Bitmap ip_AxError => Placeholder;
        internal static Bitmap ip_AxFluidLoad => Placeholder;
        internal static Bitmap ip_AxLine => Placeholder;
        internal static Bitmap ip_AxLineSupport => Placeholder;
        internal static Bitmap ip_AxLink => Placeholder;
        internal static Bitmap ip_AxLoadArea => Placeholder;
        internal static Bitmap ip_AxLoadComb => Placeholder;
        internal static Bitmap ip_AxLoadDistDomain => Placeholder;
        internal static Bitmap ip_AxLoadDistSurface => Placeholder;
        internal static Bitmap ip_AxLoadFault => Placeholder;
        internal static Bitmap ip_AxLoadGroup => Placeholder;
        internal static Bitmap ip_AxLoadInfluenceLine => Placeholder;
        internal static Bitmap ip_AxLoadLine => Placeholder;
        internal static Bitmap ip_AxLoadLineConc => Placeholder;
        internal static Bitmap ip_AxLoadNodal => Placeholder;
        internal static Bitmap ip_AxLoadPanel => Placeholder;
        internal static Bitmap ip_AxLoadPanelConc => Placeholder;
        internal static Bitmap ip_AxLoadSelfWeight => Placeholder;
        internal static Bitmap ip_AxLoadSnow => Placeholder;
        internal static Bitmap ip_AxLoadSuppDisp => Placeholder;
        internal static Bitmap ip_AxLoadSurfaceEdge => Placeholder;
        internal static Bitmap ip_AxLoadWind => Placeholder;
        internal static Bitmap ip_AxLoadWindSub => Placeholder;
        /// <summary>
        /// AxLoadCaseParameter_OBSOLETE_V4p1 reads this as its icon. A string lookup must repeat
        /// the lowercase c exactly, or it returns null.
        /// </summary>
        internal static Bitmap ip_AxLoadcase => Placeholder;
        internal static Bitmap ip_AxMaterials => Placeholder;
        internal static Bitmap ip_AxMesh => Placeholder;
        internal static Bitmap ip_AxMeshSettings => Placeholder;
        internal static Bitmap ip_AxMovingLoad => Placeholder;
        internal static Bitmap ip_AxMovingLoadItemC => Placeholder;
        internal static Bitmap ip_AxMovingLoadItemD => Placeholder;
        internal static Bitmap ip_AxMovingLoadItemOnDomain => Placeholder;
        internal static Bitmap ip_AxNodalMass => Placeholder;
        /// <summary>
        /// AxisPointParameter_OBSOLETE_V4p1 reads this as its icon. Like every other member, it
        /// returns the one 24x24 Format32bppArgb bitmap, so the parameters that use ip_ members all
        /// show the same image.
        /// </summary>
        internal static Bitmap ip_AxPoint => Placeholder;
        internal static Bitmap ip_AxRef => Placeholder;
        internal static Bitmap ip_AxRelease => Placeholder;
        internal static Bitmap ip_AxReleases => Placeholder;
        internal static Bitmap ip_AxRigid => Placeholder;
        internal static Bitmap ip_AxSeismicStorey => Placeholder;
        /// <summary>
        /// AxisDataParameter_OBSOLETE_V4p1 reads this as its icon. Its goo reports the type name
        /// AxSettings_V4p1, although its wrapped class is AxisData_OBSOLETE_V4p1.
        /// </summary>
        internal static Bitmap ip_AxSettings => Placeholder;
        internal static Bitmap ip_AxSpectrum => Placeholder;
        internal static Bitmap ip_AxSpring6 => Placeholder;
        internal static Bitmap ip_AxSpringChar => Placeholder;
        internal static Bitmap ip_AxSteelFire => Placeholder;
        internal static Bitmap ip_AxSteelFlexB => Placeholder;
        internal static Bitmap ip_AxSteelLTB => Placeholder;
        internal static Bitmap ip_AxSteelSLS => Placeholder;
        internal static Bitmap ip_AxSteelULS => Placeholder;
        internal static Bitmap ip_AxSteelWSB => Placeholder;
        internal static Bitmap ip_AxStorey => Placeholder;
        internal static Bitmap ip_AxSupports => Placeholder;
        internal static Bitmap ip_AxSurfaceSupport => Placeholder;
        internal static Bitmap ip_AxThermal => Placeholder;
        internal static Bitmap ip_AxTimberFire => Placeholder;
        internal static Bitmap ip_AxTimberSLS => Placeholder;
        internal static Bitmap ip_AxTimberULS => Placeholder;
        internal static Bitmap ip_AxXLAM => Placeholder;
        internal static Bitmap ip_AxXYZ => Placeholder;
        internal static Bitmap ip_AxXYZXXYYZZ => Placeholder;
        internal static Bitmap ip_ColorLegendType => Placeholder;
        internal static Bitmap ip_DomainVarTh => Placeholder;
        internal static Bitmap ip_FixedSupport => Placeholder;
        internal static Bitmap ip_IterationControl => Placeholder;
        internal static Bitmap ip_Result => Placeholder;
        internal static Bitmap ip_ResultCase => Placeholder;
        internal static Bitmap ip_ResultDisplay => Placeholder;
        internal static Bitmap ip_SteelLatSup => Placeholder;
        internal static Bitmap ip_SteelOptSettings => Placeholder;
        internal static Bitmap ip_SteelOptTypeSettings => Placeholder;
        /// <summary>
        /// A separate key from ir_WriteValuesTo near the end of the list. Each is found only under
        /// its own prefix, and both return the shared bitmap.
        /// </summary>
        internal static Bitmap ip_WriteValuesTo => Placeholder;
        internal static Bitmap ip_XSOptParamLimits => Placeholder;
        internal static Bitmap ip_grassAxisVM => Placeholder;
        /// <summary>
        /// The ir_ members close the list. Like the rest, they are found only by exact name, and
        /// any name not listed here returns null from GetObject, whatever its prefix.
        /// </summary>
        internal static Bitmap ir_ColorLegendType => Placeholder;
        internal static Bitmap ir_DeconstructResults => Placeholder;
        internal static Bitmap ir_DiscoverAXE => Placeholder;
        internal static Bitmap ir_GetResults => Placeholder;
        internal static Bitmap ir_ResultCase => Placeholder;
        internal static Bitmap ir_ResultComponent => Placeholder;
        internal static Bitmap ir_ResultDisplay => Placeholder;
        internal static Bitmap ir_WriteValuesTo => Placeholder;
    }
}
