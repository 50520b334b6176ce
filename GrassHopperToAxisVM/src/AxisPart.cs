/*
 * Wraps an AxisVM part record as a Grasshopper value that can be previewed. The clipping box and
 * wire drawing are delegated to the record, and a null record yields an empty box and no drawing.
 * No shaded mesh preview is produced.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Structs;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class AxisPart : GH_Goo<Structs.AxisPart>, IGH_PreviewData
    {
        public AxisPart(bool isCustomPart, string name, List<object> axItems)
        {
            // Builds the record from the custom-part flag, a name and the items the part holds.
            Value = new Structs.AxisPart(isCustomPart, name, axItems);
        }

        public AxisPart(AxisPart source)
        {
            // Duplicate relies on the record's Clone for the copy.
            this.Value = source.Value.Clone();
        }

        public AxisPart() => Value = Structs.AxisPart.Default;

        public override IGH_Goo Duplicate() => new AxisPart(this);

        public override bool IsValid => true;

        public override string TypeName => "AxPart";

        public override string TypeDescription => "AXISVM Part";

        public override string ToString() => Value?.ToString();

        /// <summary>
        /// Script components receive the record itself rather than this wrapper.
        /// </summary>
        public override object ScriptVariable() => Value;

        public override bool Equals(object obj)
        {
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }

            AxisPart other = (AxisPart)obj;
            return Value.Equals(other.Value);
        }

        /// <summary>
        /// The hash comes from the record's axisID.
        /// </summary>
        public override int GetHashCode() => Value.axisID;

        public BoundingBox ClippingBox
        {
            get
            {
                if (Value == null)
                {
                    // An empty box tells the viewport there is nothing of this value to include
                    // when fitting the view.
                    return BoundingBox.Empty;
                }

                return Value.ClippingBox;
            }
        }

        /// <summary>
        /// Left empty, so a part shows only wires in the preview.
        /// </summary>
        public void DrawViewportMeshes(Grasshopper.Kernel.GH_PreviewMeshArgs args)
        {
            
        }

        public void DrawViewportWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
        {
            if (Value == null)
            {
                return;
            }

            Value.DrawViewportWires(args);
        }
    }
}
