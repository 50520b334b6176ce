// Enums of the AxisVM type library (Interop.AxisVM) that its coclasses and the plug-in name.
// Members are the names that callers use, one name for each value.
namespace AxisVM
{
    /// <summary>
    /// The members skip 11 and 12, so (EAnalysisType)11 is a legal value with no name:
    /// Enum.IsDefined returns false for it and ToString gives "11". atLoadModel = 13 comes after
    /// that gap.
    /// </summary>
    public enum EAnalysisType
    {
        EAT_LinearStatic = 0,
        EAT_NonLinear = 1,
        EAT_Vibration = 2,
        VIBRATION_2ND_ORDER = 3,
        EAT_BUCKLING_ANALYSIS = 4,
        eATSeismic = 5,
        EAT_ModalPush = 6,
        EAT_PushOver = 7,
        EAT_TimeHistory_Linear = 8,
        EAT_TimeHistory_PostBuckling = 9,
        /// <summary>
        /// ALL = 10 is an ordinary member like the others, not a combination of them. Nothing marks
        /// this enum as flags, so OR-ing members does not produce ALL.
        /// </summary>
        ALL = 10,
        atLoadModel = 13,
    }

    public enum EArcAngleOrientation
    {
        EAAO_CLOCK = 0,
        EAAO_COUNTERCLOCK = 1,
    }

    public enum EAutoExcentricityType
    {
        AUTO_ECC_MID_MID = 0,
        AET_Custom = 1,
    }

    /// <summary>
    /// The members run from 0 to 5 with no gaps, so a cast from any int in 0..5 always yields a
    /// named axis.
    /// </summary>
    public enum EAxis
    {
        A_X = 0,
        A_Y = 1,
        A_Z = 2,
        A_XX = 3,
        A_YY = 4,
        A_ZZ = 5,
    }

    public enum EBeamRibDistributionType
    {
        LENGTH = 0,
        Projected = 1,
    }

    public enum ECalculationUserInteraction
    {
        CU_NO_USER_INTERACTION = 0,
        CALCULATION_USER_INTERACTION_PROGBAR_SHOW = 1,
        cuiUserInteractionWithAutoCorrectNoShow = 2,
    }

    /// <summary>
    /// ECT_CQC is 0, so default(ECombinationType) and any field left unset hold ECT_CQC.
    /// </summary>
    public enum ECombinationType
    {
        ECT_CQC = 0,
        CT_Extreme = 1,
        CT_ENVELOPE = 2,
    }

    /// <summary>
    /// The only member is 0. Because default(T) of any enum is 0, an unset field of this type
    /// already equals COMPOSITE_INNER_CS_CENTER.
    /// </summary>
    public enum ECompositeInnerCSalign
    {
        COMPOSITE_INNER_CS_CENTER = 0,
    }

    public enum ECrossSectionDoubleUType
    {
        d2uClosed = 0,
        d2uOpened = 1,
    }

    public enum ECrossSectionObjectiveOfOptimization
    {
        cocMinimumWeight = 0,
    }

    public enum ECrossSectionOptimizationType
    {
        POLC_CO_PREDEFINED_CROSS_SECTION = 0,
        POLC_CO_PARAMETER_ANALYSIS = 1,
    }

    public enum ECrossSectionProcess
    {
        ECSP_NodesDefineAxes = 0,
        ECSP_Rolled = 1,
        ECSP_Welded = 2,
        ECSP_ColdFormed = 3,
        ROLLED_OR_COLD_FORMED = 4,
    }

    /// <summary>
    /// This enum declares no members. Its values exist only through a cast from int, and every such
    /// value prints as a number. The same holds for the other empty enums below.
    /// </summary>
    public enum ECrossSectionShape
    {
    }

    /// <summary>
    /// There are 46 members, numbered 0 to 5, 8 to 46, and 48. The values 6, 7 and 47 are unnamed,
    /// so the highest value is 48 even though there are only 46 names.
    /// </summary>
    public enum ECrossSectionShapeEx
    {
        ICST_RSH = 0,
        ICST_CHSH = 1,
        ECSS_IFB_Asym = 2,
        ECSS_SFB = 3,
        ICST_DLC = 4,
        ICST_WD = 5,
        TrapezoidalDuctTubeWith2CorrugatedWeb = 8,
        TrapezoidalDuctTubeWith3CorrugatedWeb = 9,
        IshapedRectJoint = 10,
        CylinderEx = 11,
        TrapezisheetOpen = 12,
        TrapezisheetClosed = 13,
        TrapezisheetOpenClosed = 14,
        COMPOSITE_2IX = 15,
        COMPOSITE_BOX = 16,
        COMPOSITE_ROUND = 17,
        COMPOSITE_PIPE = 18,
        COMPOSITE_QUAD = 19,
        ASYM_I = 20,
        BOX = 21,
        C = 22,
        O = 23,
        CIRCLE_HOLLOW = 24,
        cssDoubleI = 25,
        cssDoubleIBox = 26,
        cssDoubleL = 27,
        cssDoubleLflange = 28,
        cssDoubleU = 29,
        cssDoubleUopened = 30,
        cssHaunchedI = 31,
        cssI = 32,
        ECSS_L = 33,
        ECSS_Pipe = 34,
        ECSS_Rect = 35,
        ECSS_RectHollow = 36,
        ECSS_RectHollowRounded = 37,
        ECSS_RegularPolygon = 38,
        ECSS_T = 39,
        ICST_2I = 40,
        ECSS_TTopHaunched = 41,
        ECSS_TWallHaunched = 42,
        ECSS_Trapezoid = 43,
        ECSS_UShape = 44,
        ECSS_WedgedI = 45,
        ECSS_ZSection = 46,
        cseUSER_DEFINED = 48,
    }

    /// <summary>
    /// The nonzero members 8, 16 and 32 are single bits, and 127 has the seven low bits set, so 8 |
    /// 16 | 32 = 56 lies inside EDOF_ALL. Without a Flags attribute, ToString of 56 prints "56"
    /// rather than a list of names.
    /// </summary>
    public enum EDegreeOfFreedom
    {
        DOF_NOT_RELEVANT = 0,
        DOF_PLATEXY = 8,
        DOF_PLATEXZ = 16,
        DOF_PLATEYZ = 32,
        EDOF_ALL = 127,
    }

    public enum EDesignApproach
    {
        EDA_ALLOWABLE_STRESS = 0,
        S_DA_Elastic = 1,
    }

    /// <summary>
    /// No member has the value 2. The members are 0, 1 and 3, so (EDistributionType)2 is unnamed.
    /// </summary>
    public enum EDistributionType
    {
        EDT_Uniform = 0,
        DY_GLOBAL = 1,
        DT_LOCAL = 3,
    }

    /// <summary>
    /// The only member is 1, so default(EDomainCompRibEccType), which is 0, has no name. An unset
    /// field of this type is therefore not EDCREC_Compound.
    /// </summary>
    public enum EDomainCompRibEccType
    {
        EDCREC_Compound = 1,
    }

    public enum EDomainExcentricityType
    {
        DET_NotDefined = 0,
        DEXC_CONSTANT = 1,
        DET_Unidirectional = 2,
        DET_Bidirectional = 3,
        DET_SameDomains = 4,
        DET_RibDomain = 5,
    }

    /// <summary>
    /// The three members run 0 to 2 without gaps, and DVTT_Constant is the default.
    /// </summary>
    public enum EDomainVariableThicknessType
    {
        DVTT_Constant = 0,
        DVTT_OneWay = 1,
        DVTT_TwoWay = 2,
    }

    public enum EFlatRoofEdgeType
    {
        FlatRoofEdgeType_OldSigned = 0,
        RES_NONE = 1,
        RES_SHARP = 2,
    }

    public enum EGapLineSubType
    {
        GAP_NORMAL = 0,
    }

    public enum EGapType
    {
        EGT_GapOnly = 0,
    }

    public enum EGroupCombinationType
    {
        EGCT_LargestValue = 0,
    }

    public enum EHollowHoleType
    {
        EHHTCircle = 0,
        EHHTRectangle = 1,
    }

    /// <summary>
    /// This enum is empty, like ECrossSectionShape, so it has only cast values.
    /// </summary>
    public enum EItemStageChange
    {
    }

    public enum ELEEccAlignementPoint
    {
        ELEEAP_BottomLeft = 0,
        ELEECC_None = 1,
    }

    public enum ELEEccType
    {
        EccentricityType_AlignmentPoint = 0,
        EccentricityType_Group = 1,
        EccentricityType_Rib = 2,
        EccentricityType_CustomOffset = 3,
        EccentricityType_Ref = 4,
    }

    /// <summary>
    /// The members start at 2, so 0 and 1, including the default value, carry no name.
    /// </summary>
    public enum ELargeRoofModeSIA
    {
        LRM_CUSTOM_MAX_SIZE = 2,
        LRM_SIZE_FORMULA = 3,
    }

    public enum ELine2dType
    {
        l2dtLINE = 0,
    }

    public enum ELine3dType
    {
        l3dLINE = 0,
        l3dARC = 1,
    }

    public enum ELineGeomType
    {
        lgtStraightLine = 0,
        lgtCircleArc = 1,
    }

    public enum ELineNonLinearity
    {
        lnlTensionAndCompression = 0,
        ELNLT_UNDEFINED = 1,
    }

    /// <summary>
    /// This enum is empty; its values come only from casts.
    /// </summary>
    public enum ELineStiffnessReduction
    {
    }

    public enum ELineSupportType
    {
        LST_NORMAL = 0,
        LST_PASTERNAK_BEAM = 1,
        LST_PASTERNAK_RIB = 2,
        LST_EDGE_GLOB = 3,
        LST_REFERENCE = 4,
    }

    public enum ELineTrussType
    {
        LINETRUSS_BIDIRECTIONAL = 0,
    }

    public enum ELineType
    {
        LT_TRUSS = 0,
        LT_BEAM = 1,
        LT_RIB = 2,
        LT_CABLE = 3,
        LT_SPRING = 4,
        LT_GAP = 5,
        LT_RIGIDLINK = 6,
        LT_SIMPLELINE = 7,
        LT_NN_LINK = 8,
        LT_LL_LINK = 9,
    }

    /// <summary>
    /// The LinkElementType indexed property returns this enum, with leLL at 0 and leNN at 1.
    /// </summary>
    public enum ELinkElementType
    {
        leLL = 0,
        leNN = 1,
    }

    /// <summary>
    /// The named values are 0, 3, 4, 5, 6, 7, 8, 10, 12, 14, 19 and 22. Every other int, for
    /// example 1 or 9, casts to an unnamed value.
    /// </summary>
    public enum ELoadCaseType
    {
        PF = 0,
        LC_TYPE_VIBRATION = 3,
        LC_TYPE_DYNAMIC = 4,
        LC_TYPE_MANUAL_PRESTRESS = 5,
        LC_TYPE_FIRE = 6,
        LC_TYPE_CFD = 7,
        LC_TYPE_SELF_WEIGHT = 8,
        LC_TYPE_MOVING = 10,
        lctSeismic = 12,
        LCV_SEISMIC_MANUAL = 14,
        LCV_IMPORTED = 19,
        lctInfluenceLine = 22,
    }

    /// <summary>
    /// The three load coordinate-system enums are all empty and are distinct types. Converting
    /// between them needs an explicit cast, even when the underlying int is the same.
    /// </summary>
    public enum ELoadCoordinateSystem
    {
    }

    public enum ELoadCoordinateSystem_V161
    {
    }

    public enum ELoadCoordinateSystem_V17
    {
    }

    public enum ELoadDistributionType
    {
        LDT_CONSTANT = 0,
        LDT_LINEAR = 1,
    }

    /// <summary>
    /// The value 1 has no member. LGT_LOADING_DIAGRAM_ON is 0 and LGT_COMB_ENVELOPE is 2.
    /// </summary>
    public enum ELoadGroupType
    {
        LGT_LOADING_DIAGRAM_ON = 0,
        LGT_COMB_ENVELOPE = 2,
        LGT_COMB_LCASE = 3,
        LGT_WIND = 4,
        LGT_SNOW = 5,
        LG_TYPE_POST_PROCESSING = 6,
        LG_TYPE_FIRE = 7,
        LG_TYPE_CFD = 8,
        LG_TYPE_BUCKLING_MODE = 9,
        LG_TYPE_CASE_COMBINATION = 10,
        LG_TYPE_MOVING = 11,
    }

    /// <summary>
    /// The only member is 1, so the default value 0 is unnamed.
    /// </summary>
    public enum ELoadPanelContourType
    {
        LPCT_USER_INPUT_POLY_CONTOUR = 1,
    }

    public enum ELoadPanelEdgeType
    {
        lpUndefined = 0,
        E_LPET_FREEEDGE = 1,
        E_LPET_PARAPET = 2,
        E_LPET_CANOPYREF = 3,
        E_LPET_AIRFOIL = 4,
        E_LPET_AIRCONE = 5,
    }

    public enum ELoadPositionType
    {
        lptMainAxis = 0,
    }

    public enum ELoadType
    {
        ltConcentratedLoad = 0,
        ltDistributedLoad = 1,
    }

    /// <summary>
    /// ELongBoolean stands where a bool would stand: lbFalse is 0 and lbTrue is 1.
    /// (ELongBoolean)Convert.ToInt32(flag) therefore maps a bool onto it. Any other int matches
    /// neither member, so a test against lbTrue and a test against lbFalse can both fail.
    /// </summary>
    public enum ELongBoolean
    {
        lbFalse = 0,
        lbTrue = 1,
    }

    public enum EMassControl
    {
        EMassControl_Masses = 0,
        MC_FROM_LOADS = 1,
    }

    public enum EMassMatrixType
    {
        CMT_CONSISTENT = 0,
        CMT_LUMPED = 1,
    }

    public enum EMassesTakenIntoAccount
    {
        GMTIA_All = 0,
        GMTIA_ZHeightAbove = 1,
        GMTIA_StoreyLevelsAbove = 2,
    }

    /// <summary>
    /// There is no member at 6. mtNone is 7 and mtSteelZ is 8.
    /// </summary>
    public enum EMaterialType
    {
        mtConcrete = 0,
        mtTimber = 1,
        mtSteel = 2,
        mtAluminium = 3,
        mtOther = 4,
        mtBrick = 5,
        mtNone = 7,
        mtSteelZ = 8,
    }

    public enum EMcrMethod
    {
        S_MCR_ByUserAllow = 0,
        S_MCR_User = 1,
        S_MCR_AutoLS = 2,
        S_MCR_UniformBM = 3,
        S_MCR_Hildidch = 4,
        EMCR_AutomaticOneTwoTwentyNine = 5,
    }

    public enum EMemberLocX
    {
    }

    public enum EMemberLocXOrientation
    {
        MLXO_START_TO_END = 0,
        MLXO_LINE = 1,
        MEMBERLOC_EDGE1_POINT1 = 2,
    }

    public enum EMemberMeshType
    {
        mmtNotSubdividedOrApproximal = 0,
        EMMT_Automatic = 1,
        mmtAxisIntersectionOrApproximal = 2,
        mmtNumberOfElement = 3,
        mmtCurveResolution = 4,
    }

    public enum EMeshGeometryType
    {
        mgtTriangle = 0,
        mgtQuad = 1,
        mgtMixed = 2,
    }

    public enum EMeshType
    {
        mtUniform = 0,
        mtAdaptive = 1,
    }

    /// <summary>
    /// The values 1, 2 and 4 are distinct single bits. The Constants class below relies on this so
    /// that its values can be combined with | without overlapping.
    /// </summary>
    public enum EMessageDialogButton
    {
        mdlButtonYes = 1,
        mdlButtonNo = 2,
        mdlButtonCancel = 4,
    }

    public enum EMessageDialogType
    {
        mdlTypeWarning = 0,
        MD_CONFIRMATION = 1,
    }

    public enum EModalCombType
    {
        mctAuto = 0,
        mctSRSS = 1,
        mctCQC = 2,
    }

    public enum EMovingLoadType
    {
    }

    /// <summary>
    /// The members skip 3, 7 to 14, and 26 to 36. ndcEuroCode (1) and ECN_EUROCODE (37) are
    /// different values, so they are not equal when compared.
    /// </summary>
    public enum ENationalDesignCode
    {
        NATIONAL_DESIGN_CODE_USER = 0,
        ndcEuroCode = 1,
        ENDC_NTC08 = 2,
        ECHU = 4,
        ECNL = 5,
        ECN_EN1998_1_NA = 6,
        ndcAlu = 15,
        ndcFinn = 16,
        ndcFrench = 17,
        ndcSlovenia = 18,
        ndcTimber = 19,
        NDC_SIA_261_2003 = 20,
        NDC_EN_1991_1_3_2003_SBA = 21,
        NDC_EN_1991_1_3_2003_STR_A = 22,
        NDC_Indian_IS_875_1987 = 23,
        NDC_CP5_2012_NP = 24,
        NDC_NTA_8800_2012_NSL = 25,
        ECN_EUROCODE = 37,
    }

    /// <summary>
    /// The six members run 0 to 5 without gaps, and ENST_General is the default.
    /// </summary>
    public enum ENodalSupportType
    {
        ENST_General = 0,
        NODALSUPPORT_BEAM_RELATIVE = 1,
        NODALSUPPORT_EDGE_RELATIVE = 2,
        NODALSUPPORT_SEISMIC_ISOLATOR = 3,
        NODALSUPPORT_EDGE_REFERENCE = 4,
        NODALSUPPORT_TRIEDER_RELATIVE = 5,
    }

    /// <summary>
    /// PC_ALLITEMS = 3 equals EPARTCTRL_MOVEPARTS | EPARTCTRL_DELETESUBFOLDERS (1 | 2) numerically,
    /// even though the enum is not marked as flags.
    /// </summary>
    public enum EPartControl
    {
        PartControlNone = 0,
        EPARTCTRL_MOVEPARTS = 1,
        EPARTCTRL_DELETESUBFOLDERS = 2,
        PC_ALLITEMS = 3,
    }

    public enum EPartItemType
    {
        epitpoint = 0,
        epitline = 1,
        epitmeshsurface = 2,
        epitdomain = 3,
    }

    public enum EPointCSDirection
    {
    }

    public enum EReferenceType
    {
        RT_NONE = 0,
        RT_POINT = 1,
        RT_VECTOR = 2,
        RT_AXIS = 3,
        RT_PLANE = 4,
        RT_ANGLE = 5,
    }

    public enum EReleasePosType
    {
        RPT_Ratio = 0,
        RPT_Auto = 1,
        RELPOS_index_I = 2,
    }

    public enum EReleaseType
    {
        ERT_NORELEASE = 0,
        ERT_HINGED = 1,
        ERT_RIGID = 2,
        ERT_SEMIRIGID = 3,
    }

    public enum ERoofFrictionEffect
    {
        RoofFrictionEffect_Disregard = 0,
        RFE_USER_DEFINED = 1,
    }

    public enum ERoofInternalPressure
    {
        RoofInternalPressure_AgainstEdge = 0,
        RIP_INTERNALCOEFFICIENTS = 1,
        RIP_OPENING = 2,
        RIP_UNDEFINED = 3,
    }

    public enum ERoofMultiSpanDir
    {
        ROOF_MULTI_SPAN_DIR_X = 0,
        ROOF_MULTI_SPAN_DIR_Y = 1,
    }

    public enum ERoofMultiSpanPos
    {
        RoofMultiSpanPos_Left = 0,
    }

    public enum ERoofType
    {
        rtMonoPitch = 0,
    }

    public enum ERunningMode
    {
        rmConstruction = 0,
    }

    public enum ESIASLSFuncCheckMode
    {
        tdsiaFFCM_LimitCamberRelative = 0,
        ESIASLSFCMNull = 1,
        ESIASLSFCMCreep = 2,
    }

    public enum ESeismicCombType
    {
        sctQuadratic = 0,
        sctMax = 1,
        sctAuto = 2,
    }

    public enum ESeismicLimitState
    {
        SeismicLimitState_ULS = 0,
    }

    public enum ESelectMode
    {
        SM_Add = 0,
        SM_Remove = 1,
    }

    public enum ESolutionControl
    {
        SolutionControl_Default = 0,
        eSCForce = 1,
        SCFixedNodeDisplacement = 2,
        SCIncrementalNodeDisplacement = 3,
    }

    public enum ESpringDirection
    {
        ESD_Screen = 0,
        ESD_GLOBAL = 1,
        ESD_SEISMIC_ISOLATOR = 2,
        SPRING_UX = 3,
    }

    public enum ESpringParDOFType
    {
        eSpringDOFTrans = 0,
        eSpringDOFRotDeg = 1,
        eSpringDOFRotWarp = 2,
    }

    public enum ESpringParDampingType
    {
        ESPCDT_Undamped = 0,
    }

    public enum ESpringParHardeningRule
    {
        ESPHR_Isotropic = 0,
    }

    /// <summary>
    /// ESPIT_NotDefined is 0, and the other members jump to 4, 5 and 6, so 1 to 3 are unnamed.
    /// </summary>
    public enum ESpringParIsolatorType
    {
        ESPIT_NotDefined = 0,
        eSpringRUBBER = 4,
        eSpringSLIDER = 5,
        eSpringCUSTOM = 6,
    }

    public enum ESpringParMatrixType
    {
        ESPMT_StiffnessMatrix = 0,
    }

    public enum ESpringParNLDefType
    {
        eSpringPNL_FUNC = 0,
        ESPDT_Symmetrical = 1,
        eSpringPNL_PAR = 2,
    }

    /// <summary>
    /// The same pattern holds here: 0, then 4 to 6, leaving 1 to 3 without names.
    /// </summary>
    public enum ESpringParNNType
    {
        ESPNT_OnlyPositive = 0,
        eSpringNL = 4,
        eSpringLIN = 5,
        eSpringNLP = 6,
    }

    public enum ESpringParNonLinearity
    {
        eSpringPNL_COMPR = 0,
        ESPNL_Structural = 1,
    }

    public enum ESpringParType
    {
        eSpringUSER = 0,
        eSpringISOL = 1,
        SPT_WARPING = 2,
        SPT_NONLINNODAL = 3,
    }

    public enum ESteelBucklingCurves
    {
        BC_Cold_a0 = 0,
    }

    public enum ESteelBucklingLengthMode
    {
        ESBLM_GeometricLength = 0,
        SBLM_ABSOLUTELENGTH = 1,
        S_BLM_Auto = 2,
    }

    public enum ESteelCantileverFixedEnd
    {
        ESCFE_JoinedEnd = 0,
    }

    public enum ESteelFireParBetaMethod
    {
        SFPBC_ANALYZED = 0,
        SFPBC_PRESCRIBED = 1,
    }

    public enum ESteelLTBucklingCurves
    {
        LTBC_Cold_a0 = 0,
    }

    public enum ESteelLateralSupports
    {
        ESLS_Automatic = 0,
        S_LS_AutoFromDiagram = 1,
    }

    public enum ESteelLoadPosition
    {
        slpBottom = 0,
        S_LP_Custom = 1,
        S_LP_Actual = 2,
    }

    public enum ESteelSLSEMethod
    {
        ESteelSLSEM_Conservative = 0,
        S_SL_QUADRATIC_WITH_FINAL_SERVICE_SITUATION = 1,
        ESSEM_AxisZredux = 2,
    }

    public enum ESteelSLSHMethod
    {
        ESSHM_Merchant = 0,
        SteelSLSH_CustomValue = 1,
    }

    public enum ESteelSLSLMethod
    {
        slsLDesignMember = 0,
        slsLCustom = 1,
        slsLDynamic = 2,
    }

    public enum ESteelSLSPreCamberCurve
    {
        SSPC_QUADRATIC = 0,
        SSPC_SINUSOIDAL = 1,
        SSPC_SINUS = 2,
    }

    public enum EStiffeners
    {
        STF_NONE = 0,
        STF_TRANSV = 1,
    }

    public enum EStructureMode
    {
        smRealStructure = 0,
    }

    /// <summary>
    /// The subsoil classes start at 1. default(ESubsoilClass) is 0, which matches no member, so an
    /// unset value is not SSC_A.
    /// </summary>
    public enum ESubsoilClass
    {
        SSC_A = 1,
        SSC_B = 2,
        SSC_C = 3,
        SSC_D = 4,
        SSC_E = 5,
    }

    public enum ESurfaceDomainDistributionType
    {
        SDDT_UNIFORM = 0,
        SDDT_PROJECTED = 1,
    }

    public enum ESurfaceType
    {
        ST_Unknown = 0,
        ST_MembraneStress = 1,
        ST_MembraneStrain = 2,
        ST_PLATE = 3,
        ST_SHELL = 4,
    }

    public enum ESurfaceVertexType
    {
        svContourPoint = 0,
        svContourLineMidPoint = 1,
        svCenterPoint = 2,
    }

    public enum ESystem
    {
        S_REFERENCE = 0,
        S_GLOBAL = 1,
        S_LOCAL = 2,
    }

    public enum ETerrainCategory
    {
    }

    public enum ETimberGrain
    {
        grainSawn = 0,
    }

    public enum ETimberSLSDesignCreepMode
    {
        tserQuasi_Permanent = 0,
        ETimberSLSCrM_User = 1,
    }

    public enum ETimberType
    {
        ttBuildup = 0,
        ttTimberLong = 1,
    }

    /// <summary>
    /// The topographic categories also start at 1, so the default value 0 is unnamed here too.
    /// </summary>
    public enum ETopographicCategory
    {
        TC_T1 = 1,
        TC_T2 = 2,
        TC_T3 = 3,
        TC_T4 = 4,
    }

    /// <summary>
    /// This enum is empty, as are EVariabilityType and EVirtualBeamType below, so all their values
    /// come from casts.
    /// </summary>
    public enum EVBDomainsDuplicateMode
    {
    }

    public enum EVariabilityType
    {
    }

    public enum EVibrationType
    {
        vtFirstOrder = 0,
        vtSecondOrder = 1,
    }

    public enum EVirtualBeamType
    {
    }

    /// <summary>
    /// The ten roof and structure types run 0 to 9 without gaps, and FLAT_ROOF is the default.
    /// </summary>
    public enum EWindStructureRoofType
    {
        FLAT_ROOF = 0,
        WSRT_MonoPitchRoof = 1,
        WSRT_ReversePitchRoof = 2,
        WSRT_DuopitchRoof = 3,
        WSRT_TripitchRoof = 4,
        WST_CANOPY = 5,
        WSRT_UnClosedSpecialRoofs = 6,
        CANOPY_MONOPITCH = 7,
        CANOPY_DUOPITCH = 8,
        WST_FREESTANDINGWALL = 9,
    }

    /// <summary>
    /// The three service-class members run 0 to 2. EXLAM_SC1 is the default value.
    /// </summary>
    public enum EXLAMServiceClass
    {
        EXLAM_SC1 = 0,
        EXLAMServiceClass_Class2 = 1,
        xsc_1 = 2,
    }

    public enum EXLAMTopLayerDirection
    {
        EXLAM_TLD_NONE = 0,
    }

    public enum EXYDirection
    {
        XYD_X = 0,
        XY_Y = 1,
    }

    /// <summary>
    /// Button flags for IAxisVMApplication.MessageDlg, combined with |; the same bits as the
    /// EMessageDialogButton members that the dialog returns.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Each constant is the uint of one EMessageDialogButton member, so I3MESSDLG_Yes |
        /// I3MESSDLG_No is 3, a combination that no single member names. Casting a uint back to
        /// EMessageDialogButton yields a named member only for 1, 2 or 4.
        /// </summary>
        public const uint I3MESSDLG_Yes = (uint)EMessageDialogButton.mdlButtonYes;
        public const uint I3MESSDLG_No = (uint)EMessageDialogButton.mdlButtonNo;
        /// <summary>
        /// With Cancel at 4, OR-ing all three constants gives 7, and every combination stays below
        /// 8.
        /// </summary>
        public const uint I3MESSDLG_Cancel = (uint)EMessageDialogButton.mdlButtonCancel;
    }
}
