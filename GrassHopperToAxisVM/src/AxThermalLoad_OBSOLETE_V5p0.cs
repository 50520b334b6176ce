/*
 * Holds an AXISVM thermal load (geometry, reference, uniform and top/bottom temperatures, axis
 * direction and id) as Grasshopper goo for the hidden V5p0 thermal parameter. Duplicate copies
 * through the record's own Clone, new loads get id -1, and Equals and GetHashCode defer to the
 * wrapped record and its id.
 */
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class AxThermalLoad_OBSOLETE_V5p0 : GH_Goo<Structs.AxThermalLoad_OBSOLETE_V5p0>
    {
        public AxThermalLoad_OBSOLETE_V5p0(AxThermalLoad_OBSOLETE_V5p0 cop)
        {
            // Clone returns object, so the cast back to the record type is required, and a
            // duplicate holds whatever the record's Clone produces.
            Value = (Structs.AxThermalLoad_OBSOLETE_V5p0)(cop.Value.Clone());
        }

        public AxThermalLoad_OBSOLETE_V5p0(Structs.AxisLine_OBSOLETE_V5p0 line, Structs.AxisMesh_OBSOLETE_V5p0 mesh, Structs.AxisDomain_OBSOLETE_V5p0 doma, double Tref, double T0, double Ttop, double Tbot, Structs.ENUM_Axis dir)
        {
            Value = new Structs.AxThermalLoad_OBSOLETE_V5p0(line, mesh, doma, Tref, T0, Ttop, Tbot, dir, -1);
        }

        public AxThermalLoad_OBSOLETE_V5p0() => Value = Structs.AxThermalLoad_OBSOLETE_V5p0.Default;

        public override IGH_Goo Duplicate() => new AxThermalLoad_OBSOLETE_V5p0(this);

        public override bool IsValid => true;

        public override string TypeName => "AxThermalLoad_V5p0";

        public override string TypeDescription => "AXISVM Thermal Load";

        public override string ToString() => Value.ToString();


        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;
            AxThermalLoad_OBSOLETE_V5p0 u = (AxThermalLoad_OBSOLETE_V5p0)obj;
            return this.Value.Equals(u.Value);
        }

        public override int GetHashCode() => Value.id;

    }
}
