/*
 * Wraps a Structs.AxLineConcentratedLoad so Grasshopper can carry a concentrated load on a line
 * and preview it. Three constructors fill Value: one clones a source's value, one forwards every
 * load setting to the struct's constructor, and one takes the struct's Default. Duplicate reuses
 * the cloning constructor, while Equals and GetHashCode compare and hash the wrapped value. The
 * clipping box and wire drawing are handed to the wrapped value itself, guarded only against a
 * null Value.
 */
using static GrassHopperToAxisVM.Structs;

using System;

namespace GrassHopperToAxisVM
{
    public class AxLineConcentratedLoad : Grasshopper.Kernel.Types.GH_Goo<Structs.AxLineConcentratedLoad>, Grasshopper.Kernel.IGH_PreviewData
    {
        // -------------- constructor section ---------------   
        public AxLineConcentratedLoad(AxLineConcentratedLoad axLineSource)
        {
            // Clone's result is cast back to the struct type before being stored; a source with a
            // null Value throws here.
            this.Value = (Structs.AxLineConcentratedLoad)axLineSource.Value.Clone();
        }

        // non default constructor
        public AxLineConcentratedLoad(
                             Structs.AxisLine lines,
                             Structs.AxisMesh edges,
                             Structs.ENUM_System system,
                             double position,
                             Structs.XYZ forces,
                             Structs.XYZ moments,
                             bool byRatio,
                             bool memberLoad = true)
        {
            this.Value = new Structs.AxLineConcentratedLoad(lines, edges, system, position, forces, moments, byRatio, memberLoad);
        }

        // default constructor
        public AxLineConcentratedLoad()
        {
            this.Value = Structs.AxLineConcentratedLoad.Default;
        }


        // ----------- Duplication
        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate() => new AxLineConcentratedLoad(this);


        // ------------ Gh_Goo ------------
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
                return "AxConcLineLoad";
            }
        }

        public override string TypeDescription
        {
            get
            {
                return "AXISVM Concentrated Line Load";
            }
        }

        public override string ToString()
        {
            return this.Value.ToString();
        }

        public override bool Equals(object obj)
        {
            // Exact runtime type match: a subclass instance is never equal to this class, and null
            // compares unequal instead of throwing.
            if (obj is null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }

            var castSource = (AxLineConcentratedLoad)obj;
            return this.Value.Equals(castSource.Value);
        }

        public override int GetHashCode()
        {

            // The hash is the value's hash, so it stays consistent with Equals, which compares
            // values.
            return Value.GetHashCode();
        }


        // ****** interface section ******
        // implementing "IGH_PreviewData"
        public Rhino.Geometry.BoundingBox ClippingBox
        {
            get
            {
                // With no value there is nothing to enclose, so an empty box keeps this item from
                // widening the parameter's preview box.
                if (Value == null)
                {
                    return Rhino.Geometry.BoundingBox.Empty;
                }

                return Value.ClippingBox;
            }
        }

        public void DrawViewportWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
        {
            if (Value == null)
            {
                return;
            }

            // draw..
            Value.DrawViewportWires(args);
        }

        public void DrawViewportMeshes(Grasshopper.Kernel.GH_PreviewMeshArgs args)
        {
            // nothing to do
        }
    }
}
