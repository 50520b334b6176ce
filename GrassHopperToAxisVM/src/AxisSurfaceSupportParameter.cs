/*
 * Wraps a Structs.AxisSurfaceSupport, which holds a mesh, a domain, stiffness, nonlinearity and
 * resistance values and a shear stiffness, as Grasshopper goo. The file also defines the
 * persistent parameter that holds and previews such values. The goo hands its string form,
 * equality, bounding box and wire drawing to the wrapped struct, and returns an empty box or draws
 * nothing when no value is set. The parameter relies on Grasshopper's base helpers to combine its
 * items' boxes and draw their wires.
 */
using System;
using System.Collections.Generic;
using G = GrassHopperToAxisVM;
using GH = Grasshopper;
using Rhino;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public class AxisSurfaceSupport : GH.Kernel.Types.GH_Goo<Structs.AxisSurfaceSupport>, GH.Kernel.IGH_PreviewData
    {
        /// <summary>
        /// Copy constructor that builds a new struct from the source's seven fields; the source's
        /// Value must be non-null.
        /// </summary>
        public AxisSurfaceSupport(AxisSurfaceSupport e)
        {
            Value = new Structs.AxisSurfaceSupport(e.Value.mesh, e.Value.domain, e.Value.stiffness, e.Value.isNonlinear, e.Value.nonlinearity, e.Value.resistance, e.Value.shearStiffness);

        }

        public AxisSurfaceSupport(Structs.AxisMesh mesh, Structs.AxisDomain domain, Structs.XYZ stiffness, bool isNonlinear, Structs.XYZ nonlinearity, Structs.XYZ resistances, double shearStiffness)
        {
            Value = new Structs.AxisSurfaceSupport(mesh, domain, stiffness, isNonlinear, nonlinearity, resistances, shearStiffness);

        }

        /// <summary>
        /// Starts from the struct's Default value so Value is set before any input arrives.
        /// </summary>
        public AxisSurfaceSupport() { Value = Structs.AxisSurfaceSupport.Default; }
        /// <summary>
        /// Duplicate goes through the copy constructor, giving the copy its own struct instance.
        /// </summary>
        public override GH.Kernel.Types.IGH_Goo Duplicate() => new AxisSurfaceSupport(this);
        /// <summary>
        /// Every instance reports itself valid; the mesh and values are not checked.
        /// </summary>
        public override bool IsValid
        {
            get { return true; }
        }
        public override string TypeName
        {
            get { return "AxSurfaceSupport"; }
        }
        public override string TypeDescription
        {
            get { return "AXISVM Surface Support"; }
        }
        public override string ToString()
        {
            return Value?.ToString();
        }
        /// <summary>
        /// Equal only when both objects are exactly this type and the wrapped structs compare
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            AxisSurfaceSupport p = (AxisSurfaceSupport)obj;
            return Value.Equals(p.Value);
        }
        /// <summary>
        /// The hash code is the x component of resistance truncated toward zero by the int cast;
        /// for example 12.9 gives 12 and -0.5 gives 0. Values outside the int range give an
        /// unspecified result.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)Value.resistance.x;
        }

        // IGH_PreviewData
        public Rhino.Geometry.BoundingBox ClippingBox
        {
            // An empty box for a null Value adds nothing to the parameter's combined box.
            get
            {
                if (Value == null)
                {
                    return BoundingBox.Empty;
                }
                return Value.ClippingBox;
            }
        }
        public void DrawViewportWires(GH.Kernel.GH_PreviewWireArgs args)
        {
            if (Value == null)
            {
                return;
            }
            Value.DrawViewportWires(args);
        }
        public void DrawViewportMeshes(GH.Kernel.GH_PreviewMeshArgs args)
        {
        }
    }

    public class AxisSurfaceSupportParameter : GH.Kernel.GH_PersistentParam<AxisSurfaceSupport>, GH.Kernel.IGH_PreviewObject
    {
        public AxisSurfaceSupportParameter()
          : base("AXISVM Surface Support", "AxSurfS", "AXISVM Surface Support Parameter", "AXISVM", " Params")
        {
        }

        /// <summary>
        /// Listed in the primary section, but the obscure flag keeps it off the ribbon so it only
        /// shows in the dropdown.
        /// </summary>
        public override GH.Kernel.GH_Exposure Exposure => GH.Kernel.GH_Exposure.primary | GH.Kernel.GH_Exposure.obscure;
        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ip_AxSurfaceSupport;
        /// <summary>
        /// Fixed identity that saved documents use to find this parameter; changing it stops
        /// existing files from loading it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("33933a98-cea8-41ae-9af9-db13219fe153");
        /// <summary>
        /// No picking takes place; the prompt yields a default surface support and reports success.
        /// </summary>
        protected override GH.Kernel.GH_GetterResult Prompt_Singular(ref AxisSurfaceSupport value)
        {
            value = new AxisSurfaceSupport();
            return GH.Kernel.GH_GetterResult.success;
        }
        /// <summary>
        /// The plural prompt yields an empty list and reports success.
        /// </summary>
        protected override GH.Kernel.GH_GetterResult Prompt_Plural(ref List<AxisSurfaceSupport> values)
        {
            values = new List<AxisSurfaceSupport>();
            return GH.Kernel.GH_GetterResult.success;
        }
        /// <summary>
        /// Union of the held items' boxes, computed by the base class.
        /// </summary>
        public Rhino.Geometry.BoundingBox ClippingBox
        {
            get
            {
                return base.Preview_ComputeClippingBox();
            }
        }

        public void DrawViewportMeshes(Grasshopper.Kernel.IGH_PreviewArgs args)
        {
        }

        public void DrawViewportWires(GH.Kernel.IGH_PreviewArgs args)
        {
            base.Preview_DrawWires(args);
        }
        /// <summary>
        /// Backs IGH_PreviewObject.Hidden; preview starts switched on.
        /// </summary>
        bool m_hidden = false;
        public bool Hidden
        {
            get { return m_hidden; }
            set { m_hidden = value; }
        }

        public bool IsPreviewCapable
        {
            get { return true; }
        }
    }
}
