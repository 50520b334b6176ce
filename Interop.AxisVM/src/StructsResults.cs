// Records (structs) of the AxisVM type library (Interop.AxisVM) for results and result display.
using System;

namespace AxisVM
{
    /// <summary>
    /// RWriteValuesTo is nested by value, so setting a flag through BasicDispParams.WriteValuesTo
    /// compiles only on a variable or field. It fails on a copy returned from a property.
    /// </summary>
    public struct RBasicDisplayParameters
    {
        public EDisplayMode DisplayMode;
        public EDisplayShape DisplayShape;
        public EResultComponent ResultComponent;
        public double Scale;
        public RWriteValuesTo WriteValuesTo;
    }

    /// <summary>
    /// AutoScale is the first field, so every other field sits one place later than in
    /// RBasicDisplayParameters. The two are separate types.
    /// </summary>
    public struct RBasicDisplayParameters_V153
    {
        public ELongBoolean AutoScale;
        public EDisplayMode DisplayMode;
        public EDisplayShape DisplayShape;
        public EResultComponent ResultComponent;
        public double Scale;
        public RWriteValuesTo WriteValuesTo;
    }

    /// <summary>
    /// DeltaM is an int, while M and every size field are doubles.
    /// </summary>
    public struct RCSOptimizationResultsParametric
    {
        public double a;
        public double b;
        public double b2;
        public int DeltaM;
        public double Efficiency;
        public double h;
        public double M;
        public double OptimizationEfficiency;
        public double tf;
        public double tf2;
        public double tw;
    }

    /// <summary>
    /// GroupCrossSection is a double, not an int like the ID fields in the other records.
    /// </summary>
    public struct RCSOptimizationResultsPredefinedShapes
    {
        public int DeltaM;
        public double Efficiency;
        public double GroupCrossSection;
        public double M;
        public double OptimizationEfficiency;
    }

    /// <summary>
    /// Twenty-two doubles. The S, w and xs2 quantities each come as a _p and _s pair.
    /// </summary>
    public struct RCrackWidthValues
    {
        public double Asbx;
        public double Asby;
        public double Astx;
        public double Asty;
        public double Mx;
        public double Mxy;
        public double My;
        public double Nx;
        public double Nxy;
        public double Ny;
        public double Sb1_p;
        public double Sb1_s;
        public double Ss2_p;
        public double Ss2_s;
        public double wk_p;
        public double wk_s;
        public double wk2_p;
        public double wk2_s;
        public double wR_p;
        public double wR_s;
        public double xs2_p;
        public double xs2_s;
    }

    /// <summary>
    /// Eighteen nested RCrackWidthValues, a Top and a Bottom one for the centre, four contour
    /// points and four line midpoints. That is 18 × 22 = 396 doubles, 3168 bytes, plus nine ints,
    /// all moved on every copy.
    /// </summary>
    public struct RCrackWidths
    {
        public int ContourLine1Id;
        public int ContourLine2Id;
        public int ContourLine3Id;
        public int ContourLine4Id;
        public int ContourPoint1Id;
        public int ContourPoint2Id;
        public int ContourPoint3Id;
        public int ContourPoint4Id;
        /// <summary>
        /// ContourPointCount sits beside four fixed point-ID and four line-ID slots. The record has
        /// no room for a fifth.
        /// </summary>
        public int ContourPointCount;
        public RCrackWidthValues cwvCenterPoint_Bottom;
        public RCrackWidthValues cwvCenterPoint_Top;
        public RCrackWidthValues cwvContourLineMidPoint1_Bottom;
        public RCrackWidthValues cwvContourLineMidPoint1_Top;
        public RCrackWidthValues cwvContourLineMidPoint2_Bottom;
        public RCrackWidthValues cwvContourLineMidPoint2_Top;
        public RCrackWidthValues cwvContourLineMidPoint3_Bottom;
        public RCrackWidthValues cwvContourLineMidPoint3_Top;
        public RCrackWidthValues cwvContourLineMidPoint4_Bottom;
        public RCrackWidthValues cwvContourLineMidPoint4_Top;
        public RCrackWidthValues cwvContourPoint1_Bottom;
        public RCrackWidthValues cwvContourPoint1_Top;
        public RCrackWidthValues cwvContourPoint2_Bottom;
        public RCrackWidthValues cwvContourPoint2_Top;
        public RCrackWidthValues cwvContourPoint3_Bottom;
        public RCrackWidthValues cwvContourPoint3_Top;
        public RCrackWidthValues cwvContourPoint4_Bottom;
        public RCrackWidthValues cwvContourPoint4_Top;
    }

    public struct RDisplacementValues
    {
        public double eR;
        public double ex;
        public double ey;
        public double ez;
        public double fR;
        public double Fx;
        public double Fy;
        public double Fz;
    }

    public struct REdgeConnectionForceValues
    {
        public double ecfvMy;
        public double ecfvMz;
        public double ecfvNx;
        public double ecfvTx;
        public double ecfvVy;
        public double ecfvVz;
    }

    /// <summary>
    /// Three sections held inline, six doubles each.
    /// </summary>
    public struct REdgeConnectionForces
    {
        public REdgeConnectionForceValues ecfSection1;
        public REdgeConnectionForceValues ecfSection2;
        public REdgeConnectionForceValues ecfSection3;
    }

    public struct RExtendedDisplayParameters
    {
        public RBasicDisplayParameters BasicDispParams;
        public EDisplayAnalysisType DisplayAnalysisType;
        public EDisplayedEnvelopes DisplayedEnvelopes;
        public EMinMaxType MinMaxType;
        public EResultType ResultsType;
        public ELongBoolean SectPlaneContour;
    }

    /// <summary>
    /// Adds CriticalResCombinationType and nests the _V153 basic parameters, which begin with
    /// AutoScale.
    /// </summary>
    public struct RExtendedDisplayParameters_V153
    {
        public RBasicDisplayParameters_V153 BasicDispParams;
        public ECombinationType CriticalResCombinationType;
        public EDisplayAnalysisType DisplayAnalysisType;
        public EDisplayedEnvelopes DisplayedEnvelopes;
        public EMinMaxType MinMaxType;
        public EResultType ResultsType;
        public ELongBoolean SectPlaneContour;
    }

    /// <summary>
    /// Same field list as RExtendedDisplayParameters_V153, but a distinct type. A value passes
    /// between them only by copying each field.
    /// </summary>
    public struct RExtendedDisplayParameters_V181
    {
        public RBasicDisplayParameters_V153 BasicDispParams;
        public ECombinationType CriticalResCombinationType;
        public EDisplayAnalysisType DisplayAnalysisType;
        public EDisplayedEnvelopes DisplayedEnvelopes;
        public EMinMaxType MinMaxType;
        public EResultType ResultsType;
        public ELongBoolean SectPlaneContour;
    }

    public struct RLineForceValues
    {
        public ELineType lfvLineType;
        public double lfvMy;
        public double lfvMyD;
        public double lfvMz;
        public double lfvNx;
        public double lfvTx;
        public double lfvVy;
        public double lfvVz;
    }

    /// <summary>
    /// Each of six quantities (fy, Kih, S, Seff, So, V) has nine numbered doubles, 1 to 9. Adding a
    /// tenth slot means six new fields.
    /// </summary>
    public struct RLineStressValues
    {
        public double lsvfy1;
        public double lsvfy2;
        public double lsvfy3;
        public double lsvfy4;
        public double lsvfy5;
        public double lsvfy6;
        public double lsvfy7;
        public double lsvfy8;
        public double lsvfy9;
        public double lsvKih1;
        public double lsvKih2;
        public double lsvKih3;
        public double lsvKih4;
        public double lsvKih5;
        public double lsvKih6;
        public double lsvKih7;
        public double lsvKih8;
        public double lsvKih9;
        public ELineType lsvLineType;
        public int lsvPointCount;
        public double lsvS1;
        public double lsvS2;
        public double lsvS3;
        public double lsvS4;
        public double lsvS5;
        public double lsvS6;
        public double lsvS7;
        public double lsvS8;
        public double lsvS9;
        public double lsvSeff1;
        public double lsvSeff2;
        public double lsvSeff3;
        public double lsvSeff4;
        public double lsvSeff5;
        public double lsvSeff6;
        public double lsvSeff7;
        public double lsvSeff8;
        public double lsvSeff9;
        /// <summary>
        /// Smax, Smin, Somax, Somin, Vmax and Vmin are ints, unlike the double values beside them.
        /// </summary>
        public int lsvSmax;
        public int lsvSmin;
        public double lsvSo1;
        public double lsvSo2;
        public double lsvSo3;
        public double lsvSo4;
        public double lsvSo5;
        public double lsvSo6;
        public double lsvSo7;
        public double lsvSo8;
        public double lsvSo9;
        public int lsvSomax;
        public int lsvSomin;
        public double lsvV1;
        public double lsvV2;
        public double lsvV3;
        public double lsvV4;
        public double lsvV5;
        public double lsvV6;
        public double lsvV7;
        public double lsvV8;
        public double lsvV9;
        public int lsvVmax;
        public int lsvVmin;
        public double lsvVymean;
        public double lsvVzmean;
    }

    /// <summary>
    /// Same eight fields as RNodalSupportForceValues. RSpringForceValues lacks Rr and Rrr.
    /// </summary>
    public struct RLineSupportForceValues
    {
        public double Rr;
        public double Rrr;
        public double Rx;
        public double Rxx;
        public double Ry;
        public double Ryy;
        public double Rz;
        public double Rzz;
    }

    public struct RLinkElementForceValues
    {
        public double lefvMy;
        public double lefvMz;
        public double lefvNx;
        public double lefvTx;
        public double lefvVy;
        public double lefvVz;
    }

    /// <summary>
    /// The type field comes first, then three inline sections of six doubles each.
    /// </summary>
    public struct RLinkElementForces
    {
        public ELinkElementType lefLinkElementType;
        public RLinkElementForceValues lefSection1;
        public RLinkElementForceValues lefSection2;
        public RLinkElementForceValues lefSection3;
    }

    public struct RNodalSupportForceValues
    {
        public double Rr;
        public double Rrr;
        public double Rx;
        public double Rxx;
        public double Ry;
        public double Ryy;
        public double Rz;
        public double Rzz;
    }

    /// <summary>
    /// The Status fields are doubles, like the values they follow.
    /// </summary>
    public struct RReinforcementValues
    {
        public double Asbx;
        public double AsbxStatus;
        public double Asby;
        public double AsbyStatus;
        public double Astx;
        public double AstxStatus;
        public double Asty;
        public double AstyStatus;
    }

    /// <summary>
    /// Same nine-int header as RSurfaceForces and the other contour records, followed by nine
    /// values: centre, four contour points and four line midpoints.
    /// </summary>
    public struct RReinforcements
    {
        public int ContourLine1Id;
        public int ContourLine2Id;
        public int ContourLine3Id;
        public int ContourLine4Id;
        public int ContourPoint1Id;
        public int ContourPoint2Id;
        public int ContourPoint3Id;
        public int ContourPoint4Id;
        public int ContourPointCount;
        public RReinforcementValues rvCenterPoint;
        public RReinforcementValues rvContourLineMidPoint1;
        public RReinforcementValues rvContourLineMidPoint2;
        public RReinforcementValues rvContourLineMidPoint3;
        public RReinforcementValues rvContourLineMidPoint4;
        public RReinforcementValues rvContourPoint1;
        public RReinforcementValues rvContourPoint2;
        public RReinforcementValues rvContourPoint3;
        public RReinforcementValues rvContourPoint4;
    }

    public struct RShearCapacities
    {
        public int ContourLine1Id;
        public int ContourLine2Id;
        public int ContourLine3Id;
        public int ContourLine4Id;
        public int ContourPoint1Id;
        public int ContourPoint2Id;
        public int ContourPoint3Id;
        public int ContourPoint4Id;
        public int ContourPointCount;
        public RShearCapacityValues scvCenterPoint;
        public RShearCapacityValues scvContourLineMidPoint1;
        public RShearCapacityValues scvContourLineMidPoint2;
        public RShearCapacityValues scvContourLineMidPoint3;
        public RShearCapacityValues scvContourLineMidPoint4;
        public RShearCapacityValues scvContourPoint1;
        public RShearCapacityValues scvContourPoint2;
        public RShearCapacityValues scvContourPoint3;
        public RShearCapacityValues scvContourPoint4;
    }

    public struct RShearCapacityValues
    {
        public double aVEd;
        public double VEdDivVRdmax;
        public double VEdMinusVRdc;
        public double VRdc;
        public double VRdmax;
    }

    public struct RSpringForceValues
    {
        public double Rx;
        public double Rxx;
        public double Ry;
        public double Ryy;
        public double Rz;
        public double Rzz;
    }

    /// <summary>
    /// Twenty-one doubles. With nine of them per RSurfaceForces, each copy of that record moves 189
    /// doubles.
    /// </summary>
    public struct RSurfaceForceValues
    {
        public double sfvAm;
        public double sfvAn;
        public double sfvM1;
        public double sfvM2;
        public double sfvMx;
        public double sfvMxDm;
        public double sfvMxDp;
        public double sfvMxy;
        public double sfvMy;
        public double sfvMyDm;
        public double sfvMyDp;
        public double sfvN1;
        public double sfvN2;
        public double sfvNx;
        public double sfvNxD;
        public double sfvNxy;
        public double sfvNy;
        public double sfvNyD;
        public double sfvVSz;
        public double sfvVxz;
        public double sfvVyz;
    }

    public struct RSurfaceForces
    {
        public int ContourLine1Id;
        public int ContourLine2Id;
        public int ContourLine3Id;
        public int ContourLine4Id;
        public int ContourPoint1Id;
        public int ContourPoint2Id;
        public int ContourPoint3Id;
        public int ContourPoint4Id;
        public int ContourPointCount;
        public RSurfaceForceValues sfvCenterPoint;
        public RSurfaceForceValues sfvContourLineMidPoint1;
        public RSurfaceForceValues sfvContourLineMidPoint2;
        public RSurfaceForceValues sfvContourLineMidPoint3;
        public RSurfaceForceValues sfvContourLineMidPoint4;
        public RSurfaceForceValues sfvContourPoint1;
        public RSurfaceForceValues sfvContourPoint2;
        public RSurfaceForceValues sfvContourPoint3;
        public RSurfaceForceValues sfvContourPoint4;
    }

    public struct RSurfaceStressValues
    {
        public double ssvAs;
        public double ssvS1;
        public double ssvS2;
        public double ssvSVM;
        public double ssvSxx;
        public double ssvSxy;
        public double ssvSxz;
        public double ssvSyy;
        public double ssvSyz;
    }

    /// <summary>
    /// The nine value fields are RSurfaceStressValuesTMB, not the RSurfaceStressValues declared
    /// above.
    /// </summary>
    public struct RSurfaceStresses
    {
        public int ContourLine1Id;
        public int ContourLine2Id;
        public int ContourLine3Id;
        public int ContourLine4Id;
        public int ContourPoint1Id;
        public int ContourPoint2Id;
        public int ContourPoint3Id;
        public int ContourPoint4Id;
        public int ContourPointCount;
        public RSurfaceStressValuesTMB ssvtmbCenterPoint;
        public RSurfaceStressValuesTMB ssvtmbContourLineMidPoint1;
        public RSurfaceStressValuesTMB ssvtmbContourLineMidPoint2;
        public RSurfaceStressValuesTMB ssvtmbContourLineMidPoint3;
        public RSurfaceStressValuesTMB ssvtmbContourLineMidPoint4;
        public RSurfaceStressValuesTMB ssvtmbContourPoint1;
        public RSurfaceStressValuesTMB ssvtmbContourPoint2;
        public RSurfaceStressValuesTMB ssvtmbContourPoint3;
        public RSurfaceStressValuesTMB ssvtmbContourPoint4;
    }

    public struct RSurfaceSupportForceValues
    {
        public double Rx;
        public double Ry;
        public double Rz;
    }

    public struct RSurfaceSupportForces
    {
        public int ContourLine1Id;
        public int ContourLine2Id;
        public int ContourLine3Id;
        public int ContourLine4Id;
        public int ContourPoint1Id;
        public int ContourPoint2Id;
        public int ContourPoint3Id;
        public int ContourPoint4Id;
        public int ContourPointCount;
        public RSurfaceSupportForceValues ssfvCenterPoint;
        public RSurfaceSupportForceValues ssfvContourLineMidPoint1;
        public RSurfaceSupportForceValues ssfvContourLineMidPoint2;
        public RSurfaceSupportForceValues ssfvContourLineMidPoint3;
        public RSurfaceSupportForceValues ssfvContourLineMidPoint4;
        public RSurfaceSupportForceValues ssfvContourPoint1;
        public RSurfaceSupportForceValues ssfvContourPoint2;
        public RSurfaceSupportForceValues ssfvContourPoint3;
        public RSurfaceSupportForceValues ssfvContourPoint4;
    }

    public struct RVelocityValues
    {
    }

    public struct RVerticalDisplacementValues
    {
    }

    /// <summary>
    /// Four flags. In a default record each is at ELongBoolean's zero member.
    /// </summary>
    public struct RWriteValuesTo
    {
        public ELongBoolean Lines;
        public ELongBoolean MinMaxOnly;
        public ELongBoolean Nodes;
        public ELongBoolean Surfaces;
    }

    /// <summary>
    /// Header and value slots follow RSurfaceForces exactly, with RXLAMSurfaceEfficiencyValues at
    /// each point.
    /// </summary>
    public struct RXLAMSurfaceEfficiencies
    {
        public int ContourLine1Id;
        public int ContourLine2Id;
        public int ContourLine3Id;
        public int ContourLine4Id;
        public int ContourPoint1Id;
        public int ContourPoint2Id;
        public int ContourPoint3Id;
        public int ContourPoint4Id;
        public int ContourPointCount;
        public RXLAMSurfaceEfficiencyValues xsevCenterPoint;
        public RXLAMSurfaceEfficiencyValues xsevContourLineMidPoint1;
        public RXLAMSurfaceEfficiencyValues xsevContourLineMidPoint2;
        public RXLAMSurfaceEfficiencyValues xsevContourLineMidPoint3;
        public RXLAMSurfaceEfficiencyValues xsevContourLineMidPoint4;
        public RXLAMSurfaceEfficiencyValues xsevContourPoint1;
        public RXLAMSurfaceEfficiencyValues xsevContourPoint2;
        public RXLAMSurfaceEfficiencyValues xsevContourPoint3;
        public RXLAMSurfaceEfficiencyValues xsevContourPoint4;
    }

    public struct RXLAMSurfaceEfficiencyValues
    {
        public double xsev_M_N_0;
        public double xsev_M_N_90;
        public double xsev_Max;
        public double xsev_V_T;
        public double xsev_Vr_N;
    }

    /// <summary>
    /// Thirteen doubles: _m_B, _m_T and _n variants for xx, xy and yy, plus four _max fields.
    /// </summary>
    public struct RXLAMSurfaceStressValues
    {
        public double xssvSrx_max;
        public double xssvSry_max;
        public double xssvSxx_m_B;
        public double xssvSxx_m_T;
        public double xssvSxx_n;
        public double xssvSxy_m_B;
        public double xssvSxy_m_T;
        public double xssvSxy_n;
        public double xssvSxz_max;
        public double xssvSyy_m_B;
        public double xssvSyy_m_T;
        public double xssvSyy_n;
        public double xssvSyz_max;
    }

    /// <summary>
    /// Thirteen doubles at each of nine points, so 117 doubles plus the nine-int header travel with
    /// every copy.
    /// </summary>
    public struct RXLAMSurfaceStresses
    {
        public int ContourLine1Id;
        public int ContourLine2Id;
        public int ContourLine3Id;
        public int ContourLine4Id;
        public int ContourPoint1Id;
        public int ContourPoint2Id;
        public int ContourPoint3Id;
        public int ContourPoint4Id;
        public int ContourPointCount;
        public RXLAMSurfaceStressValues xssvCenterPoint;
        public RXLAMSurfaceStressValues xssvContourLineMidPoint1;
        public RXLAMSurfaceStressValues xssvContourLineMidPoint2;
        public RXLAMSurfaceStressValues xssvContourLineMidPoint3;
        public RXLAMSurfaceStressValues xssvContourLineMidPoint4;
        public RXLAMSurfaceStressValues xssvContourPoint1;
        public RXLAMSurfaceStressValues xssvContourPoint2;
        public RXLAMSurfaceStressValues xssvContourPoint3;
        public RXLAMSurfaceStressValues xssvContourPoint4;
    }
}
