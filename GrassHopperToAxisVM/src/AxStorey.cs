/*
 * Wraps an AxisVM storey record as a Grasshopper value. Integers cast in become a storey referring
 * to that model id. Casts out give a new seismic storey built from the name and elevation, or the
 * model id clamped at 0.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM.Properties;
using System;
using System.Linq;

namespace GrassHopperToAxisVM
{
    public class AxStorey : GH_Goo<Structs.AxStorey>
    {

        public AxStorey(AxStorey source)
        {
            // Duplicate depends on this; the record's Clone supplies the copy, so this value and
            // the source do not share one record.
            this.Value = source.Value.Clone();
        }

        public AxStorey(string name, double z)
        {
            Value = new Structs.AxStorey(name, z, - 100);
        }

        public AxStorey() => Value = Structs.AxStorey.Default;

        public override IGH_Goo Duplicate() => new AxStorey(this);

        public override bool IsValid => true;

        public override string TypeName => "AxStorey";

        public override string TypeDescription => "AXISVM Storey.";

        public override string ToString() => Value?.ToString();

        public override bool Equals(object obj)
        {
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }

            AxStorey other = (AxStorey)obj;
            return Value.Equals(other.Value);
        }

        /// <summary>
        /// A value that converts to an integer becomes a storey referring to that model id;
        /// anything else is refused.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (GH_Convert.ToInt32(source, out int num, GH_Conversion.Both))
            {
                Value = new Structs.AxStorey(num);
                return true;
            }

            var @int = new GH_Integer();
            if (GH_Convert.ToGHInteger(source, GH_Conversion.Both, ref @int))
            {
                Value = new Structs.AxStorey(@int.Value);
                return true;
            }

            return false;
        }

        public override bool CastTo<Q>(ref Q target)
        {
            // With no record, every cast fails before the type is checked.
            if (Value == null)
            {
                return false;
            }

            if (typeof(Q) == typeof(AxSeismicStorey))
            {
                // Only the name and elevation carry over; the seismic storey is a new object with
                // no link to this record.
                object v1 = new AxSeismicStorey(Value.name, Value.z);
                target = (Q)v1;
                return true;
            }

            // This check comes before the GH_Integer one, so a target of type object receives a
            // plain boxed int.
            if (typeof(Q).IsAssignableFrom(typeof(int)))
            {
                // Negative ids clamp to 0. For example, axisid -1 gives 0 and axisid 5 gives 5.
                object v2 = Math.Max(0, Value.axisid);
                target = (Q)v2;
                return true;
            }

            if (typeof(Q).IsAssignableFrom(typeof(GH_Integer)))
            {
                object v3 = new GH_Integer(Math.Max(0, Value.axisid));
                target = (Q)v3;
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // A constant hash satisfies the Equals contract whatever fields the record compares,
            // but it puts every storey in the same hash bucket.
            return 0;
        }
    }
}
