/*
 * Wraps a Structs.AxDesignMember value so Grasshopper can pass it along wires and preview it. A
 * value either comes from cloning a source wrapper's value or starts from the struct's Default.
 * Duplicate goes through the copying constructor, so a duplicate holds the result of Clone rather
 * than the source's Value reference. Equality and hashing defer to the wrapped value. The preview
 * members walk the value's axLines, growing one bounding box and drawing each line's wires.
 */
using Rhino.Geometry;

using static GrassHopperToAxisVM.Structs;

using System;

namespace GrassHopperToAxisVM
{
    public class AxDesignMember : Grasshopper.Kernel.Types.GH_Goo<Structs.AxDesignMember>, Grasshopper.Kernel.IGH_PreviewData
    {
        /// <summary>
        /// Copying constructor: Clone is called directly on source.Value, so a null source or a
        /// source with a null Value throws here.
        /// </summary>
        public AxDesignMember(AxDesignMember source)
        {
            Value = source.Value.Clone();
        }

        public AxDesignMember()
        {
            Value = Structs.AxDesignMember.Default;
        }

        // ----------- Duplication
        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate() => new AxDesignMember(this);


        // ------------ Grasshopper Goo ------------

        public override bool IsValid
        {
            get
            {
                return true;
            }
        }

        public override string TypeName
        {
            get
            {
                return "AxDM";
            }
        }

        public override string TypeDescription
        {
            get
            {
                return "AXISVM Design Member (steel or timber)";
            }
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            // Requires the exact same runtime type, so a subclass instance never equals an
            // instance of this class even when the wrapped values match; null compares unequal
            // instead of throwing.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            var castSource = (AxDesignMember)obj;
            return Value.Equals(castSource.Value);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        // ****** interface section ******
        // implementing "IGH_PreviewData"
        public Rhino.Geometry.BoundingBox ClippingBox
        {
            get
            {
                if (Value == null)
                {
                    return Rhino.Geometry.BoundingBox.Empty;
                }

                // Starts from Empty, so with no axis lines the result stays an empty box; each
                // Union grows the box to enclose one more line's box.
                BoundingBox bb = BoundingBox.Empty;
                foreach (Structs.AxisLine axLine in Value.axLines)
                {
                    bb.Union(axLine.ClippingBox);
                }

                return bb;
            }
        }

        public void DrawViewportWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
        {
            // With no value nothing is drawn, which matches the empty clipping box returned above.
            if (Value == null)
            {
                return;
            }

            // draw..
            foreach (Structs.AxisLine axLine in Value.axLines)
            {
                axLine.DrawViewportWires(args);
            }
        }

        public void DrawViewportMeshes(Grasshopper.Kernel.GH_PreviewMeshArgs args)
        {
            // nothing to do
        }
    }
}
