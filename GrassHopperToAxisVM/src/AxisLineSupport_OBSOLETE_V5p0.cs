/*
 * Wraps the line-support struct as Grasshopper goo. The struct holds the supported line, a support
 * type, stiffness, nonlinearity and resistance sets, two domains, a reference id and a shear
 * stiffness. The copy constructor and the full constructor pass these same ten values through in
 * one order, so any change to the struct's constructor must be matched in both.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class AxisLineSupport_OBSOLETE_V5p0 : GH_Goo<Structs.AxisLineSupport_OBSOLETE_V5p0>
    {
        public AxisLineSupport_OBSOLETE_V5p0(AxisLineSupport_OBSOLETE_V5p0 e)
        {
            Value = new Structs.AxisLineSupport_OBSOLETE_V5p0(e.Value.line, e.Value.type, e.Value.stiffness, e.Value.isNonlinear, e.Value.nonlinearity, e.Value.resistances, e.Value.domain1, e.Value.domain2, e.Value.referenceId, e.Value.shearStiffness);
        }

        public AxisLineSupport_OBSOLETE_V5p0(Structs.AxisLine_OBSOLETE_V5p0 line, Structs.ENUM_LineSupportType type, Structs.XYZXXYYZZ stiffness, bool isNonlinear, Structs.XYZXXYYZZ nonlinearity, Structs.XYZXXYYZZ resistances, Structs.AxisDomain_OBSOLETE_V5p0 domain1, Structs.AxisDomain_OBSOLETE_V5p0 domain2, int referenceId, double shearStiffness)
        {
            Value = new Structs.AxisLineSupport_OBSOLETE_V5p0(line, type, stiffness, isNonlinear, nonlinearity, resistances, domain1, domain2, referenceId, shearStiffness);
        }


        public AxisLineSupport_OBSOLETE_V5p0() => Value = Structs.AxisLineSupport_OBSOLETE_V5p0.Default;
        public override IGH_Goo Duplicate() => new AxisLineSupport_OBSOLETE_V5p0(this);

        public override bool IsValid => true;

        public override string TypeName => "AxLineSupport_V5p0";

        public override string TypeDescription => "AXISVM Line Support";
        public override string ToString() => Value.ToString();


        public override bool Equals(object obj)
        {
            // Only an object of the exact same runtime type can compare equal.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxisLineSupport_OBSOLETE_V5p0 orp = (AxisLineSupport_OBSOLETE_V5p0)obj;
                return Value.Equals(orp.Value);
            }
        }

        public override int GetHashCode()
        {
            // The hash is the wrapped support's axisid field. That field is not among the ten
            // values the copy constructor passes, so its value comes from however the struct's
            // constructor sets it.
            return Value.axisid;
        }



    }
}
