// Records (structs) of the AxisVM type library (Interop.AxisVM) for loads, moving loads, snow and wind.
using System;

namespace AxisVM
{
    /// <summary>
    /// Plain value-type records, one for each kind of load or load-generation parameter set. Each
    /// holds only public fields, with no constructors, methods or checks, so every value comes in
    /// through field assignment. Because they are structs, assigning one or passing it by value
    /// copies every field, and a change to the copy never reaches the original. A default instance
    /// has every number at zero, every enum at its zero member and every string null. Many records
    /// repeat one field set and differ only in the id that names the loaded element (LineId,
    /// MemberID, DomainId and so on) or in an added WindowLoad flag.
    /// </summary>
    public struct RConcentratedMovingLoadOnBeam_V181
    {
        public double Fx;
        public double Fy;
        public double Fz;
        public double Mx;
        public double My;
        public double Mz;
        /// <summary>
        /// A single Position locates the load. The distributed counterpart below uses Position1 and
        /// Position2 instead.
        /// </summary>
        public double Position;
        /// <summary>
        /// Named SystemGL here and in RMovingLoadOnDomainItem, while the static load records name
        /// their ESystem field SystemGLR. Keep the names as they are when copying between them.
        /// </summary>
        public ESystem SystemGL;
        public double UserEccY;
        public double UserEccZ;
    }

    /// <summary>
    /// Each force direction has a pair of values ending in 1 and 2, alongside Position1 and
    /// Position2. Nothing in the struct requires Position1 to be below Position2 or the pairs to
    /// differ.
    /// </summary>
    public struct RDistributedMovingLoadOnBeam_V181
    {
        public EBeamRibDistributionType DistributionType;
        public double Fx1;
        public double Fx2;
        public double Fy1;
        public double Fy2;
        public double Fz1;
        public double Fz2;
        public double Position1;
        public double Position2;
        public ESystem SystemGL;
        public double UserEccY;
        public double UserEccZ;
    }

    /// <summary>
    /// Same fields as RLoadRibConcentrated. RLoadBeamMemberConcentrated, RLoadRibMemberConcentrated
    /// and RLoadMemberConcentrated use the same fields too, but replace LineId with MemberID.
    /// Converting between these records is a field-by-field copy plus that id swap.
    /// </summary>
    public struct RLoadBeamConcentrated
    {
        public double Fgx;
        public double Fgy;
        public double Fgz;
        /// <summary>
        /// LineId and LoadCaseId are plain ints, and a default instance holds 0 in both. The struct
        /// accepts any value, including negative ones.
        /// </summary>
        public int LineId;
        public int LoadCaseId;
        public double Mgx;
        public double Mgy;
        public double Mgz;
        public double Position;
        public ESystem SystemGLR;
    }

    /// <summary>
    /// Six paired components, qx/qy/qz and mx/my/mz with suffixes 1 and 2, plus Position1,
    /// Position2 and a Trapezoid flag. The rib, beam-member, rib-member and member distributed
    /// records repeat this exact set, with MemberID in place of LineId where named.
    /// </summary>
    public struct RLoadBeamDistributed
    {
        public EBeamRibDistributionType DistributionType;
        public int LineId;
        public int LoadCaseId;
        public double mx1;
        public double mx2;
        public double my1;
        public double my2;
        public double mz1;
        public double mz2;
        public double Position1;
        public double Position2;
        public double qx1;
        public double qx2;
        public double qy1;
        public double qy2;
        public double qz1;
        public double qz2;
        public ESystem SystemGLR;
        /// <summary>
        /// Typed as the ELongBoolean enum, not bool. A default instance therefore holds that enum's
        /// zero member, whatever it stands for.
        /// </summary>
        public ELongBoolean Trapezoid;
    }

    /// <summary>
    /// A single DL value keyed by line and load case. It has the same layout as RLoadTrussFault.
    /// </summary>
    public struct RLoadBeamFault
    {
        public double DL;
        public int LineId;
        public int LoadCaseId;
    }

    /// <summary>
    /// Forces Fx, Fy, Fz with companion values ex, ey, ez, at one Position on a line.
    /// RLoadSupportDisplacement reuses these six names but keys them by SupportId and has no
    /// Position.
    /// </summary>
    public struct RLoadBeamInfluence
    {
        public double ex;
        public double ey;
        public double ez;
        public double Fx;
        public double Fy;
        public double Fz;
        public int LineId;
        public int LoadCaseId;
        public double Position;
    }

    /// <summary>
    /// Identical to RLoadBeamConcentrated except that MemberID replaces LineId.
    /// </summary>
    public struct RLoadBeamMemberConcentrated
    {
        public double Fgx;
        public double Fgy;
        public double Fgz;
        public int LoadCaseId;
        public int MemberID;
        public double Mgx;
        public double Mgy;
        public double Mgz;
        public double Position;
        public ESystem SystemGLR;
    }

    public struct RLoadBeamMemberDistributed
    {
        public EBeamRibDistributionType DistributionType;
        public int LoadCaseId;
        public int MemberID;
        public double mx1;
        public double mx2;
        public double my1;
        public double my2;
        public double mz1;
        public double mz2;
        public double Position1;
        public double Position2;
        public double qx1;
        public double qx2;
        public double qy1;
        public double qy2;
        public double qz1;
        public double qz2;
        public ESystem SystemGLR;
        public ELongBoolean Trapezoid;
    }

    /// <summary>
    /// A single value P per line and load case. It has the same layout as RLoadTrussStress.
    /// </summary>
    public struct RLoadBeamStress
    {
        public int LineId;
        public int LoadCaseId;
        public double P;
    }

    /// <summary>
    /// Three temperatures plus an EAxis selector. RLoadRibThermal has exactly this set.
    /// RLoadSurfaceThermal drops the axis, and RLoadDomainThermal names its two non-reference
    /// temperatures Tinf and Tsup instead.
    /// </summary>
    public struct RLoadBeamThermal
    {
        public EAxis Axis;
        public int LineId;
        public int LoadCaseId;
        public double Tbot;
        public double Tref;
        public double Ttop;
    }

    /// <summary>
    /// Combines an element id, a ReferenceId, an ESystem value and a point x, y, z with three
    /// forces and three moments. RLoadPanelConcentrated and RLoadSurfaceConcentrated differ only in
    /// naming LoadPanelId or SurfaceId in place of DomainId.
    /// </summary>
    public struct RLoadDomainConcentrated
    {
        public int DomainId;
        public double Fx;
        public double Fy;
        public double Fz;
        public int LoadCaseId;
        public double Mx;
        public double My;
        public double Mz;
        public int ReferenceId;
        public ESystem SystemGLR;
        public double x;
        public double y;
        public double z;
    }

    /// <summary>
    /// One value for each of qx, qy, qz, not the paired 1/2 values of the line records, under one
    /// DistributionType. RLoadSurfaceDistributed has the same shape but names SurfaceId and has no
    /// WindowLoad field.
    /// </summary>
    public struct RLoadDomainConstant_V154
    {
        public ESurfaceDomainDistributionType DistributionType;
        public int DomainId;
        public int LoadCaseId;
        public double qx;
        public double qy;
        public double qz;
        public ESystem SystemGLR;
        public ELongBoolean WindowLoad;
    }

    /// <summary>
    /// Two coordinates and two values, P1 and P2, with an EAxis Direction. RLoadSurfaceFluid is the
    /// same apart from SurfaceId.
    /// </summary>
    public struct RLoadDomainFluid
    {
        public double Coord1;
        public double Coord2;
        public EAxis Direction;
        public int DomainId;
        public int LoadCaseId;
        public double P1;
        public double P2;
    }

    /// <summary>
    /// Holds three numbered sets of x, y, z coordinates and three values P1 to P3, written out as
    /// separate fields rather than arrays. Callers must fill all nine coordinates and all three
    /// values themselves. A default instance has every point at the origin and every value at zero.
    /// </summary>
    public struct RLoadDomainLinear
    {
        public EAxis Component;
        public EDistributionType DistributionType;
        public int DomainId;
        public int LoadCaseId;
        public ELoadDistributionType LoadDistributionType;
        public double P1;
        public double P2;
        public double P3;
        public ELongBoolean WindowLoad;
        public double x1;
        public double x2;
        public double x3;
        public double y1;
        public double y2;
        public double y3;
        public double z1;
        public double z2;
        public double z3;
    }

    /// <summary>
    /// Same fields as RLoadDomainLinear without DomainId. RLoadPanelPolyArea is field-for-field
    /// identical to this record.
    /// </summary>
    public struct RLoadDomainPolyArea
    {
        public EAxis Component;
        public EDistributionType DistributionType;
        public int LoadCaseId;
        public ELoadDistributionType LoadDistributionType;
        public double P1;
        public double P2;
        public double P3;
        public ELongBoolean WindowLoad;
        public double x1;
        public double x2;
        public double x3;
        public double y1;
        public double y2;
        public double y3;
        public double z1;
        public double z2;
        public double z3;
    }

    /// <summary>
    /// Carries its normal as one RPoint3d field. RLoadDomainPolyLine and RLoadPanelPolyLine carry
    /// the same role as three separate doubles, Nx, Ny, Nz. Converting between them means unpacking
    /// or packing that point.
    /// </summary>
    public struct RLoadDomainPolyAssoc_V161
    {
        public EDistributionType DistributionType;
        public int LoadCaseId;
        public int MemberID;
        public RPoint3d NormalVector;
        public double pm1;
        public double pm2;
        public double px1;
        public double px2;
        public double py1;
        public double py2;
        public double pz1;
        public double pz2;
    }

    /// <summary>
    /// Paired values pm, px, py, pz with suffixes 1 and 2, and no element id, only LoadCaseId.
    /// RLoadPanelPolyLine has the same layout.
    /// </summary>
    public struct RLoadDomainPolyLine
    {
        public EDistributionType DistributionType;
        public int LoadCaseId;
        public double Nx;
        public double Ny;
        public double Nz;
        public double pm1;
        public double pm2;
        public double px1;
        public double px2;
        public double py1;
        public double py2;
        public double pz1;
        public double pz2;
    }

    /// <summary>
    /// Its temperature fields are named Tinf and Tsup, unlike the Ttop and Tbot of the beam, rib
    /// and surface thermal records.
    /// </summary>
    public struct RLoadDomainThermal
    {
        public int DomainId;
        public int LoadCaseId;
        public double Tinf;
        public double Tref;
        public double Tsup;
    }

    public struct RLoadMemberConcentrated
    {
        public double Fgx;
        public double Fgy;
        public double Fgz;
        public int LoadCaseId;
        public int MemberID;
        public double Mgx;
        public double Mgy;
        public double Mgz;
        public double Position;
        public ESystem SystemGLR;
    }

    public struct RLoadMemberDistributed
    {
        public EBeamRibDistributionType DistributionType;
        public int LoadCaseId;
        public int MemberID;
        public double mx1;
        public double mx2;
        public double my1;
        public double my2;
        public double mz1;
        public double mz2;
        public double Position1;
        public double Position2;
        public double qx1;
        public double qx2;
        public double qy1;
        public double qy2;
        public double qz1;
        public double qz2;
        public ESystem SystemGLR;
        public ELongBoolean Trapezoid;
    }

    /// <summary>
    /// Keyed by NodeId with a ReferenceId. Unlike the concentrated domain, panel and surface
    /// records, it has neither a coordinate nor an ESystem field.
    /// </summary>
    public struct RLoadNodalForce
    {
        public double Fx;
        public double Fy;
        public double Fz;
        public int LoadCaseId;
        public double Mx;
        public double My;
        public double Mz;
        public int NodeId;
        public int ReferenceId;
    }

    public struct RLoadPanelConcentrated
    {
        public double Fx;
        public double Fy;
        public double Fz;
        public int LoadCaseId;
        public int LoadPanelId;
        public double Mx;
        public double My;
        public double Mz;
        public int ReferenceId;
        public ESystem SystemGLR;
        public double x;
        public double y;
        public double z;
    }

    /// <summary>
    /// Four fields, none of them an id or a load case, so it identifies no element by itself.
    /// </summary>
    public struct RLoadPanelEdgeParams
    {
        public double Alpha;
        public double b_1;
        public double h;
        public ELoadPanelEdgeType LoadPanelEdgeType;
    }

    /// <summary>
    /// RLoadPanelLinear_V162 is this record plus a WindowLoad flag inserted between P3 and x1.
    /// </summary>
    public struct RLoadPanelLinear
    {
        public EAxis Component;
        public EDistributionType DistributionType;
        public int LoadCaseId;
        public ELoadDistributionType LoadDistributionType;
        public int LoadPanelId;
        public double P1;
        public double P2;
        public double P3;
        public double x1;
        public double x2;
        public double x3;
        public double y1;
        public double y2;
        public double y3;
        public double z1;
        public double z2;
        public double z3;
    }

    /// <summary>
    /// C# lays out struct fields in declaration order by default. Moving WindowLoad elsewhere would
    /// change the layout compared with this order.
    /// </summary>
    public struct RLoadPanelLinear_V162
    {
        public EAxis Component;
        public EDistributionType DistributionType;
        public int LoadCaseId;
        public ELoadDistributionType LoadDistributionType;
        public int LoadPanelId;
        public double P1;
        public double P2;
        public double P3;
        public ELongBoolean WindowLoad;
        public double x1;
        public double x2;
        public double x3;
        public double y1;
        public double y2;
        public double y3;
        public double z1;
        public double z2;
        public double z3;
    }

    public struct RLoadPanelPolyArea
    {
        public EAxis Component;
        public EDistributionType DistributionType;
        public int LoadCaseId;
        public ELoadDistributionType LoadDistributionType;
        public double P1;
        public double P2;
        public double P3;
        public ELongBoolean WindowLoad;
        public double x1;
        public double x2;
        public double x3;
        public double y1;
        public double y2;
        public double y3;
        public double z1;
        public double z2;
        public double z3;
    }

    public struct RLoadPanelPolyLine
    {
        public EDistributionType DistributionType;
        public int LoadCaseId;
        public double Nx;
        public double Ny;
        public double Nz;
        public double pm1;
        public double pm2;
        public double px1;
        public double px2;
        public double py1;
        public double py2;
        public double pz1;
        public double pz2;
    }

    public struct RLoadRibConcentrated
    {
        public double Fgx;
        public double Fgy;
        public double Fgz;
        public int LineId;
        public int LoadCaseId;
        public double Mgx;
        public double Mgy;
        public double Mgz;
        public double Position;
        public ESystem SystemGLR;
    }

    public struct RLoadRibDistributed
    {
        public EBeamRibDistributionType DistributionType;
        public int LineId;
        public int LoadCaseId;
        public double mx1;
        public double mx2;
        public double my1;
        public double my2;
        public double mz1;
        public double mz2;
        public double Position1;
        public double Position2;
        public double qx1;
        public double qx2;
        public double qy1;
        public double qy2;
        public double qz1;
        public double qz2;
        public ESystem SystemGLR;
        public ELongBoolean Trapezoid;
    }

    public struct RLoadRibMemberConcentrated
    {
        public double Fgx;
        public double Fgy;
        public double Fgz;
        public int LoadCaseId;
        public int MemberID;
        public double Mgx;
        public double Mgy;
        public double Mgz;
        public double Position;
        public ESystem SystemGLR;
    }

    public struct RLoadRibMemberDistributed
    {
        public EBeamRibDistributionType DistributionType;
        public int LoadCaseId;
        public int MemberID;
        public double mx1;
        public double mx2;
        public double my1;
        public double my2;
        public double mz1;
        public double mz2;
        public double Position1;
        public double Position2;
        public double qx1;
        public double qx2;
        public double qy1;
        public double qy2;
        public double qz1;
        public double qz2;
        public ESystem SystemGLR;
        public ELongBoolean Trapezoid;
    }

    public struct RLoadRibThermal
    {
        public EAxis Axis;
        public int LineId;
        public int LoadCaseId;
        public double Tbot;
        public double Tref;
        public double Ttop;
    }

    /// <summary>
    /// Keyed by SupportId, with six components and no position along an element.
    /// </summary>
    public struct RLoadSupportDisplacement
    {
        public double ex;
        public double ey;
        public double ez;
        public double Fx;
        public double Fy;
        public double Fz;
        public int LoadCaseId;
        public int SupportId;
    }

    public struct RLoadSurfaceConcentrated
    {
        public double Fx;
        public double Fy;
        public double Fz;
        public int LoadCaseId;
        public double Mx;
        public double My;
        public double Mz;
        public int ReferenceId;
        public int SurfaceId;
        public ESystem SystemGLR;
        public double x;
        public double y;
        public double z;
    }

    public struct RLoadSurfaceDistributed
    {
        public ESurfaceDomainDistributionType DistributionType;
        public int LoadCaseId;
        public double qx;
        public double qy;
        public double qz;
        public int SurfaceId;
        public ESystem SystemGLR;
    }

    /// <summary>
    /// Each field ends in 1: DistributionType1, EdgeLoaded1, q components and System1. There is no
    /// matching set ending in 2.
    /// </summary>
    public struct RLoadSurfaceEdge
    {
        public ESurfaceDomainDistributionType DistributionType1;
        public ELongBoolean EdgeLoaded1;
        public int LoadCaseId;
        public double qx1;
        public double qy1;
        public double qz1;
        public int SurfaceId;
        public ESystem System1;
    }

    public struct RLoadSurfaceFluid
    {
        public double Coord1;
        public double Coord2;
        public EAxis Direction;
        public int LoadCaseId;
        public double P1;
        public double P2;
        public int SurfaceId;
    }

    public struct RLoadSurfaceThermal
    {
        public int LoadCaseId;
        public int SurfaceId;
        public double Tbot;
        public double Tref;
        public double Ttop;
    }

    public struct RLoadTrussFault
    {
        public double DL;
        public int LineId;
        public int LoadCaseId;
    }

    public struct RLoadTrussStress
    {
        public int LineId;
        public int LoadCaseId;
        public double P;
    }

    /// <summary>
    /// Holds one temperature, T0, beside Tref, where the beam and rib thermal records hold two plus
    /// an axis.
    /// </summary>
    public struct RLoadTrussThermal
    {
        public int LineId;
        public int LoadCaseId;
        public double T0;
        public double Tref;
    }

    public struct RMovingLoadOnBeamItem
    {
    }

    /// <summary>
    /// Embeds a full concentrated record and a full distributed record by value, side by side, with
    /// an ItemType. Every instance carries both nested records, and nothing in the struct links
    /// ItemType to which one is filled. Copying the item copies both nested records in full.
    /// </summary>
    public struct RMovingLoadOnBeamItem_V181
    {
        public RConcentratedMovingLoadOnBeam_V181 Concentrated;
        public RDistributedMovingLoadOnBeam_V181 Distributed;
        public ELoadType ItemType;
    }

    /// <summary>
    /// Three forces with one Position, an ESystem value and extra values a, b and u. It has no
    /// moments and no id fields.
    /// </summary>
    public struct RMovingLoadOnDomainItem
    {
        public double a;
        public double b;
        public double Fx;
        public double Fy;
        public double Fz;
        public double Position;
        public ESystem SystemGL;
        public double u;
    }

    /// <summary>
    /// The two string fields are references. Copying the struct copies the references, not the
    /// text, and a default instance holds null in both. All other fields are doubles, one int Zone,
    /// one enum and one ELongBoolean flag.
    /// </summary>
    public struct RSnowLoadParams_V171
    {
        public double a;
        public double C_e;
        public double C_esl;
        public double C_t;
        public string CountyName_NO;
        public double Deltask;
        public double Hg;
        public double Iw;
        public ELargeRoofModeSIA LargeRoofModeSIA;
        public ELongBoolean LargeRoofSIA;
        public double MaxSizeSIA;
        public double mu1_0;
        public string MunicipalityName_NO;
        public double P_n;
        public double s_Ad;
        public double s_k;
        public double sk_maks;
        public double sk0;
        public double V;
        /// <summary>
        /// An int with no range enforced here, so a default instance carries Zone 0.
        /// </summary>
        public int Zone;
    }

    /// <summary>
    /// Direction-specific values come in families of four suffixes, xm, xp, ym and yp, for the
    /// c_dir factors and the terrain categories. Nothing in the struct ties the two flags
    /// CustomDirectionalFactors and TerrainCategoryDifferent to whether those families are filled.
    /// </summary>
    public struct RWindLoadParams_V171
    {
        public double a;
        public double AltitudeFactor;
        public double c_dir_xm;
        public double c_dir_xp;
        public double c_dir_ym;
        public double c_dir_yp;
        public double c_o;
        public double c_season;
        public ELongBoolean CustomDirectionalFactors;
        public double Iw;
        public ELongBoolean LoadCasePerSubStruct;
        public ETerrainCategory TerrainCat_Xm;
        public ETerrainCategory TerrainCat_Xp;
        public ETerrainCategory TerrainCat_Ym;
        public ETerrainCategory TerrainCat_Yp;
        public ELongBoolean TerrainCategoryDifferent;
        public double TurbulenceFactor;
        public double v_b0;
        public int Zone;
    }

    /// <summary>
    /// Blockage, cpi and Mu each come in the same four direction suffixes as the wind parameters,
    /// Xm, Xp, Ym, Yp. A Name string holds null in a default instance.
    /// </summary>
    public struct RWindSubStructParams
    {
        public double Blockage_Xm;
        public double Blockage_Xp;
        public double Blockage_Ym;
        public double Blockage_Yp;
        public double cpi_Xm;
        public double cpi_Xp;
        public double cpi_Ym;
        public double cpi_Yp;
        public double CustomFriction;
        public double FlatRoofEdgeParam;
        public EFlatRoofEdgeType FlatRoofEdgeType;
        /// <summary>
        /// The field name is spelled FricionEffect and must be used exactly as written wherever it
        /// is read or set.
        /// </summary>
        public ERoofFrictionEffect FricionEffect;
        public ERoofInternalPressure InternalPressure;
        public ELongBoolean IsMultiSpan;
        /// <summary>
        /// Paired with the RelativeElevation double below. The struct does not enforce any link
        /// between the flag and that value.
        /// </summary>
        public ELongBoolean IsRelativeElevation;
        public double Mu_Xm;
        public double Mu_Xp;
        public double Mu_Ym;
        public double Mu_Yp;
        public ERoofMultiSpanDir MultiSpanDir;
        public ERoofMultiSpanPos MultiSpanPos;
        public string Name;
        public double RelativeElevation;
        public EWindStructureRoofType RoofType;
        public double Solidity;
        public ELongBoolean TorsionalEffect;
    }
}
