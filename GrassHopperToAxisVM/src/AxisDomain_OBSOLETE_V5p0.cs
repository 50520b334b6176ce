/*
 * Wraps the structural domain record as Grasshopper goo. One constructor exists for each domain
 * kind, plus an all-fields form, and each forwards its arguments to a matching record constructor;
 * the copy constructor backs Duplicate. Casting out turns a closed outline with three or four
 * corners into a mesh wrapper that keeps the domain's thickness, material and model ids. Casting
 * in builds a domain from a curve, rectangle or Polyline outline. Equality defers to the record,
 * but every instance hashes to 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class AxisDomain_OBSOLETE_V5p0 : GH_Goo<Structs.AxisDomain_OBSOLETE_V5p0>
    {
        #region(ctors)
        /// <summary>
        /// Constructor for general surface/domain type
        /// </summary>
        public AxisDomain_OBSOLETE_V5p0(Polyline polyline, Structs.ENUM_SurfaceType surfaceType, double thickness, Structs.Material_OBSOLETE_V5p0 material, double domConstEcc, List<Polyline> holes, Point3d p1_origin_ref, Structs.ENUM_AutoExcentricityType aetypeX, Structs.ENUM_AutoExcentricityType aetypeY, double xh, double xw, double xd, double xEccRib, double yh, double yw, double yd, double yEccRib, bool isActual, uint materialColor, uint contourColor)
        {
            // The X and Y rib sizes and eccentricities travel with the two auto-eccentricity
            // types, and isActual is passed on. No id argument is given on this path.
            Value = new Structs.AxisDomain_OBSOLETE_V5p0(polyline, surfaceType, thickness, material, domConstEcc, holes, p1_origin_ref, aetypeX, aetypeY, xh, xw, xd, xEccRib, yh, yw, yd, yEccRib, isActual, materialColor, contourColor);
        }

        /// <summary>
        /// Constructor for general surface/domain type
        /// </summary>
        public AxisDomain_OBSOLETE_V5p0(Polyline polyline, Structs.ENUM_SurfaceType surfaceType, Structs.Material_OBSOLETE_V5p0 material, Structs.AxDomainThickness thickness, Structs.AxDomainEccentricity eccentricity, List<Polyline> hole, uint materialColor, uint contuorColor)
        {
            // Thickness and eccentricity arrive as grouped structs, and the id is set to -1,
            // unlike the constructors around it.
            Value = new Structs.AxisDomain_OBSOLETE_V5p0(polyline, surfaceType, material, thickness, eccentricity, hole, materialColor, contuorColor, -1);

        }
        /// <summary>
        /// Constructor for CompositePlate type
        /// </summary>
        public AxisDomain_OBSOLETE_V5p0(Polyline polyline, Structs.ENUM_SurfaceType surfaceType, double thickness, Structs.Material_OBSOLETE_V5p0 material, double domConstEcc, List<Polyline> holes, Matrix A, Matrix B, Matrix D, Matrix S, uint materialColor, uint contourColor)
        {
            // The A, B, D and S Rhino matrices are passed on unchanged; no size check happens
            // here.
            Value = new Structs.AxisDomain_OBSOLETE_V5p0(polyline, surfaceType, thickness, material, domConstEcc, holes, A, B, D, S, materialColor, contourColor);
        }
        /// <summary>
        /// Constructor for composite domain with REBAR
        /// </summary>
        public AxisDomain_OBSOLETE_V5p0(Polyline polyline, Structs.ENUM_SurfaceType surfaceType, double thickness, Structs.Material_OBSOLETE_V5p0 material, double domConstEcc, List<Polyline> holes, Point3d p1_origin_ref, Structs.ENUM_XYDirection dir, double d_DIST, Structs.Material_OBSOLETE_V5p0 ribMaterial, Structs.CrossSection_OBSOLETE_V5p0 ribCRS, Structs.ENUM_DomainCompRibEccType ribEccType, bool hasCustomShear, double customShear, bool actualRibs, double ribConstECC, uint materialColor, uint contourColor)
        {
            // Rib material, cross-section and eccentricity type come with the spacing d_DIST along
            // dir. customShear is passed whatever hasCustomShear holds.
            Value = new Structs.AxisDomain_OBSOLETE_V5p0(polyline, surfaceType, thickness, material, domConstEcc, holes, p1_origin_ref, dir, d_DIST, ribMaterial, ribCRS, ribEccType, hasCustomShear, customShear, actualRibs, ribConstECC, materialColor, contourColor);
        }
        /// <summary>
        /// Constructor for composite domain with HOLLOW
        /// </summary>
        public AxisDomain_OBSOLETE_V5p0(Polyline polyline, Structs.ENUM_SurfaceType surfaceType, double thickness, Structs.Material_OBSOLETE_V5p0 material, double domConstEcc, List<Polyline> holes, Point3d p1_origin_ref, Structs.ENUM_XYDirection dir, double d_DIST, Structs.ENUM_HollowHoleType holeType, double Fi_diameter, double b_width, double h_height, uint materialColor, uint contourColor)
        {
            Value = new Structs.AxisDomain_OBSOLETE_V5p0(polyline, surfaceType, thickness, material, domConstEcc, holes, p1_origin_ref, dir, d_DIST, holeType, Fi_diameter, b_width, h_height, materialColor, contourColor);
        }
        /// <summary>
        /// Constructor for composite domain with TRAPEZOIDAL
        /// </summary>
        public AxisDomain_OBSOLETE_V5p0(Polyline polyline, Structs.ENUM_SurfaceType surfaceType, Structs.Material_OBSOLETE_V5p0 infillMaterial, Structs.Material_OBSOLETE_V5p0 plateMaterial, double domConstEcc, List<Polyline> holes, Point3d p1_origin_ref, Structs.ENUM_XYDirection dir, double trap_h, double trap_t, double trap_v, double trap_d, double trap_b, double trap_w, double trap_p, double trap_eta, uint materialColor, uint contourColor)
        {
            // There is no thickness argument on this path; infillMaterial is passed before
            // plateMaterial, followed by the trap_ values in signature order.
            Value = new Structs.AxisDomain_OBSOLETE_V5p0(polyline, surfaceType, infillMaterial, plateMaterial, domConstEcc, holes, p1_origin_ref, dir, trap_h, trap_t, trap_v, trap_d, trap_b, trap_w, trap_p, trap_eta, materialColor, contourColor);
        }

        /// <summary>
        /// Constructor for composite domain with XLAM
        /// </summary>
        public AxisDomain_OBSOLETE_V5p0(Polyline polyline, Structs.ENUM_SurfaceType surfaceType, Structs.Material_OBSOLETE_V5p0 material, double domConstEcc, List<Polyline> holes, int index_xlam, Structs.ENUM_XLAMTopLayerDirection topLayDir, Structs.ENUM_XLAMServiceClass serviceClass, double k_def, bool k_sys, bool k_fin, uint materialColor, uint contourColor)
        {
            // index_xlam, the service class and the k_ values go to the record as given; this path
            // has no thickness argument either.
            Value = new Structs.AxisDomain_OBSOLETE_V5p0(polyline, surfaceType, material, domConstEcc, holes, index_xlam, topLayDir, serviceClass, k_def, k_sys, k_fin, materialColor, contourColor);
        }

        /// <summary>
        /// Copy constructor: the copied goo gets a Clone of the source's Value, which keeps the
        /// domain kind and the model ids, so a duplicate stays linked to the items already sent.
        /// </summary>
        public AxisDomain_OBSOLETE_V5p0(AxisDomain_OBSOLETE_V5p0 cop)
        {
            Value = (Structs.AxisDomain_OBSOLETE_V5p0)cop.Value.Clone();
        }

        /// <summary>
        /// Takes the fields of every domain kind above in one call. The record receives constEXC
        /// right after holes and ahead of excentricity, so its argument order differs from this
        /// signature.
        /// </summary>
        public AxisDomain_OBSOLETE_V5p0(Polyline polyline, Structs.ENUM_SurfaceType surfaceType, Structs.Material_OBSOLETE_V5p0 material, Structs.AxDomainThickness thickness, List<Polyline> holes, Structs.AxDomainEccentricity excentricity, Point3d p1_origin_ref, Point3d p2, Point3d p3, Structs.ENUM_DomainVariableThicknessType dvttype, Structs.ENUM_AutoExcentricityType aetype1, Structs.ENUM_AutoExcentricityType aetype2, double xh, double xw, double xd, double xexc, double yh, double yw, double yd, double yexc, bool isActual, double constEXC, Structs.ENUM_XYDirection dir, double d_DIST, Structs.ENUM_HollowHoleType holeType, double Fi_diameter, double b_width, double h_height, int index_xlam, Structs.ENUM_XLAMTopLayerDirection topLayDir, Structs.ENUM_XLAMServiceClass serviceClass, double k_def, bool k_sys, bool k_fin, Structs.Material_OBSOLETE_V5p0 ribmaterial, Structs.CrossSection_OBSOLETE_V5p0 ribcrs, Structs.ENUM_DomainCompRibEccType ribecctype, bool hasCustomShear, double customShear, bool actualRibs, Rhino.Geometry.Matrix A, Rhino.Geometry.Matrix B, Rhino.Geometry.Matrix D, Rhino.Geometry.Matrix S, Structs.Material_OBSOLETE_V5p0 plateMaterial, Structs.Material_OBSOLETE_V5p0 infillMaterial, double trap_h, double trap_t, double trap_v, double trap_d, double trap_b, double trap_w, double trap_p, double trap_eta, uint materialColor, uint contourColor)
        {
            Value = new Structs.AxisDomain_OBSOLETE_V5p0(polyline, surfaceType, material, thickness, holes, constEXC, excentricity, p1_origin_ref, dvttype, aetype1, aetype2, xh, xw, xd, xexc, yh, yw, yd, yexc, isActual, dir, d_DIST, holeType, Fi_diameter, b_width, h_height, index_xlam, topLayDir, serviceClass, k_def, k_sys, k_fin, ribmaterial, ribcrs, ribecctype, hasCustomShear, customShear, actualRibs, A, B, D, S, plateMaterial, infillMaterial, trap_h, trap_t, trap_v, trap_d, trap_b, trap_w, trap_p, trap_eta, materialColor, contourColor);
        }

        #endregion(ctors)
        /// <summary>
        /// Parameterless form used by the parameter's Set-one prompt; it takes the record's
        /// Default.
        /// </summary>
        public AxisDomain_OBSOLETE_V5p0() => Value = Structs.AxisDomain_OBSOLETE_V5p0.Default;
        public override IGH_Goo Duplicate() => new AxisDomain_OBSOLETE_V5p0(this);
        public override bool IsValid => true;
        public override string TypeName => "AxDomain_V5p0";
        public override string TypeDescription => "AXISVM Domain";
        public override string ToString() => Value.ToString();
        /// <summary>
        /// Equal only for the exact same runtime type with records that compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                var other = (AxisDomain_OBSOLETE_V5p0)obj;
                return Value.Equals(other.Value);
            }
        }
        /// <summary>
        /// Every domain hashes to 1, so hashed collections separate domains only through Equals.
        /// </summary>
        public override int GetHashCode() => 1;
        #region IO

        //---------------------------------------------------------------------casting ------------------------------
        public override bool CastTo<T>(ref T target)
        {
            // Only a cast to the mesh wrapper is supported, and every other target returns false.
            // The outline becomes a mesh with a single face.
            if (typeof(T) == typeof(AxisMesh_OBSOLETE_V5p0))
            {
                // An open or missing outline cannot bound a face, so the cast fails.
                if (Value.polyline == null || !Value.polyline.IsClosed)
                    return false;

                // A closed Polyline repeats its first point at the end, so dropping the last point
                // leaves the distinct corners; a rectangle's five points become four vertices.
                var vertices = Value.polyline.ToList();
                vertices.RemoveAt(vertices.Count - 1);
                var mesh = new Mesh();

                foreach (var vtx in vertices) mesh.Vertices.Add(vtx);

                // Three corners give one triangle and four give one quad, indexed in outline
                // order. Any other count ends the cast with false and the built mesh is dropped.
                if (vertices.Count == 3)
                {
                    mesh.Faces.AddFace(0, 1, 2);
                }
                else if (vertices.Count == 4)
                {
                    mesh.Faces.AddFace(0, 1, 2, 3);
                }
                else
                {
                    return false;
                }

                var target2 = new AxisMesh_OBSOLETE_V5p0();
                // The mesh record takes thicknesses.x as its thickness, plus the domain material,
                // and the four axisid fields are copied so the mesh carries the same model ids.
                target2.Value = new Structs.AxisMesh_OBSOLETE_V5p0(mesh, Value.thickness.thicknesses.x, Value.material) { axisid_point = Value.axisid_point, axisid_line = Value.axisid_line, axisid_meshSurface = Value.axisid_meshSurface, axisid_domain = Value.axisid_domain };
                // Going through object is what C# needs to convert a concrete type to the generic
                // T.
                target = (T)(object)target2;

                return true;
            }
            return false;
        }
        /// <summary>
        /// Tries, in order, a Grasshopper curve conversion, then a rectangle conversion, then a raw
        /// Polyline. Any success replaces Value with a domain built from that outline, passing null
        /// as the second argument.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            GH_Curve crv = new GH_Curve();
            if (GH_Convert.ToGHCurve(source, GH_Conversion.Both, ref crv))
            { //if source is a curve type
                // A source that converts to a curve that is not a polyline, such as an arc,
                // returns false here and never reaches the rectangle or Polyline checks.
                if (!crv.Value.TryGetPolyline(out Polyline polyline)) return false;
                Value = new Structs.AxisDomain_OBSOLETE_V5p0(polyline, null);
                return true;
            }
            else
            {
                var rec = new GH_Rectangle();
                if (GH_Convert.ToGHRectangle(source, GH_Conversion.Both, ref rec))
                {

                    // The rectangle's corners become a closed polyline outline.
                    Value = new Structs.AxisDomain_OBSOLETE_V5p0(rec.Value.ToPolyline(), null);
                    return true;
                }
                else if (source is Polyline) //look for polyline
                {
                    // Reached only when neither the curve nor the rectangle conversion succeeded.
                    var poly = source as Polyline;
                    Value = new Structs.AxisDomain_OBSOLETE_V5p0(poly, null);
                    return true;
                }
            }
            // Any other source leaves Value untouched.
            return false;
        }

        #endregion
    }
}
