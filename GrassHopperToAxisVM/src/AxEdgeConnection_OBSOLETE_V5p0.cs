/*
 * Wraps the edge-connection struct, built from a line, a domain, and a stiffness set and a
 * resistance set, as Grasshopper goo so it can travel along wires. Duplicate goes through the copy
 * constructor, which rebuilds the struct from the source's four fields. The parameterless
 * constructor starts from the struct's Default.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class AxEdgeConnection_OBSOLETE_V5p0 : GH_Goo<Structs.AxEdgeConnection_OBSOLETE_V5p0>
    {
        public AxEdgeConnection_OBSOLETE_V5p0(AxEdgeConnection_OBSOLETE_V5p0 cop)
        {
            Value = new Structs.AxEdgeConnection_OBSOLETE_V5p0(cop.Value.line, cop.Value.domain, cop.Value.stiffnesses, cop.Value.resistances);
        }

        public AxEdgeConnection_OBSOLETE_V5p0(Structs.AxisLine_OBSOLETE_V5p0 line, Structs.AxisDomain_OBSOLETE_V5p0 domain, Structs.XYZXXYYZZ stiffnesses, Structs.XYZXXYYZZ resistances)
        {

            Value = new Structs.AxEdgeConnection_OBSOLETE_V5p0(line, domain, stiffnesses, resistances);
        }


        public AxEdgeConnection_OBSOLETE_V5p0() => Value = Structs.AxEdgeConnection_OBSOLETE_V5p0.Default;
        public override IGH_Goo Duplicate() => new AxEdgeConnection_OBSOLETE_V5p0(this);

        public override bool IsValid => true;

        public override string TypeName => "AxEdgeHinge_V5p0";

        public override string TypeDescription => "AXISVM Edge Hinge";
        public override string ToString() => Value.ToString();


        public override bool Equals(object obj)
        {
            // Only an object of the exact same runtime type can compare equal, so a derived type
            // or any other goo returns false before the structs are compared.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxEdgeConnection_OBSOLETE_V5p0 orp = (AxEdgeConnection_OBSOLETE_V5p0)obj;
                return Value.Equals(orp.Value);
            }
        }

        public override int GetHashCode()
        {
            // Every instance returns the same hash, which keeps the hash consistent with Equals
            // however the struct compares.
            return 1;
        }



    }
}
