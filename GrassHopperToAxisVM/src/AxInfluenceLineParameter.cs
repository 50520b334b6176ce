/*
 * Turns an influence line load into Grasshopper data with viewport preview and offers it through a
 * persistent parameter. The goo wraps one Structs.AxInfluenceLine, and its IGH_PreviewData members
 * pass bounding-box and wire requests to that struct when Value is present. The parameter
 * implements IGH_PreviewObject by calling the GH_Param preview helpers, which reach the goo
 * members for each item it holds. Mesh drawing is empty at both levels. Duplicating an item goes
 * through Clone, and the prompts return defaults without user interaction.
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
/// AxInfluenceLineParameter.cs : Conversion of Structs\AxInfluenceLine.cs to 
/// AXISVM - Grasshopper equivalence.
/// </summary>
namespace GrassHopperToAxisVM
{
    public class AxInfluenceLine : GH_Goo<Structs.AxInfluenceLine>, IGH_PreviewData
    {
        public AxInfluenceLine(AxInfluenceLine axLineSource)
        {
            // Clone's declared result must be cast back to the struct type before it can be stored
            // as Value.
            Value = (Structs.AxInfluenceLine)axLineSource.Value.Clone();
        }
        public AxInfluenceLine(Structs.AxisLine lines, Structs.AxisMesh edges, Structs.ENUM_Axis dir, double value, bool byRatio, double position)
        {
            // The lines, mesh edges, axis, value, byRatio flag and position are forwarded
            // unchanged, with -1 added as the last argument.
            Value = new Structs.AxInfluenceLine(lines, edges, dir, value, byRatio, position, -1);
        }

        public AxInfluenceLine()
        {
            Value = Structs.AxInfluenceLine.Default;
        }

        public override IGH_Goo Duplicate()
        {
            return new AxInfluenceLine(this);
        }

        public override bool IsValid => true;

        public override string TypeName => "AxInfluenceLine";

        public override string TypeDescription => "AXISVM Influence Line Load";

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            // Only objects of exactly this runtime type reach the Value comparison below.
            if (obj == null || !GetType().Equals(obj.GetType()))
                return false;

            AxInfluenceLine other = (AxInfluenceLine)obj;

            return Value.Equals(other.Value);
        }
        public override int GetHashCode()
        {
            // The hash uses the wrapped struct's id field.
            return Value.id;
        }
        #region IGH_PreviewData Members
        public BoundingBox ClippingBox
        {
            get
            {
                // Returning BoundingBox.Empty for a null Value keeps the clipping-box union from
                // touching a missing struct.
                if (Value == null)
                    return BoundingBox.Empty;
                return Value.ClippingBox;
            }
        }

        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            // If there is no struct to draw, the wire pass returns here.
            if (Value == null)
                return;

            Value.DrawViewportWires(args);
        }

        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {
            // The shaded mesh pass draws nothing for influence lines.
            return;
        }

        #endregion
    }
    public class AxInfluenceLineParameter : GH_PersistentParam<AxInfluenceLine>, IGH_PreviewObject
    {
        public AxInfluenceLineParameter()
          : base("AXISVM Influence Line", "AxIL", "AXISVM Influence Line Load Parameter",
              "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => Resource1.ip_AxLoadInfluenceLine;


        public override Guid ComponentGuid => new Guid("3ec5c991-75a2-4cfc-b47a-8ad194d0c313");

        protected override GH_GetterResult Prompt_Singular(ref AxInfluenceLine value)
        {
            value = new AxInfluenceLine();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxInfluenceLine> values)
        {
            values = new List<AxInfluenceLine>();
            return GH_GetterResult.success;
        }
        public Rhino.Geometry.BoundingBox ClippingBox
        {
            // The box is derived from the stored items through the base helper, so it follows
            // whatever the parameter currently holds.
            get { return Preview_ComputeClippingBox(); }
        }
        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
            return;
        }
        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            // Wire drawing is left to the base helper, which calls the goo's DrawViewportWires per
            // item.
            Preview_DrawWires(args);
        }
        /// <summary>
        /// This holds the preview-off state behind Hidden and is false by default.
        /// </summary>
        private bool m_hidden = false;
        public bool Hidden
        {
            get { return m_hidden; }
            set { m_hidden = value; }
        }

        public bool IsPreviewCapable
        {
            // Preview support is reported as true in every case.
            get { return true; }
        }
    }
}
