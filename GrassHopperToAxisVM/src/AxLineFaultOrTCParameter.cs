/*
 * Wraps an AxLineFaultOrTC load, built from a line, a value and an isFault flag, as previewable
 * Grasshopper data and offers it through a persistent parameter. The copy constructor tolerates a
 * null source or a null Value and leaves Value null in that case. The preview members check for
 * this: the box becomes empty and the wires are skipped. The parameter routes its box and wire
 * requests through the GH_Param helpers to each stored item. Its prompts produce a default load or
 * an empty list.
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
/// AxLineFaultOrTCParameter.cs : Conversion of Structs\AxLineFaultOrTC.cs to 
/// AXISVM - Grasshopper equivalence.
/// </summary>
namespace GrassHopperToAxisVM
{
    public class AxLineFaultOrTC : GH_Goo<Structs.AxLineFaultOrTC>, IGH_PreviewData
    {
        public AxLineFaultOrTC(AxLineFaultOrTC axLineSource)
        {
            // With the null-conditional operators, a null source or a source with a null Value
            // gives Value = null here instead of throwing. A Clone result of a different type
            // would make the cast throw InvalidCastException.
            Value = (Structs.AxLineFaultOrTC)axLineSource?.Value?.Clone();
        }
        public AxLineFaultOrTC(Structs.AxisLine line, double value, bool isFault)
        {
            // The line, value and isFault go straight to the struct constructor, followed by -1.
            Value = new Structs.AxLineFaultOrTC(line, value, isFault, -1);
        }

        public AxLineFaultOrTC()
        {
            Value = Structs.AxLineFaultOrTC.Default;
        }

        public override IGH_Goo Duplicate()
        {
            return new AxLineFaultOrTC(this);
        }

        public override bool IsValid => true;

        public override string TypeName => "AxFaultOrTCForce";

        public override string TypeDescription => "AXISVM Fault In Length or Tensile/Compressive Force";

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            // A null or differently typed object compares unequal before the cast.
            if (obj == null || !GetType().Equals(obj.GetType()))
                return false;

            AxLineFaultOrTC other = (AxLineFaultOrTC)obj;

            return Value.Equals(other.Value);
        }
        public override int GetHashCode()
        {
            // The hash comes from the struct's id field.
            return Value.id;
        }
        #region IGH_PreviewData Members
        public BoundingBox ClippingBox
        {
            get
            {
                // This covers the null Value that the copy constructor can produce; such an item
                // contributes an empty box.
                if (Value == null)
                    return BoundingBox.Empty;
                return Value.ClippingBox;
            }
        }

        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            // Items with a null Value draw nothing.
            if (Value == null)
                return;

            Value.DrawViewportWires(args);
        }

        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {
            // No shaded geometry is drawn; only wires represent this load.
            return;
        }

        #endregion
    }
    public class AxLineFaultOrTCParameter : GH_PersistentParam<AxLineFaultOrTC>, IGH_PreviewObject
    {
        public AxLineFaultOrTCParameter()
          : base("AXISVM Fault Or TC Force", "AxFTC", "AXISVM Fault In Length or Tensile/Compressive Force Parameter",
              "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => Resource1.ip_AxLoadFault;


        /// <summary>
        /// Saved documents refer to this parameter by this id, so changing it would break those
        /// references.
        /// </summary>
        public override Guid ComponentGuid => new Guid("ed33ef5c-059e-46c7-adab-b73461c0b294");

        protected override GH_GetterResult Prompt_Singular(ref AxLineFaultOrTC value)
        {
            value = new AxLineFaultOrTC();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxLineFaultOrTC> values)
        {
            values = new List<AxLineFaultOrTC>();
            return GH_GetterResult.success;
        }
        public Rhino.Geometry.BoundingBox ClippingBox
        {
            // The base helper combines the per-item boxes supplied by the goo's ClippingBox.
            get { return Preview_ComputeClippingBox(); }
        }
        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
            return;
        }
        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            // Each stored item is drawn through its own DrawViewportWires by the base helper.
            Preview_DrawWires(args);
        }
        /// <summary>
        /// The backing field for Hidden starts as false, so the preview is visible by default.
        /// </summary>
        private bool m_hidden = false;
        public bool Hidden
        {
            get { return m_hidden; }
            set { m_hidden = value; }
        }

        public bool IsPreviewCapable
        {
            // The value is constant true, so the parameter always takes part in viewport preview.
            get { return true; }
        }
    }
}
