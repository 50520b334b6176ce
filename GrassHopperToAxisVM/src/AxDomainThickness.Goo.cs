/*
 * Wraps the domain variable-thickness struct as Grasshopper data so it can travel between
 * components and draw in the Rhino viewport. Constructors build the struct from a thickness
 * vector, three reference points and a thickness type. Duplicate goes through the copy
 * constructor. CastFrom turns a number into a constant-type thickness with unset points. The
 * preview members hand off to the wrapped struct's ClippingBox and DrawViewportWires whenever
 * Value is not null.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class AxDomainThickness : GH_Goo<Structs.AxDomainThickness>, IGH_PreviewData
    {

        public AxDomainThickness(AxDomainThickness cop)
        {
            // Builds a new struct object from the source's fields instead of reusing cop.Value, so
            // reassigning either wrapper's Value leaves the other alone.
            this.Value = new Structs.AxDomainThickness(cop.Value.thicknesses, cop.Value.P1, cop.Value.P2, cop.Value.P3, cop.Value.type);
        }


        public AxDomainThickness(Structs.XYZ thicknesses ,Point3d P1, Point3d P2, Point3d P3, Structs.ENUM_DomainVariableThicknessType type)
        {
            this.Value = new Structs.AxDomainThickness(thicknesses, P1, P2, P3, type);
        }

        public AxDomainThickness() : base()
        {
            this.Value = Structs.AxDomainThickness.Default;
        }

        public override IGH_Goo Duplicate() => new GrassHopperToAxisVM.AxDomainThickness(this);

        public override bool IsValid => true;

        public override string TypeName => "AxDomainVarThick";

        public override string TypeDescription => "AXISVM Domain Variable Thickness";

        public override string ToString() => Value?.ToString();

        public override bool Equals(object obj)
        {
            // An exact runtime type match is required, so an instance of a derived type never
            // equals this one.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }

            AxDomainThickness other = (AxDomainThickness)obj;
            return this.Value.Equals(other.Value);
        }

        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            double t;
            // Only numeric input succeeds. For example, 0.25 becomes thicknesses (0.25, 0, 0),
            // type DVTT_Constant, with P1, P2 and P3 all unset. Any other input leaves Value as it
            // was and returns false.
            if (GH_Convert.ToDouble(source, out t, GH_Conversion.Secondary))
            {
                this.Value = new Structs.AxDomainThickness(new Structs.XYZ(t, 0, 0), Point3d.Unset, Point3d.Unset, Point3d.Unset, new Structs.ENUM_DomainVariableThicknessType(AxisVM.EDomainVariableThicknessType.DVTT_Constant));
                return true;
            }

            return false;

        }

        public override int GetHashCode()
        {
            // Every instance returns the same hash, so hash-based collections separate entries
            // only through Equals.
            return 1;
        }

        public BoundingBox ClippingBox
        {
            get
            {
                // A null Value gives an empty box, so the viewport has nothing to include for this
                // item.
                if (Value == null)
                {
                    return BoundingBox.Empty;
                }

                return Value.ClippingBox;
            }
        }

      

        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            if (Value == null)
            {
                return;
            }

            // Wire drawing belongs entirely to the struct; this wrapper only guards against null.
            Value.DrawViewportWires(args);
        }

        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {
            return;

        }

    }
}
