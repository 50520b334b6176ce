/*
 * Declares the fixed value sets that name component inputs, analysis runs, result queries,
 * design-check codes and model item kinds, plus two plain structs for a cross-section table row
 * and a generic cloning contract. None of these types has behavior. Enums without explicit values
 * number their members from zero in declaration order, so inserting or moving a member shifts
 * every later value. The design-result enums instead fix each member to an explicit code, so their
 * order in the source does not matter.
 */
namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Inputs of the Get Cross section params component
    /// </summary>
    public enum CSParam
    {
        /// <summary>
        /// all is the first member, so it takes value 0 and is also the default of the enum; the
        /// parameter members run from a = 1 to v2 = 41.
        /// </summary>
        all,
        a,
        b,
        b1,
        b2,
        b3,
        bb,
        bt,
        bw,
        c,
        InnerCSMaterial,
        InnerCS,
        InnerMaterial,
        OuterMaterial,
        d,
        e,
        h,
        h1,
        h2,
        h3,
        hb,
        hbh,
        ht,
        hth,
        IsClosed,
        IsReversed,
        N,
        process,
        R,
        r1,
        r2,
        RShape,
        t,
        tf,
        tf1,
        tf2,
        tf3,
        tw,
        tw1,
        tw2,
        tw3,
        v2,
    }
    /// <summary>
    /// Steel is 0 and Timber is 1, so an unset DesignMemberType field reads as Steel.
    /// </summary>
    public enum DesignMemberType { Steel, Timber }
    public enum GHAxAnalysisType
    {
        /// <summary>
        /// Members count up from 0, so linearStatic is 0 and reinforcedConcreteDesign is 10.
        /// </summary>
        linearStatic,
        nonlinearStatic,
        vibration,
        seismic,
        seismicAssy,
        buckling,
        dynamic,
        vibrationResponseFactor,
        steelDesignMemberOptimization,
        timberDesignMemberOptimization,
        reinforcedConcreteDesign,
    }
    public enum GHAxCSOptResults
    {
        /// <summary>
        /// Thirteen members numbered 0 to 12, ending with opt_GroupCS = 12.
        /// </summary>
        opt_OptUtilization,
        opt_AllUtilization,
        opt_Utilization,
        opt_Mass,
        opt_DeltaM,
        opt_b,
        opt_h,
        opt_tw,
        opt_tf,
        opt_b2,
        opt_tf2,
        opt_a,
        opt_GroupCS
    }
    public enum GHAxCrackWidth
    {
        /// <summary>
        /// Fourteen members numbered 0 to 13, from cwAsx = 0 to cwMxy = 13.
        /// </summary>
        cwAsx,
        cwAsy,
        cwwk,
        cwwk2,
        cwxs2,
        cwSs2,
        cwSb1,
        cwwR,
        cwNx,
        cwNy,
        cwNxy,
        cwMx,
        cwMy,
        cwMxy
    }
    public enum GHAxItemType
    {
        /// <summary>
        /// itNode through itNone count up from 0, so itNone is 16; the members after it jump to the
        /// 123456 range.
        /// </summary>
        itNode,
        itLine,
        itMember,
        itSpring,
        itGap,
        itNNLink,
        itLLLink,
        itEdgeHinge,
        itNodalSupport,
        itLineSupport,
        itSurfaceSupport,
        itSurface,
        itCLT,
        itSDMember,
        itTDMember,
        itBeamEndRelease,
        itNone,
        itRigidBody = 123456,
        itDiaphragm = 123457,
        itMemberSupport = 123462,
        itDomainSupport = 123463,
        /// <summary>
        /// With no explicit value, itMeshSurface follows itDomainSupport and becomes 123464, and
        /// itLLConnection becomes 123465.
        /// </summary>
        itMeshSurface,
        itLLConnection,
    }
    public enum GHAxLineStressSCP
    {
        /// <summary>
        /// Seven members numbered 0 to 6.
        /// </summary>
        scpSCP_ID,
        scpS_SCP,
        scpV_SCP,
        scpSo_SCP,
        scpSeff_SCP,
        scpFy_SCP,
        scpUtil_SCP
    }
    public enum GHAxLinkForcePosition
    {
        /// <summary>
        /// The values start at 1, so default(GHAxLinkForcePosition), which is 0, matches none of
        /// the three named members.
        /// </summary>
        lfpStart = 1,
        lfpMid = 2,
        lfpEnd = 3,
    }
    public enum GHAxReinforcementValues
    {
        /// <summary>
        /// The four area members take 0 to 3 and their status members take 4 to 7 in the same
        /// order, so each status value is its area value plus 4, for example rvAsbx 0 and
        /// rvAsbxStatus 4.
        /// </summary>
        rvAsbx,
        rvAsby,
        rvAstx,
        rvAsty,
        rvAsbxStatus,
        rvAsbyStatus,
        rvAstxStatus,
        rvAstyStatus
    }
    public enum GHAxResultInterface
    {
        /// <summary>
        /// rtNone sits in the middle of the list at value 4, so members declared after it, such as
        /// rtReinforcementCheck = 9, are larger than rtNone.
        /// </summary>
        rtDisplacement,
        rtForce,
        rtStress,
        rtUtilization,
        rtNone,
        rtCalcCrackWidth,
        rtCrackWidth,
        rtShearCapacity,
        rtCalculatedReinforcement,
        rtReinforcementCheck
    }
    public enum GHAxResultKind
    {
        /// <summary>
        /// The first three names and values match GHAxResultInterface, but value 3 means
        /// rtIntensityVariation here and rtUtilization there, so the two types cannot be swapped by
        /// value.
        /// </summary>
        rtDisplacement,
        rtForce,
        rtStress,
        rtIntensityVariation,
        rtBucklingDisplacement,
        rtModeShapeOrdinates,
        rtDesignResults
    }
    public enum GHAxResultLocation
    {
        /// <summary>
        /// The names follow GHAxItemType, but there is no itMember here, so the later values
        /// differ: itSpring is 2 here and 3 there, and itNone is 15 here and 16 there.
        /// </summary>
        itNode,
        itLine,
        itSpring,
        itGap,
        itNNLink,
        itLLLink,
        itEdgeHinge,
        itNodalSupport,
        itLineSupport,
        itSurfaceSupport,
        itSurface,
        itCLT,
        itSDMember,
        itSDMember_SIA,
        itTDMember,
        itNone
    }
    public enum GHAxResultTypesDisplay
    {
        /// <summary>
        /// Twenty-eight members numbered 0 to 27.
        /// </summary>
        rtNodeDisplacement,
        rtBeamStrain,
        rtBeamStrainAtStressPt,
        rtLineForce,
        rtLineStress,
        rtBeamEndReleaseRelDispl,
        rtSurfaceStrain,
        rtSurfaceStrainAtStressPt,
        rtSurfaceForce,
        rtIntensityVariation,
        rtSurfaceStress,
        rtCLTStress,
        rtCLTUtilization,
        rtNodalSupportForce,
        rtLineSupportForce,
        rtSurfaceSupportForce,
        rtSpringDeformation,
        rtSpringForce,
        rtSpringNonlinResults,
        rtGapForce,
        rtNNLinkForce,
        rtLLLinkForce,
        rtEdgeHingeForce,
        rtBucklingDisplacement,
        rtModeShapeOrdinates,
        rtSDMemberDesignResults,
        rtSDMember_SIADesignResults,
        rtTDMemberDesignResults
    }
    public enum GHAxResultTypesGet
    {
        /// <summary>
        /// Twenty-two members numbered 0 to 21, ending with rieCracking_ActualReinf = 21.
        /// </summary>
        rieNodeDisplacement,
        rieLineDisplacement,
        rieMemberDisplacement,
        rieLineForce,
        rieMemberForce,
        rieLineStress,
        rieMemberStress,
        rieNodalSupportForce,
        rieLineSupportForce,
        rieSpringForce,
        rieSurfaceStress,
        rieCLTStress,
        rieCLTUtilization,
        rieNNLinkForce,
        rieLLLinkForce,
        rieEdgeHingeForce,
        rieSurfaceForce,
        rieGapForce,
        rieSurfaceSupportForce,
        rieShearResistance,
        rieCracking_CalcReinf,
        rieCracking_ActualReinf,
    }
    public enum GHAxSDResults_EC3_NTC
    {
        // Short Name
        sdCritUtilization = 10000,
        /// <summary>
        /// The ULS and SLS codes are declared next to the critical utilization but use 10090 and
        /// 10091, outside the 10001 to 10031 run.
        /// </summary>
        sdUtilizationULS = 10090,
        sdUtilizationSLS = 10091,
        sdNMV = 10001,
        sdNMBuckl = 10002,
        sdNMLTBuckl = 10003,
        sdVy = 10004,
        sdVz = 10005,
        sdVwMN = 10006,
        sdNplRd = 10007,
        sdNeffRd = 10008,
        sdVyRd = 10009,
        sdVzRd = 10010,
        sdVbwRd = 10011,
        sdMelyRd = 10012,
        sdMelzRd = 10013,
        sdMplyRd = 10014,
        sdMplzRd = 10015,
        sdMeffyRd = 10016,
        sdMeffzRd = 10017,
        sdNbRd = 10018,
        sdMbRd = 10019,
        sdSectionClass = 10020,
        sdMcr = 10021,
        /// <summary>
        /// sdLN is 10031 and is declared before sdLLT, which is 10030, so the declaration order is
        /// not numeric order.
        /// </summary>
        sdLN = 10031,
        sdLLT = 10030,
        sdKhiN = 10022,
        sdKhiLT = 10023,
        sdCurveClassN = 10024,
        sdCurveClassLT = 10025,
        sdKy = 10026,
        sdKz = 10027,
        sdCritTemperature = 10028,
    }
    public enum GHAxSDResults_SIA
    {
        // Short Name
        sdCritUtilization = 10000,
        /// <summary>
        /// The critical, ULS and SLS codes match GHAxSDResults_EC3_NTC, but most other codes
        /// differ. For example, sdVy is 10004 there and 10003 here, so a code only has meaning
        /// together with the enum it came from.
        /// </summary>
        sdUtilizationULS = 10090,
        sdUtilizationSLS = 10091,
        sdNMV = 10001,
        sdNMStab = 10002,
        sdVy = 10003,
        sdVz = 10004,
        sdNRd = 10005,
        sdNeffRd = 10006,
        sdVyRd = 10007,
        sdVzRd = 10008,
        sdMyRd = 10009,
        sdMzRd = 10010,
        sdMeffyRd = 10011,
        sdMeffzRd = 10012,
        sdNKRd = 10013,
        sdLK = 10031,
        /// <summary>
        /// sdKhiK is 10015 and follows sdNKRd = 10013, so no member takes 10014.
        /// </summary>
        sdKhiK = 10015,
        sdCurveClassK = 10016,
        sdMDRd = 10017,
        sdMcr = 10018,
        sdLD = 10030,
        sdKhiD = 10019,
        sdCurveClassD = 10020,
        sdSectionClass = 10021,
        sdKy = 10022,
        sdKz = 10023,
        sdCritTemperature = 10026,
    }
    public enum GHAxSelectItemType
    {
        sitNode,
        sitLine,
        sitMember,
        sitSpring,
        sitGap,
        sitLink,
        sitEdgeHinge,
        sitRigidBody,
        sitDiaphragm,
        sitNodalSupport,
        sitLineSupport,
        sitMemberSupport,
        sitDomainSupport,
        sitSurfaceSupport,
        sitSurface,
        sitDomain,
        sitReference,
        sitSDMember,
        sitTDMember,
        sitPart,
        /// <summary>
        /// sitNone is fixed at 1000 instead of following sitPart, which is 19. The members after it
        /// use 123456 upward, so sitCrossSection is 123457, the same number as itDiaphragm in
        /// GHAxItemType.
        /// </summary>
        sitNone = 1000,
        sitBeamEndRelease = 123456,
        sitCrossSection = 123457,
        sitMaterial = 123458,
        sitCLTPanel = 123459,
        sitSpringChar = 123460,
        sitNodesSupport = 123461,
    }
    public enum GHAxTDResults
    {
        // Short Name
        tdCritUtilization = 10100,
        tdUtilizationULS = 10190,
        tdUtilizationSLS = 10191,
        tdNM = 10101,
        tdNMBuckl = 10102,
        tdNMLTBuckl = 10103,
        tdVyVzTx = 10104,
        tdMyVz = 10105,
        tdLambdaRely = 10106,
        tdLambdaRelz = 10107,
        tdLambdaRelm = 10108,
        tdKcy = 10109,
        tdKcz = 10110,
        tdKcrit = 10111,
        tdKmod = 10112,
        tdSt90d = 10113,
    }
    /// <summary>
    /// This class contains params of cross section table row.
    /// </summary>
    public struct CSTableData
    {
        /// <summary>
        /// AxisVM internal Cs table ID
        /// </summary>
        public int tableID;
        /// <summary>
        /// AxisVM internal Cs table name. It is a strange string mixed of internal numbers and standard cross section prefixes, i.e. "_235262_dia"
        /// </summary>
        public string tablePrgName;
        /// <summary>
        /// AxisVM internal Cs table file name. It is the same as TablePrgName, but mapped in the txt file of table definition, i.e. "Z00001_CD_N00001"
        /// </summary>
        public string tableFileName;
        /// <summary>
        /// Cross section name (prefix + user number/parameters), i.e. "PIPE500x10", "HRE_200"
        /// </summary>
        public string csShape;
        /// <summary>
        /// Cross section name (number/parameters) without prefix at the suffix 
        /// </summary>
        public string csShapeWoPrefix;
    }

    /// <summary>
    /// Holds the same fields as CSTableData except tableFileName. As a struct, its default value
    /// has tableID 0 and null strings.
    /// </summary>
    public struct CSTableData_OBSOLETE_V5p0
    {
        /// <summary>
        /// Id of the cross section table
        /// </summary>
        public int tableID;
        /// <summary>
        /// Name of the program part of the cross section table
        /// </summary>
        public string tablePrgName;
        /// <summary>
        /// name of the cross section table
        /// </summary>
        public string csShape;
        /// <summary>
        /// csShape without prefix
        /// </summary>
        public string csShapeWoPrefix;
    }

    public interface Cloneable<T>
    {
        /// <summary>
        /// Returns a T instead of the object that System.ICloneable gives back, so callers get a
        /// typed copy without a cast.
        /// </summary>
        T Clone();
    }
    /// <summary>
    /// Inputs of the Get Material params component
    /// </summary>
    public enum MatParam
    {
        /// <summary>
        /// all is 0 and the members count up to k_cr = 38.
        /// </summary>
        all,
        e_x,
        e_y,
        e_z,
        e_0mean,
        e_90mean,
        g_mean,
        rho,
        alpha_Tx,
        alpha_Ty,
        alpha_Tz,
        nu_x,
        nu_y,
        nu_z,
        f_u,
        f_u40,
        f_y,
        f_y40,
        alpha_cc,
        f_ck,
        fit,
        gamma_c,
        e_005,
        gamma_M,
        s,
        f_mk,
        f_t0k,
        f_t90k,
        f_c0k,
        f_c90k,
        f_c90ky,
        f_c90kz,
        f_vk,
        f_vky,
        f_vkz,
        timberType,
        grmean_gmeanRatio,
        f_rk,
        k_cr,
    }
}
