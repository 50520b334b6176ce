/*
 * Wraps a Structs.AxisSupports, a collector of nodal, line and surface support lists, as
 * Grasshopper goo, and defines the persistent parameter that carries it between components. The
 * goo hands its string form, equality, bounding box and wire drawing to the wrapped collector.
 * When no value is set, it returns an empty box or draws nothing. The parameter is kept off the
 * toolbar and relies on Grasshopper's base helpers to combine its items' boxes and draw their
 * wires.
 */
using System;
using System.Collections.Generic;
using G = GrassHopperToAxisVM;
using GH = Grasshopper;
using Rhino;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public class AxisSupports : GH.Kernel.Types.GH_Goo<Structs.AxisSupports>, GH.Kernel.IGH_PreviewData
    {
        /// <summary>
        /// Copy constructor that passes the source's three lists to a new Structs.AxisSupports; the
        /// source's Value must be non-null.
        /// </summary>
        public AxisSupports(AxisSupports e)
        {
            Value = new Structs.AxisSupports(e.Value.nodalSupports, e.Value.lineSupports, e.Value.surfaceSupports);
        }

        public AxisSupports(List<Structs.AxisNodalSupport> nodalSupports, List<Structs.AxisLineSupport> lineSupports, List<Structs.AxisSurfaceSupport> surfaceSupports)
        {
            Value = new Structs.AxisSupports(nodalSupports, lineSupports, surfaceSupports);
        }
           
        public AxisSupports() 
        { 
        
           // Starts from the collector's Default value so Value is never left unset by
           // construction.
           Value = Structs.AxisSupports.Default;
 
        }
        /// <summary>
        /// Duplicate routes through the copy constructor above.
        /// </summary>
        public override GH.Kernel.Types.IGH_Goo Duplicate() => new AxisSupports(this);
        /// <summary>
        /// Every instance reports itself valid without inspecting the lists.
        /// </summary>
        public override bool IsValid
        {
            get { return true; }
        }
        public override string TypeName
        {
            get { return "AxSupports"; }
        }
        public override string TypeDescription
        {
            get { return "AXISVM Support Collector"; }
        }
        public override string ToString()
        {
            return Value?.ToString();
        }
        /// <summary>
        /// Equal only when both objects are exactly this type and the wrapped collectors compare
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            AxisSupports p = (AxisSupports)obj;
            return Value.Equals(p.Value);
        }
        /// <summary>
        /// The hash code is the number of line supports alone, so collectors with the same
        /// line-support count share a hash code whatever their nodal and surface lists hold.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.lineSupports.Count;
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

    public class AxisSupportsParameter : GH.Kernel.GH_PersistentParam<AxisSupports>, GH.Kernel.IGH_PreviewObject
    {
        public AxisSupportsParameter()
          : base("AXISVM Supports", "AxS", "AXISVM Supports Parameter", "AXISVM", " Params")
        {
        }

        /// <summary>
        /// The hidden exposure keeps this parameter out of the toolbar panels.
        /// </summary>
        public override GH.Kernel.GH_Exposure Exposure => GH.Kernel.GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ip_AxSupports;
        /// <summary>
        /// Fixed identity that saved documents use to find this parameter; changing it stops
        /// existing files from loading it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("c1a93a1c-2279-4463-8cbb-c695aadf9ba5");
        /// <summary>
        /// No picking takes place; the prompt yields a default collector and reports success.
        /// </summary>
        protected override GH.Kernel.GH_GetterResult Prompt_Singular(ref AxisSupports value)
        {
            value = new AxisSupports();
            return GH.Kernel.GH_GetterResult.success;
        }
        /// <summary>
        /// The plural prompt yields an empty list and reports success.
        /// </summary>
        protected override GH.Kernel.GH_GetterResult Prompt_Plural(ref List<AxisSupports> values)
        {
            values = new List<AxisSupports>();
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
