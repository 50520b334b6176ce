// Enums of the AxisVM type library (Interop.AxisVM): result components, result display and views.
// Members are the names that callers use, one name for each value.
namespace AxisVM
{
    public enum EAcceleration
    {
    }

    public enum EColorLegendDirection
    {
        /// <summary>
        /// ECLDirRed2Blue is 0, so a field of this type that is never set reads as ECLDirRed2Blue.
        /// </summary>
        ECLDirRed2Blue = 0,
        ECLDirReverseRed2Blue = 1,
    }

    public enum EColorLegendType
    {
        /// <summary>
        /// Values start at 1, so default(EColorLegendType), the value of an unset field, is 0 and
        /// matches no name here.
        /// </summary>
        ELSmoothLegend = 1,
        ELT_MANUAL = 2,
    }

    public enum ECrackWidth
    {
        /// <summary>
        /// Names sit at 1400, 1401 and 1404; casting 1402 or 1403 gives a value with no name, which
        /// ToString prints as a number.
        /// </summary>
        Deff = 1400,
        DsurfBot = 1401,
        geComputedProperty = 1404,
    }

    public enum EDisplacement
    {
        /// <summary>
        /// The block 1100 to 1107 starts at the value of EResultComponent.rcUx, so
        /// (int)EDisplacement.DS_UX equals (int)EResultComponent.rcUx.
        /// </summary>
        DS_UX = 1100,
        DS_UY = 1101,
        DS_UZ = 1102,
        DS_FIX = 1103,
        DS_FIY = 1104,
        DS_FIZ = 1105,
        DS_TOTAL_U = 1106,
        DS_TOTAL_FI = 1107,
    }

    public enum EDisplacementSystem
    {
        /// <summary>
        /// DS_Global is 0, so an unset field of this type holds DS_Global.
        /// </summary>
        DS_Global = 0,
        DS_LOCAL = 1,
    }

    public enum EDisplay
    {
        displayNodal = 0,
    }

    public enum EDisplayAnalysisType
    {
        datStatic = 0,
        datNonLinear = 1,
    }

    public enum EDisplayMode
    {
        displayModeLocalIso = 0,
        DM_DEFORMATION = 1,
        DISPLAY_MODE_RESULTS = 2,
    }

    public enum EDisplayShape
    {
        /// <summary>
        /// dsDeformed is 0 and is therefore the value of an unset field.
        /// </summary>
        dsDeformed = 0,
        dsUndeformed = 1,
    }

    public enum EDisplayedEnvelopes
    {
        DE_CURRENT = 0,
        DISPLAYED_ENVELOPES_ALL = 1,
        displayedEnvMax = 2,
    }

    public enum EEdgeConnectionForce
    {
        ecfNx = 900,
        ecfVy = 901,
        ecfVz = 902,
        ecfTx = 903,
        ecfMy = 904,
        ecfMz = 905,
        ecfLocalX = 906,
        ecfLocalY = 907,
        ecfLocalZ = 908,
        ecfLocalMx = 909,
        ecfLocalMy = 910,
        ecfLocalMz = 911,
    }

    public enum ELineForce
    {
        /// <summary>
        /// Values run 200 to 207 with no gaps; LF_NX shares 200 with EResultComponent.rcNX.
        /// </summary>
        LF_NX = 200,
        LF_VY = 201,
        LF_VZ = 202,
        LF_TX = 203,
        LF_MY = 204,
        LF_MZ = 205,
        LF_MYD = 206,
        lfAx = 207,
    }

    public enum ELineStress
    {
        /// <summary>
        /// Unlike the force enums, this one starts at 0 with no hundred-block offset; its 0 equals
        /// EResultComponent.rcSigmaX0.
        /// </summary>
        ltsSMin = 0,
        ltsSMax = 1,
        ltsVMin = 2,
        ltsVMax = 3,
        ltsSoMin = 4,
        ltsSoMax = 5,
        ltsVymean = 6,
        ltsVzmean = 7,
    }

    public enum ELineSupportForce
    {
        /// <summary>
        /// Same member names as ENodalSupportForce but 100 higher, so Rx is 500 here and 400 there;
        /// casting ENodalSupportForce.Rx to this type keeps 400, which has no name here.
        /// </summary>
        Rx = 500,
        Ry = 501,
        Rz = 502,
        Rxx = 503,
        Ryy = 504,
        Rzz = 505,
        Rr = 506,
        Rrr = 507,
    }

    public enum ELinkElementForce
    {
        lefNx = 1000,
        lefVy = 1001,
        lefVz = 1002,
        lefTx = 1003,
        lefMy = 1004,
        lefMz = 1005,
    }

    public enum EMainFormTab
    {
        MFT_GEOMETRY = 0,
        mftElements = 1,
        MFT_LOAD = 2,
        MFT_MESHING = 3,
        SA_MST_FORM_TAB = 4,
        MFT_DETERMINATIONVIBRATION = 5,
        MFT_STEELDESIGN = 6,
        EMFTBUKLING = 7,
    }

    public enum EMinMaxType
    {
        /// <summary>
        /// With MMT_MIN at 0, a field left unset means the minimum.
        /// </summary>
        MMT_MIN = 0,
        MMT_Maximum = 1,
        mtMinMax = 2,
    }

    public enum ENodalSupportForce
    {
        Rx = 400,
        Ry = 401,
        Rz = 402,
        Rxx = 403,
        Ryy = 404,
        Rzz = 405,
        Rr = 406,
        Rrr = 407,
    }

    public enum EReinforcement
    {
    }

    public enum EReinforcementCalculation
    {
        rcActual = 0,
        rcRequired = 1,
    }

    public enum EReinforcementStatus
    {
    }

    public enum EResultComponent
    {
        /// <summary>
        /// Values 100, 200, 300 and 1100 equal the first values of ESurfaceStress, ELineForce,
        /// ESurfaceForce and EDisplacement, and 0 equals the first value of ELineStress.
        /// </summary>
        rcSigmaX0 = 0,
        rcSigmaY0 = 100,
        rcNX = 200,
        rcNN = 300,
        rcUx = 1100,
        /// <summary>
        /// 4600 to 4603 lie above every block of the component enums in this file, whose highest
        /// value is 1404.
        /// </summary>
        rcSigmaTT0 = 4600,
        reSumTraXYZInLCS = 4601,
        RESULT_COMPONENT_DZ = 4602,
        RESULT_STRESS_SIGMA_MISES_MAX_IE_IF_SPECIAL_ENDING = 4603,
    }

    public enum EResultCoordinateSystem
    {
    }

    public enum EResultType
    {
        rtLoadCase = 0,
        rtLoadCombination = 1,
        rtEnvelope = 2,
        rtCritical = 3,
    }

    public enum EShearCapacity
    {
        scVRdc = 1300,
        scVEdMinusVRdc = 1301,
        scVRdmax = 1302,
        scVEdDivVRdmax = 1303,
        scAngle = 1304,
    }

    public enum ESpringForce
    {
        SF_LOCAL_X = 700,
        SF_LOCAL_Y = 701,
        SF_LOCAL_Z = 702,
        SF_LOCAL_X_ROT = 703,
        SF_LOCAL_Y_ROT = 704,
        SF_LOCAL_Z_ROT = 705,
    }

    public enum ESurfaceForce
    {
        /// <summary>
        /// Values run 300 to 320 with no gaps, 21 names; xsfrNx shares 300 with
        /// EResultComponent.rcNN.
        /// </summary>
        xsfrNx = 300,
        xsfrNy = 301,
        xsfrNxy = 302,
        xsfrMx = 303,
        xsfrMy = 304,
        xsfrMxy = 305,
        xsfrVxz = 306,
        xsfrVyz = 307,
        xsfrVRz = 308,
        xsfrN1 = 309,
        xsfrN2 = 310,
        xsfrAn = 311,
        xsfrM1 = 312,
        xsfrM2 = 313,
        xsfrAm = 314,
        xsfrNxD = 315,
        xsfrNyD = 316,
        xsfrMxDp = 317,
        xsfrMxDm = 318,
        xsfrMyDp = 319,
        xsfrMyDm = 320,
    }

    public enum ESurfaceStress
    {
        ssStressedXx = 100,
        ssStressedYy = 101,
        ssStressedXy = 102,
        ssStressedXz = 103,
        ssStressedYz = 104,
        ssVonMises = 105,
        ssS1 = 106,
        ssS2 = 107,
        ssAS = 108,
    }

    public enum ESurfaceStressPosition
    {
        /// <summary>
        /// ssBottom is 0, so a field left unset selects the bottom.
        /// </summary>
        ssBottom = 0,
        ssTop = 1,
        ssMiddle = 2,
    }

    public enum ESurfaceSupportForce
    {
        ssfRx = 600,
        ssfRy = 601,
        ssfRz = 602,
    }

    public enum EVelocity
    {
    }

    public enum EVerticalDisplacement
    {
    }

    public enum EView
    {
        Sheet00 = 0,
    }

    public enum EXLAMSurfaceEfficiency
    {
        xsev_M_N_0 = 0,
        xsev_M_N_90 = 1,
        xsev_V_T = 2,
        xsev_Vr_N = 3,
        xsev_Max = 4,
    }

    public enum EXLAMSurfaceStress
    {
        /// <summary>
        /// Values run 0 to 12 with no gaps, 13 names, starting at 0 like ELineStress rather than at
        /// a hundred block.
        /// </summary>
        rxstS_XX_Plus = 0,
        rxstS_YY_Plus = 1,
        rxstS_XY_Plus = 2,
        rxstS_XX_Minus = 3,
        rxstS_YY_Minus = 4,
        rxstS_XY_Minus = 5,
        rxstS_XX = 6,
        rxstS_YY = 7,
        rxstS_XY = 8,
        rxstS_XZ = 9,
        rxstS_YZ = 10,
        rxstSRX = 11,
        rxstSRY = 12,
    }
}
