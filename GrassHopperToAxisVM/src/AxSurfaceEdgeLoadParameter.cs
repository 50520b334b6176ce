/*
 * Lets a surface edge load, made of a mesh, a coordinate system, a distribution type and XYZ
 * intensities, live in Grasshopper as previewable data. A persistent parameter kept off the
 * toolbar stores and passes the loads. The goo forwards clipping-box and wire requests to its
 * Structs.AxSurfaceEdgeLoad and skips them when Value is null. The parameter answers Grasshopper's
 * preview calls through the GH_Param helpers, which reach each stored goo. Neither level draws
 * meshes, and the prompts return a default load or an empty list.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using Grasshopper.Kernel.Attributes;
using System.Windows.Forms;
using Rhino.UI;
using GrassHopperToAxisVM.Properties;

/// <summary>
/// AxSurfaceEdgeLoadParameter.cs : Conversion of Structs\AxSurfaceEdgeLoad.cs to 
/// AXISVM - Grasshopper equivalence.
/// </summary>
namespace GrassHopperToAxisVM
{
    public class AxSurfaceEdgeLoad : GH_Goo<Structs.AxSurfaceEdgeLoad>, IGH_PreviewData
    {
        public AxSurfaceEdgeLoad(AxSurfaceEdgeLoad source)
        {
            // Clone's result is cast back to the struct type, and the copy constructor behind
            // Duplicate depends on that cast.
            Value = (Structs.AxSurfaceEdgeLoad)source.Value.Clone();
        }
        public AxSurfaceEdgeLoad(Structs.AxisMesh mesh, Structs.ENUM_System sys, Structs.ENUM_SurfaceDomainDistributionType distrType, Structs.XYZ intensities)
        {
            // The mesh, system, distribution type and intensities are forwarded as given, with -1
            // as the final argument.
            Value = new Structs.AxSurfaceEdgeLoad(mesh, sys, distrType, intensities, -1);
        }

        public AxSurfaceEdgeLoad()
        {
            Value = Structs.AxSurfaceEdgeLoad.Default;
        }

        public override IGH_Goo Duplicate()
        {
            return new AxSurfaceEdgeLoad(this);
        }

        public override bool IsValid => true;

        public override string TypeName => "AxSurfEdgeLoad";

        public override string TypeDescription => "AXISVM Surface Edge Load";

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            // Null or a different runtime type gives false before the cast is attempted.
            if (obj == null || !GetType().Equals(obj.GetType()))
                return false;

            AxSurfaceEdgeLoad other = (AxSurfaceEdgeLoad)obj;

            return Value.Equals(other.Value);
        }
        public override int GetHashCode()
        {
            // The hash is the wrapped load's id field.
            return Value.id;
        }
        public BoundingBox ClippingBox
        {
            get
            {
                // A null Value returns BoundingBox.Empty, so an empty item does not stop the
                // parameter's box from being computed.
                if (Value == null)
                    return BoundingBox.Empty;
                return Value.ClippingBox;
            }
        }

        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            // Items without a struct are skipped during wire drawing.
            if (Value == null)
                return;

            Value.DrawViewportWires(args);
        }

        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {
            // There is no shaded-mesh output for edge loads.
            return;
        }

    }
    public class AxSurfaceEdgeLoadParameter : GH_PersistentParam<AxSurfaceEdgeLoad>, IGH_PreviewObject
    {
        public AxSurfaceEdgeLoadParameter()
          : base("AXISVM Surface Edge Load", "AxSEL", "AXISVM Surface Edge Load Parameter",
              "AXISVM", " Params")
        {
        }

        /// <summary>
        /// The hidden exposure means the parameter does not appear on the toolbar panels.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Resource1.ip_AxLoadSurfaceEdge;


        public override Guid ComponentGuid => new Guid("001597ef-9d30-4911-bd51-594231544849");

        protected override GH_GetterResult Prompt_Singular(ref AxSurfaceEdgeLoad value)
        {
            value = new AxSurfaceEdgeLoad();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxSurfaceEdgeLoad> values)
        {
            values = new List<AxSurfaceEdgeLoad>();
            return GH_GetterResult.success;
        }
        public Rhino.Geometry.BoundingBox ClippingBox
        {
            // The parameter's preview box is computed by the base helper from each stored item's
            // ClippingBox.
            get { return Preview_ComputeClippingBox(); }
        }
        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
            return;
        }
        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            // The base helper draws the wires by calling DrawViewportWires on each stored item.
            Preview_DrawWires(args);
        }
        /// <summary>
        /// Hidden reads and writes this field, which is false until it is set.
        /// </summary>
        private bool m_hidden = false;
        public bool Hidden
        {
            get { return m_hidden; }
            set { m_hidden = value; }
        }

        public bool IsPreviewCapable
        {
            // The parameter reports that it can preview, which is what brings the draw methods
            // above into use.
            get { return true; }
        }
    }
}
