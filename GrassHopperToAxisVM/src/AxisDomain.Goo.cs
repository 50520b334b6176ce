/*
 * Wraps a Structs.AxisDomain value so Grasshopper can pass it between components, draw it in the
 * viewport and convert it to and from other types. Each constructor only builds the inherited
 * Value by forwarding its arguments to a matching Structs.AxisDomain constructor, and every other
 * member reads that Value. GetIGHGooList turns one numbered field into Grasshopper goo, using a
 * numbering that depends on Value.TYPE. CastTo builds a one-face mesh from the boundary curves,
 * CastFrom builds a domain from a closed curve, rectangle or polyline, and the preview members
 * pass drawing on to Value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;


using static GrassHopperToAxisVM.Structs;
using Rhino.Runtime.InteropWrappers;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Grasshopper goo around Structs.AxisDomain that also supplies viewport preview through
    /// IGH_PreviewData. The inherited Value field holds all of its state, so copying, casting and
    /// drawing all go through it.
    /// </summary>
    public class AxisDomain : GH_Goo<Structs.AxisDomain>, IGH_PreviewData, GrassHopperToAxisVM.IAXISVMImport
    {


     



        //Constructors
        #region Constructors
        public AxisDomain(List<Curve> polyline,
                          Structs.ENUM_SurfaceType surfaceType,
                          double thickness,
                          Structs.Material material,

                          double domConstEcc,

                          List<PolyCurve> holes,

                          Point3d p1_origin_ref,

                          Structs.ENUM_AutoExcentricityType aetypeX,
                          Structs.ENUM_AutoExcentricityType aetypeY,
                          double xh, double xw, double xd, double xEccRib,
                          double yh, double yw, double yd, double yEccRib,

                          bool isActual,
                          uint materialColor,
                          uint contourColor,
                          Structs.AxReference refX,
                          Structs.AxReference refZ)
        {
            // Builds the domain from boundary curves plus rib data for both directions: xh, xw, xd
            // and xEccRib describe the X direction and the y-prefixed values the Y direction, each
            // with its own automatic eccentricity type. This is the field set GetIGHGooList
            // reports for RIBBED domains, and the arguments pass through in the same order they
            // are received.
            Value = new Structs.AxisDomain(polyline,
                                           surfaceType,
                                           thickness,
                                           material,

                                           domConstEcc,

                                           holes,

                                           p1_origin_ref,

                                           aetypeX,
                                           aetypeY,
                                           xh, xw, xd, xEccRib,
                                           yh, yw, yd, yEccRib,

                                           isActual,
                                           materialColor,
                                           contourColor,
                                           refX,
                                           refZ);
        }
        /// <summary>
        /// Takes thickness and eccentricity as ready-made AxDomainThickness and
        /// AxDomainEccentricity objects rather than plain numbers, and takes no origin point; this
        /// matches the field layout GetIGHGooList reports for SIMPLE domains.
        /// </summary>
        public AxisDomain(List<Curve> polyline,
                          Structs.ENUM_SurfaceType surfaceType,

                          Structs.Material material,

                          Structs.AxDomainThickness thickness,
                          Structs.AxDomainEccentricity eccentricity,
                          List<PolyCurve> hole,

                          uint materialColor,
                          uint contuorColor,
                          Structs.AxReference refX, Structs.AxReference refZ)
        {
            // The trailing -1 is fixed here and cannot be chosen by callers of this overload;
            // contuorColor is passed on as the contour colour.
            Value = new Structs.AxisDomain(polyline,
                                           surfaceType,

                                           material,

                                           thickness,
                                           eccentricity,

                                           hole,

                                           materialColor,
                                           contuorColor,
                                           refX, refZ, -1);
        }
        /// <summary>
        /// Takes the four matrices A, B, D and S directly, the fields GetIGHGooList reports for
        /// CUSTOM domains; the matrices are handed on as given, and only the outputs of
        /// GetIGHGooList are duplicated.
        /// </summary>
        public AxisDomain(List<Curve> polyline,

            Structs.ENUM_SurfaceType surfaceType,

            double thickness,
            Structs.Material material,

            double domConstEcc,

            List<PolyCurve> holes,

            Matrix A, Matrix B, Matrix D, Matrix S, 


            uint materialColor,
            uint contourColor, 
            Structs.AxReference refX,
            Structs.AxReference refZ)
        {
            Value = new Structs.AxisDomain(polyline, surfaceType, thickness, material, domConstEcc, holes,
                A, B, D, S,
                materialColor, contourColor, refX, refZ);
        }
        /// <summary>
        /// Describes one rib direction: dir and its spacing d_DIST, the rib material, the rib
        /// cross-section, the rib eccentricity type, the custom shear flag and value, and whether
        /// ribs are actual. These match the fields GetIGHGooList reports for COMPOSITE domains at
        /// indices 7 to 15.
        /// </summary>
        public AxisDomain(List<Curve> polyline,
                  Structs.ENUM_SurfaceType surfaceType,

                  double thickness,
                  Structs.Material material,

                  double domConstEcc,

                  List<PolyCurve> holes,

                  Point3d p1_origin_ref,

                  Structs.ENUM_XYDirection dir,//dir homorog
                  double d_DIST,
                  Structs.Material ribMaterial,//material homorog
                  Structs.CrossSection ribCRS,//crs homorog
                  Structs.ENUM_DomainCompRibEccType ribEccType,//ect homorog
                  bool hasCustomShear,
                  double customShear,//customShear homorog
                  bool actualRibs,
                  double ribConstECC,

                  uint materialColor,
                  uint contourColor,
                  Structs.AxReference refX,
                  Structs.AxReference refZ)
        {
            Value = new Structs.AxisDomain(polyline,
                                           surfaceType,
                                           thickness,
                                           material,

                                           domConstEcc,

                                           holes,

                                           p1_origin_ref,

                                           dir,//dir homorog
                                           d_DIST,
                                           ribMaterial,//material homorog
                                           ribCRS,//crs homorog
                                           ribEccType,//ect homorog
                                           hasCustomShear,
                                           customShear,//customShear homorog
                                           actualRibs,
                                           ribConstECC,

                                           materialColor,
                                           contourColor,
                                           refX,
                                           refZ);
        }

        /// <summary>
        /// Describes a domain with voids running in direction dir at spacing d_DIST, with hole
        /// shape holeType and sizes Fi_diameter, b_width and h_height; these are the fields
        /// GetIGHGooList reports for HOLLOW domains.
        /// </summary>
        public AxisDomain(List<Curve> polyline,
                          Structs.ENUM_SurfaceType surfaceType,

                          double thickness,
                          Structs.Material material,

                          double domConstEcc,

                          List<PolyCurve> holes,
                          Point3d p1_origin_ref,
                          Structs.ENUM_XYDirection dir,
                          double d_DIST,
                          Structs.ENUM_HollowHoleType holeType,
                          double Fi_diameter,
                          double b_width,
                          double h_height,
                          uint materialColor,
                          uint contourColor,
                          Structs.AxReference refX,
                          Structs.AxReference refZ)
        {
            Value = new Structs.AxisDomain(polyline, surfaceType, thickness, material, domConstEcc, holes,
                p1_origin_ref, dir, d_DIST, holeType, Fi_diameter, b_width, h_height, materialColor, contourColor, refX, refZ);
        }

        /// <summary>
        /// Takes an infill material and a plate material in place of a single material, and no
        /// thickness; the eight trap_ values pass through in the order trap_h to trap_eta, the same
        /// order GetIGHGooList outputs them at indices 8 to 15 for TRAPEZOID domains.
        /// </summary>
        public AxisDomain(List<Curve> polyline,
                          Structs.ENUM_SurfaceType surfaceType,

                          Structs.Material infillMaterial,
                          Structs.Material plateMaterial,

                          double domConstEcc,

                          List<PolyCurve> holes,

                          Point3d p1_origin_ref,

                          Structs.ENUM_XYDirection dir,

                          double trap_h,
                          double trap_t,
                          double trap_v,
                          double trap_d,
                          double trap_b,
                          double trap_w,
                          double trap_p,
                          double trap_eta,

                          uint materialColor,
                          uint contourColor,
                          Structs.AxReference refX,
                          Structs.AxReference refZ)
        {
            Value = new Structs.AxisDomain(polyline, surfaceType, infillMaterial, plateMaterial, domConstEcc, holes, p1_origin_ref, dir,
               trap_h, trap_t, trap_v, trap_d, trap_b, trap_w, trap_p, trap_eta,
               materialColor, contourColor, refX, refZ);
        }
        /// <summary>
        /// Takes a panel description plus top layer direction, service class and the k_def, k_sys
        /// and k_fin values, matching the XLAM layout in GetIGHGooList; no thickness is taken, as
        /// the XLAM output has none either.
        /// </summary>
        public AxisDomain(List<Curve> polyline,
                          Structs.ENUM_SurfaceType surfaceType,

                          Structs.Material material,

                          double domConstEcc,

                          List<PolyCurve> holes,

                          Structs.AxXLAMPanel xlamPanel,

                          Structs.ENUM_XLAMTopLayerDirection topLayDir,
                          Structs.ENUM_XLAMServiceClass serviceClass,
                          double k_def,
                          bool k_sys,
                          bool k_fin,

                          uint materialColor,
                          uint contourColor,
                          Structs.AxReference refX,
                          Structs.AxReference refZ)
        {
            Value = new Structs.AxisDomain(polyline, surfaceType, material, domConstEcc, holes, xlamPanel, topLayDir, serviceClass,
               k_def, k_sys, k_fin,
               materialColor, contourColor, refX, refZ);
        }

        /// <summary>
        /// Copy constructor used by Duplicate.
        /// </summary>
        public AxisDomain(AxisDomain cop)
        {
            // Storing a Clone rather than cop.Value itself keeps the new goo from sharing its
            // wrapped object with cop, so later changes to one do not show up in the other.
            Value = (Structs.AxisDomain)cop.Value.Clone();
        }
        #region Special constructors

        /// <summary>
        /// Accepts the parameters of every domain variant in one call, together with meshExists,
        /// which no other overload takes; the caller fills every argument even though one domain
        /// type reads only part of them.
        /// </summary>
        public AxisDomain(List<Curve> polyline,
                          Structs.ENUM_SurfaceType surfaceType,

                          Structs.Material material,


                          Structs.AxDomainThickness thickness,
                          List<PolyCurve> holes,
                          Structs.AxDomainEccentricity excentricity,
                          Point3d p1_origin_ref,
                          Point3d p2, Point3d p3,
                          Structs.ENUM_DomainVariableThicknessType dvttype,
                          Structs.ENUM_AutoExcentricityType aetype1, Structs.ENUM_AutoExcentricityType aetype2,
                          double xh, double xw, double xd, double xexc,
                          double yh, double yw, double yd, double yexc,

                          bool isActual,
                          double constEXC,

                          Structs.ENUM_XYDirection dir,
                          double d_DIST,
                          Structs.ENUM_HollowHoleType holeType,
                          double Fi_diameter,
                          double b_width,
                          double h_height,

                          Structs.AxXLAMPanel xlamPanel,
                          Structs.ENUM_XLAMTopLayerDirection topLayDir,
                          Structs.ENUM_XLAMServiceClass serviceClass,
                          double k_def,
                          bool k_sys,
                          bool k_fin,

                          Structs.Material ribmaterial,

                          Structs.CrossSection ribcrs,
                          Structs.ENUM_DomainCompRibEccType ribecctype,
                          bool hasCustomShear,
                          double customShear,
                          bool actualRibs,


                          Matrix A,
                          Matrix B,
                          Matrix D,
                          Matrix S,

                          Structs.Material plateMaterial,
                          Structs.Material infillMaterial,

                          double trap_h,
                          double trap_t,
                          double trap_v,
                          double trap_d,
                          double trap_b,
                          double trap_w,
                          double trap_p,
                          double trap_eta,

                          uint materialColor,
                          uint contourColor,
                          bool meshExists,
                          Structs.AxReference refX,
                          Structs.AxReference refZ)
        {
            // The struct constructor expects holes, then constEXC, then excentricity, which is not
            // the order of this signature, so when either parameter list changes, match the
            // arguments by name and not by position.
            Value = new Structs.AxisDomain(polyline,
                          surfaceType,

                          material,

                          thickness,
                          holes,
                          constEXC,
                          excentricity,
                          p1_origin_ref,
                          dvttype,
                          aetype1, aetype2,
                          xh, xw, xd, xexc,
                          yh, yw, yd, yexc,

                          isActual,

                          dir,
                          d_DIST,
                          holeType,
                          Fi_diameter,
                          b_width,
                          h_height,

                          xlamPanel,
                          topLayDir,
                          serviceClass,
                          k_def,
                          k_sys,
                          k_fin,

                          ribmaterial,

                          ribcrs,
                          ribecctype,
                          hasCustomShear,
                          customShear,
                          actualRibs,

                          A, B, D, S,


                          plateMaterial,
                          infillMaterial,

                          trap_h,
                          trap_t,
                          trap_v,
                          trap_d,
                          trap_b,
                          trap_w,
                          trap_p,
                          trap_eta,

                          materialColor,
                          contourColor,
                          meshExists,

                          refX,
                          refZ);
        }

        public AxisDomain()
        {
            // Starts from Structs.AxisDomain.Default instead of leaving Value null.
            Value = Structs.AxisDomain.Default;
        }

        #endregion



        #endregion

        #region Methods
        #region To Show


        /// <summary>
        /// Returns the goo for one numbered field, with the numbering chosen by Value.TYPE. For
        /// example, on a RIBBED domain index 7 gives GH_Number(xh) and index 12 gives
        /// GH_Number(yh), while on a SIMPLE domain index 7 gives refZ. The boundary (index 0) and
        /// the holes (index 5, or 4 for XLAM) give one GH_Curve per curve, so they may return many
        /// items or none; any other matching index gives exactly one item.
        /// </summary>
        public List<IGH_Goo> GetIGHGooList(int index)
        {
            List<IGH_Goo> ret = new List<IGH_Goo>();

            // Colours are stored as uint and turned into System.Drawing colours by
            // ColorTranslator.FromWin32 after an int cast; a stored uint.MaxValue is replaced by
            // 16777215 first, so that value never reaches the cast. Both colours are computed even
            // when the index asks for another field.
            System.Drawing.Color col_mat = System.Drawing.ColorTranslator.FromWin32( (int)(Value.materialColor == uint.MaxValue? 16777215 : Value.materialColor));
            System.Drawing.Color col_cont = System.Drawing.ColorTranslator.FromWin32( (int)(Value.contourColor == uint.MaxValue ? 16777215 : Value.contourColor) );
            // SIMPLE returns thickness, material, eccentricity and both references as wrapper goo
            // holding clones; a null field gives a wrapper whose Value is null, because ?. skips
            // the Clone instead of throwing.
            if (Value.TYPE == Structs.DomainType.SIMPLE)
            {
                // Indices 0 and 5 need polyline and holes to be non-null lists in every branch,
                // since ConvertAll is called on them directly.
                if (index == 0)
                    ret.AddRange(Value.polyline.ConvertAll(x => new Grasshopper.Kernel.Types.GH_Curve(x)));
                else if (index == 1)
                    ret.Add(new ENUM_SurfaceType(Value.surfaceType.t));
                else if (index == 2)
                    ret.Add(new AxDomainThickness() { Value = Value.thickness?.Clone() });

                else if (index == 3)
                    ret.Add(new Material() { Value = Value.material?.Clone() });
                else if (index == 4)
                    ret.Add(new AxDomainEccentricity() { Value = Value.eccentricity?.Clone() });

                else if (index == 5)
                    ret.AddRange(Value.holes.ConvertAll(x => new Grasshopper.Kernel.Types.GH_Curve(x)));

                else if (index == 6)
                    ret.Add(new AxReference() { Value = Value.refX?.Clone() });
                else if (index == 7)
                    ret.Add(new AxReference() { Value = Value.refZ?.Clone() });
                else if (index == 8)
                    ret.Add(new GH_Colour(col_mat));
                else if (index == 9)
                    ret.Add(new GH_Colour(col_cont));
            }
            else if (Value.TYPE == Structs.DomainType.RIBBED)
            {
                // RIBBED reports thickness and eccentricity as plain numbers taken only from their
                // x components, so both objects must be non-null here; indices 7 to 11 hold the
                // X-direction values and 12 to 16 the Y-direction values.
                if (index == 0)
                    ret.AddRange(Value.polyline.ConvertAll(x => new Grasshopper.Kernel.Types.GH_Curve(x)));
                if (index == 1)
                    ret.Add(new ENUM_SurfaceType(Value.surfaceType.t));
                else if (index == 2)
                    ret.Add(new GH_Number(Value.thickness.thicknesses.x));

                else if (index == 3)
                    ret.Add(new Material() { Value = Value.material?.Clone() });
                else if (index == 4)
                    ret.Add(new GH_Number(Value.eccentricity.eccentricities.x));

                else if (index == 5)
                    ret.AddRange(Value.holes.ConvertAll(x => new Grasshopper.Kernel.Types.GH_Curve(x)));
                else if (index == 6)
                    ret.Add(new Grasshopper.Kernel.Types.GH_Point(Value.p1_origin_ref));

                else if (index == 7)
                    ret.Add(new Grasshopper.Kernel.Types.GH_Number(Value.xh));
                else if (index == 8)
                    ret.Add(new Grasshopper.Kernel.Types.GH_Number(Value.xw));
                else if (index == 9)
                    ret.Add(new Grasshopper.Kernel.Types.GH_Number(Value.xd));
                else if (index == 10)
                    ret.Add(new ENUM_AutoExcentricityType(Value.aetypeX.t));
                else if (index == 11)
                    ret.Add(new Grasshopper.Kernel.Types.GH_Number(Value.xConstEcc));

                else if (index == 12)
                    ret.Add(new Grasshopper.Kernel.Types.GH_Number(Value.yh));
                else if (index == 13)
                    ret.Add(new Grasshopper.Kernel.Types.GH_Number(Value.yw));
                else if (index == 14)
                    ret.Add(new Grasshopper.Kernel.Types.GH_Number(Value.yd));
                else if (index == 15)
                    ret.Add(new ENUM_AutoExcentricityType(Value.aetypeY.t));
                else if (index == 16)
                    ret.Add(new Grasshopper.Kernel.Types.GH_Number(Value.yConstEcc));

                else if (index == 17)
                    ret.Add(new Grasshopper.Kernel.Types.GH_Boolean(Value.isActual));

                else if (index == 18)
                    ret.Add(new AxReference() { Value = Value.refX?.Clone() });
                else if (index == 19)
                    ret.Add(new AxReference() { Value = Value.refZ?.Clone() });
                else if (index == 20)
                    ret.Add(new GH_Colour(col_mat));
                else if (index == 21)
                    ret.Add(new GH_Colour(col_cont));
            }
            else if (Value.TYPE == Structs.DomainType.COMPOSITE)
            {
                // COMPOSITE has one rib direction: dir at 7 and spacing at 8, with rib material
                // and cross-section cloned at 9 and 10. isActual sits at 13 here but at 17 for
                // RIBBED, so a component reading by index must use the numbering of the type it
                // expects.
                if (index == 0)
                    ret.AddRange(Value.polyline.ConvertAll(x => new Grasshopper.Kernel.Types.GH_Curve(x)));
                if (index == 1)
                    ret.Add(new ENUM_SurfaceType(Value.surfaceType.t));
                else if (index == 2)
                    ret.Add(new GH_Number(Value.thickness.thicknesses.x));

                else if (index == 3)
                    ret.Add(new Material() { Value = Value.material?.Clone() });
                else if (index == 4)
                    ret.Add(new GH_Number(Value.eccentricity.eccentricities.x));

                else if (index == 5)
                    ret.AddRange(Value.holes.ConvertAll(x => new Grasshopper.Kernel.Types.GH_Curve(x)));
                else if (index == 6)
                    ret.Add(new Grasshopper.Kernel.Types.GH_Point(Value.p1_origin_ref));
                else if (index == 7)
                    ret.Add(new ENUM_XYDirection(Value.dir.t));
                else if (index == 8)
                    ret.Add(new GH_Number(Value.d_DIST));
                else if (index == 9)
                    ret.Add(new Material() { Value = Value.ribMaterial?.Clone() });
                else if (index == 10)
                    ret.Add(new CrossSection() { Value = Value.ribCRS?.Clone() });
                else if (index == 11)
                    ret.Add(new ENUM_DomainCompRibEccType(Value.ribEccType.t));

                else if (index == 12)
                    ret.Add(new GH_Number(Value.ribConstEcc));
                else if (index == 13)
                    ret.Add(new GH_Boolean(Value.isActual));




                else if (index == 14)
                    ret.Add(new GH_Boolean(Value.hasCustomShear));
                else if (index == 15)
                    ret.Add(new GH_Number(Value.customShear));
                else if (index == 16)
                    ret.Add(new AxReference() { Value = Value.refX?.Clone() });
                else if (index == 17)
                    ret.Add(new AxReference() { Value = Value.refZ?.Clone() });
                else if (index == 18)
                    ret.Add(new GH_Colour(col_mat));
                else if (index == 19)
                    ret.Add(new GH_Colour(col_cont));
            }
            else if (Value.TYPE == Structs.DomainType.CUSTOM)
            {
                // CUSTOM has no origin point, so the four matrices take 6 to 9 and the references
                // move to 10 and 11; each matrix is output as a Duplicate, so editing it
                // downstream leaves the domain unchanged.
                if (index == 0)
                    ret.AddRange(Value.polyline.ConvertAll(x => new Grasshopper.Kernel.Types.GH_Curve(x)));
                if (index == 1)
                    ret.Add(new ENUM_SurfaceType(Value.surfaceType.t));
                else if (index == 2)
                    ret.Add(new GH_Number(Value.thickness.thicknesses.x));

                else if (index == 3)
                    ret.Add(new Material() { Value = Value.material?.Clone() });
                else if (index == 4)
                    ret.Add(new GH_Number(Value.eccentricity.eccentricities.x));

                else if (index == 5)
                    ret.AddRange(Value.holes.ConvertAll(x => new Grasshopper.Kernel.Types.GH_Curve(x)));


                else if (index == 6)
                    ret.Add(new Grasshopper.Kernel.Types.GH_Matrix(Value.A.Duplicate()));
                else if (index == 7)
                    ret.Add(new Grasshopper.Kernel.Types.GH_Matrix(Value.B.Duplicate()));
                else if (index == 8)
                    ret.Add(new Grasshopper.Kernel.Types.GH_Matrix(Value.D.Duplicate()));
                else if (index == 9)
                    ret.Add(new Grasshopper.Kernel.Types.GH_Matrix(Value.S.Duplicate()));
                else if (index == 10)
                    ret.Add(new AxReference() { Value = Value.refX?.Clone() });
                else if (index == 11)
                    ret.Add(new AxReference() { Value = Value.refZ?.Clone() });
                else if (index == 12)
                    ret.Add(new GH_Colour(col_mat));
                else if (index == 13)
                    ret.Add(new GH_Colour(col_cont));
            }
            else if (Value.TYPE == Structs.DomainType.HOLLOW)
            {
                // HOLLOW lists direction, spacing and hole type at 7 to 9, then the hole sizes
                // Fi_diameter, b_width and h_height at 10 to 12.
                if (index == 0)
                    ret.AddRange(Value.polyline.ConvertAll(x => new Grasshopper.Kernel.Types.GH_Curve(x)));
                if (index == 1)
                    ret.Add(new ENUM_SurfaceType(Value.surfaceType.t));
                else if (index == 2)
                    ret.Add(new GH_Number(Value.thickness.thicknesses.x));

                else if (index == 3)
                    ret.Add(new Material() { Value = Value.material?.Clone() });
                else if (index == 4)
                    ret.Add(new GH_Number(Value.eccentricity.eccentricities.x));

                else if (index == 5)
                    ret.AddRange(Value.holes.ConvertAll(x => new Grasshopper.Kernel.Types.GH_Curve(x)));
                else if (index == 6)
                    ret.Add(new Grasshopper.Kernel.Types.GH_Point(Value.p1_origin_ref));
                else if (index == 7)
                    ret.Add(new ENUM_XYDirection(Value.dir.t)); //dir
                else if (index == 8)
                    ret.Add(new GH_Number(Value.d_DIST));
                else if (index == 9)
                    ret.Add(new ENUM_HollowHoleType(Value.holeType.t)); //holeType

                else if (index == 10)
                    ret.Add(new GH_Number(Value.Fi_diameter));
                else if (index == 11)
                    ret.Add(new GH_Number(Value.b_width));
                else if (index == 12)
                    ret.Add(new GH_Number(Value.h_height));
                else if (index == 13)
                    ret.Add(new AxReference() { Value = Value.refX?.Clone() });
                else if (index == 14)
                    ret.Add(new AxReference() { Value = Value.refZ?.Clone() });
                else if (index == 15)
                    ret.Add(new GH_Colour(col_mat));
                else if (index == 16)
                    ret.Add(new GH_Colour(col_cont));
            }
            else if (Value.TYPE == Structs.DomainType.TRAPEZOID)
            {
                // TRAPEZOID has no thickness output; indices 2 and 3 hold the infill and plate
                // materials in the same order the constructor takes them, and the eight trap_
                // values fill 8 to 15.
                if (index == 0)
                    ret.AddRange(Value.polyline.ConvertAll(x => new Grasshopper.Kernel.Types.GH_Curve(x)));
                if (index == 1)
                    ret.Add(new ENUM_SurfaceType(Value.surfaceType.t));
                else if (index == 2)
                    ret.Add(new Material() { Value = Value.infillMaterial?.Clone() });//infillMatidx
                else if (index == 3)
                    ret.Add(new Material() { Value = Value.plateMaterial?.Clone() });//platematidx
                else if (index == 4)
                    ret.Add(new GH_Number(Value.eccentricity.eccentricities.x));

                else if (index == 5)
                    ret.AddRange(Value.holes.ConvertAll(x => new Grasshopper.Kernel.Types.GH_Curve(x)));

                else if (index == 6)
                    ret.Add(new Grasshopper.Kernel.Types.GH_Point(Value.p1_origin_ref));//oriref
                else if (index == 7)
                    ret.Add(new ENUM_XYDirection(Value.dir.t)); //dir
                else if (index == 8)
                    ret.Add(new GH_Number(Value.trap_h));
                else if (index == 9)
                    ret.Add(new GH_Number(Value.trap_t));
                else if (index == 10)
                    ret.Add(new GH_Number(Value.trap_v));

                else if (index == 11)
                    ret.Add(new GH_Number(Value.trap_d));
                else if (index == 12)
                    ret.Add(new GH_Number(Value.trap_b));
                else if (index == 13)
                    ret.Add(new GH_Number(Value.trap_w));
                else if (index == 14)
                    ret.Add(new GH_Number(Value.trap_p));
                else if (index == 15)
                    ret.Add(new GH_Number(Value.trap_eta));

                else if (index == 16)
                    ret.Add(new AxReference() { Value = Value.refX?.Clone() });
                else if (index == 17)
                    ret.Add(new AxReference() { Value = Value.refZ?.Clone() });
                else if (index == 18)
                    ret.Add(new GH_Colour(col_mat));
                else if (index == 19)
                    ret.Add(new GH_Colour(col_cont));
            }
            else if (Value.TYPE == Structs.DomainType.XLAM)
            {
                // XLAM has neither a thickness output nor an origin point, so its later fields sit
                // lower: eccentricity at 3 and holes at 4 instead of 4 and 5.
                if (index == 0)
                    ret.AddRange(Value.polyline.ConvertAll(x => new Grasshopper.Kernel.Types.GH_Curve(x)));
                if (index == 1)
                    ret.Add(new ENUM_SurfaceType(Value.surfaceType.t));
                else if (index == 2)
                    ret.Add(new Material() { Value = Value.material?.Clone() });
                else if (index == 3)
                    ret.Add(new GH_Number(Value.eccentricity.eccentricities.x));

                else if (index == 4)
                    ret.AddRange(Value.holes.ConvertAll(x => new Grasshopper.Kernel.Types.GH_Curve(x)));

                else if (index == 5)
                    ret.Add(new AxXLAMPanel() { Value=Value.xlamPanel?.Clone()});
                else if (index == 6)
                    ret.Add(new ENUM_XLAMTopLayerDirection(Value.topLayDir.t)); //topLayDir
                else if (index == 7)
                    ret.Add(new ENUM_XLAMServiceClass(Value.serviceClass.t)); //serviceClass
                else if (index == 8)
                    ret.Add(new GH_Number(Value.k_def));
                else if (index == 9)
                    ret.Add(new GH_Boolean(Value.k_sys));
                else if (index == 10)
                    ret.Add(new GH_Boolean(Value.k_fin));



                else if (index == 11)
                    ret.Add(new AxReference() { Value = Value.refX?.Clone() });
                else if (index == 12)
                    ret.Add(new AxReference() { Value = Value.refZ?.Clone() });
                else if (index == 13)
                    ret.Add(new GH_Colour(col_mat));
                else if (index == 14)
                    ret.Add(new GH_Colour(col_cont));
            }
            // When no branch or index matched, the list comes back empty rather than raising an
            // error, so a wrong index shows up only as missing data.
            return ret;
        }


        public override IGH_Goo Duplicate()
        {
            // Goes through the copy constructor, so the duplicate wraps a Clone of Value and not
            // the same object.
            return new AxisDomain(this);
        }
        #endregion
        #endregion


        #region Properties
        public override bool IsValid
        {
            get
            {
                // Reports true whatever Value holds; no field is checked.
                return true;
            }
        }
        public override string TypeName
        {
            get
            {
                // Fixed label for this goo type, independent of the domain it holds.
                return "AxDomain";
            }
        }
        public override string TypeDescription
        {
            get
            {
                return "AXISVM Domain";
            }
        }
        #endregion


        public override string ToString()
        {
            // Text comes from Value; a null Value yields null instead of throwing.
            return Value?.ToString();
        }



        public override bool Equals(object obj)
        {
            // Only an object of exactly this runtime type can be equal, so a plain
            // Structs.AxisDomain or a subclass of this goo compares unequal even when it holds the
            // same data.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            AxisDomain o = (AxisDomain)obj;
            // Equality is decided entirely by the wrapped values' own Equals.
            return Value.Equals(o.Value);
        }

        public override int GetHashCode()
        {
            return 1;
        }


        public override bool CastTo<T>(ref T target)
        {
            // Only two targets are handled, AxisMesh and Structs.IAXISVMItem; any other T falls
            // through to false and leaves target unchanged.
            if (typeof(T) == typeof(AxisMesh))
            {
                // A domain with no boundary list cannot become a mesh, so the cast fails instead
                // of throwing.
                if (Value.polyline == null) return false;
                PolyCurve p = new PolyCurve();
                List<Point3d> pts = new List<Point3d>();
                // The curves are joined into a PolyCurve only to test closure; the mesh vertices
                // are the start points of the curves in list order. For example, a domain built by
                // CastFrom from a rectangle has four line curves, so pts holds its four corners.
                foreach (var c in Value.polyline) { p.Append(c); pts.Add(c.PointAtStart); }
                // An open boundary is rejected here, before any mesh is built.
                if (!p.IsClosed) return false;

                Mesh m = new Mesh();
                foreach (Point3d pt in pts) m.Vertices.Add(pt);
                // Only a triangle or a quadrilateral fits a single mesh face: 3 start points give
                // face (0,1,2) and 4 give quad (0,1,2,3). Any other count fails; a domain made
                // from one closed curve has just one start point and so returns false.
                if (pts.Count == 3)
                {
                    m.Faces.AddFace(0, 1, 2);
                }
                else if (pts.Count == 4)
                {
                    m.Faces.AddFace(0, 1, 2, 3);
                }
                else
                {
                    return false;
                }


                var tar = new AxisMesh();
                // The mesh receives only the x component of the thickness, which must therefore be
                // non-null, together with the material and both references; the four axisid_
                // fields are copied across unchanged.
                tar.Value = new Structs.AxisMesh(m, Value.thickness.thicknesses.x, Value.material, Value.refX, Value.refZ)
                {
                    axisid_point = Value.axisid_point,
                    axisid_line = Value.axisid_line,
                    axisid_meshSurface = Value.axisid_meshSurface,
                    axisid_domain = Value.axisid_domain,
                };
                // Casting through object lets the concrete AxisMesh be assigned to the generic T,
                // which a direct cast would not allow.
                target = (T)(object)tar;

                return true;
            }
            else if (typeof(T) == typeof(Structs.IAXISVMItem))
            {
                object o = Value;
                // For the item interface the wrapped Value itself is handed back, not a clone.
                target = (T)o;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Tries a curve, then a rectangle, then a raw Polyline, and the first that succeeds
        /// replaces Value; the struct constructor receives null as its second argument in each
        /// case. Because the curve conversion runs first with GH_Conversion.Both, any source it
        /// accepts never reaches the later branches.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null)
            {
                // A null source is refused and Value keeps its previous contents.
                return false;
            }
            GH_Curve crv = new GH_Curve();
            if (GH_Convert.ToGHCurve(source, GH_Conversion.Both, ref crv))
            {
                // Only closed curves are accepted; the whole curve becomes the single boundary
                // entry, so CastTo cannot later turn this domain into a mesh, because it sees one
                // start point.
                if (!crv.Value.IsClosed) return false;
                Value = new Structs.AxisDomain(new List<Curve> { crv.Value }, null);
                return true;
            }
            GH_Rectangle r = new GH_Rectangle();
            if (GH_Convert.ToGHRectangle(source, GH_Conversion.Both, ref r))
            {
                // The rectangle outline becomes a closed polyline whose four segments are each
                // converted to a NURBS line, giving the four-curve boundary that the quad branch
                // of CastTo needs.
                var poly = r.Value.ToPolyline();
                Line[] segments = poly.GetSegments();
                List<Curve> c = new List<Curve>();
                foreach (var seg in segments) c.Add(seg.ToNurbsCurve());
                Value = new Structs.AxisDomain(c, null);
                return true;
            }
            if (source is Polyline)
            {
                var pol = source as Polyline;
                // A Polyline source is split the same way, one NURBS line per segment, so a
                // four-segment polyline also casts to a quad mesh later.
                Line[] segments = pol.GetSegments();
                List<Curve> c = new List<Curve>();
                foreach (var seg in segments) c.Add(seg.ToNurbsCurve());
                Value = new Structs.AxisDomain(c, null);
                return true;
            }

            // Any other source type is refused and Value is left as it was.
            return false;
        }

        #region To Show

        public BoundingBox ClippingBox
        {
            get
            {
                // With no Value an empty box is returned, telling Grasshopper there is nothing to
                // draw or zoom to.
                if (Value == null)
                {
                    return BoundingBox.Empty;
                }

                // Preview bounds are computed by the wrapped value.
                return Value.ClippingBox;
            }
        }
        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            // Drawing is skipped entirely when there is no Value.
            if (Value == null)
            {
                return;
            }

            // The wrapped value draws its own wires with the supplied preview arguments.
            Value.DrawViewportWires(args);
        }
        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {

        }
        #endregion
    }
}
