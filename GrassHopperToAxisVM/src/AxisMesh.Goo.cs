/*
 * Wraps a Structs.AxisMesh for Grasshopper: a mesh together with surface type, thickness,
 * material, cross-section, line type and two references. CastFrom accepts Rhino meshes, and curves
 * that are polylines by way of an AxisDomain, but CastTo offers no conversion out. Script
 * components receive the inner value. Preview draws wires from the value and reports its bounding
 * box.
 */
using System;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;
using Mesh = Rhino.Geometry.Mesh;
using Brep = Rhino.Geometry.Brep;
using Curve = Rhino.Geometry.Curve;
using System.Reflection.Emit;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using Grasshopper.GUI.Canvas;
using AxisVM;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Properties.Resources;
using System.Windows.Forms;
using Grasshopper.GUI;
using Rhino.Render;
using Rhino.Display;
using Grasshopper.Kernel.Data;

namespace GrassHopperToAxisVM
{
    public class AxisMesh : GH_Goo<Structs.AxisMesh>, IGH_PreviewData
    {
        public AxisMesh(Rhino.Geometry.Mesh mesh, Structs.ENUM_SurfaceType surfaceType, double thickness, Structs.Material material, Structs.CrossSection crs, Structs.ENUM_LineType lineType, Structs.AxReference refX, Structs.AxReference refZ) : base() {
            Value = new Structs.AxisMesh(mesh, surfaceType, thickness, material, crs, lineType, refX, refZ);
        }
        public AxisMesh(AxisMesh axShellSource) : base() {
            // The result of Clone is cast back to Structs.AxisMesh before it is stored.
            Value = (Structs.AxisMesh)axShellSource.Value.Clone();
        }

        public AxisMesh() : base() {
            // Assigns Default directly, without Clone.
            Value = Structs.AxisMesh.Default;
        }

        #region basic_overrides
        public override IGH_Goo Duplicate() => new AxisMesh(this);
        public override bool IsValid => true;
        public override string TypeName => "AxMesh";
        public override string TypeDescription => "AXISVM Mesh";
        public override string ToString() => Value?.ToString();
        /// <summary>
        /// Script components receive the inner Structs.AxisMesh rather than this wrapper.
        /// </summary>
        public override object ScriptVariable() => Value;
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                var other = (AxisMesh)obj;
                return Value.Equals(other.Value);
            }
        }
        /// <summary>
        /// Hash is the value's id, so values that Equals treats as equal need equal ids for
        /// hash-based lookups to match them.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.id;
        }

        /// <summary>
        /// Tries a mesh first, then a curve. Any failed step returns false and leaves Value
        /// unchanged.
        /// </summary>
        public override bool CastFrom(object source)
        {
            GH_Mesh mesh = new GH_Mesh();
            GH_Curve curve = new GH_Curve();

            if (source == null)
            {
                return false;
            }
            else if (GH_Convert.ToGHMesh(source, GH_Conversion.Both, ref mesh))
            {
                // Builds the value from the mesh alone through the one-argument Structs
                // constructor.
                Value = new Structs.AxisMesh(mesh.Value);
                return true;
            }
            else if (GH_Convert.ToGHCurve(source, GH_Conversion.Both, ref curve))
            {
                // A curve that is not a polyline, such as a circle, is rejected.
                if (!curve.Value.TryGetPolyline(out Polyline polyline))
                {
                    return false;
                }
                else
                {
                    // The polyline first becomes an AxisDomain, and that domain's CastTo into
                    // AxisMesh supplies the final value.
                    AxisDomain domain_temp = new AxisDomain();
                    if (!domain_temp.CastFrom(polyline))
                    {
                        return false;
                    }
                    else
                    {
                        AxisMesh axismem = new AxisMesh();
                        if (!domain_temp.CastTo(ref axismem))
                        {
                            return false;
                        }
                        else
                        {
                            // Takes the temporary wrapper's value object itself, not a copy.
                            Value = axismem.Value;
                            return true;
                        }
                    }
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// No conversions out: every target type is refused.
        /// </summary>
        public override bool CastTo<Q>(ref Q target)
        {
            return false;
        }


        #endregion

        #region preview_overrides

        /// <summary>
        /// Returns an empty box when there is no value, so an unset mesh adds nothing to the
        /// preview bounds.
        /// </summary>
        public BoundingBox ClippingBox
        {
            get
            {
                if (Value == null)
                {
                    return BoundingBox.Empty;
                }
                return Value.ClippingBox;
            }
        }

        /// <summary>
        /// Wires come from the value; with no value, nothing is drawn.
        /// </summary>
        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            if (Value == null)
            {
            }
            else
            {
                Value.DrawViewportWires(args);
            }
        }

        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {
        }
        #endregion

    }
}
