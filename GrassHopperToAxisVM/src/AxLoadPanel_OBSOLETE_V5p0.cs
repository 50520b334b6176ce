/*
 * Wraps the load-panel struct, built from a line set, a mesh and a domain, as Grasshopper goo.
 * Duplicate uses the copy constructor, which passes the source's three fields to a new struct.
 * Equals defers to the struct after an exact type check.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class AxLoadPanel_OBSOLETE_V5p0 : GH_Goo<Structs.AxLoadPanel_OBSOLETE_V5p0>
    {
        public AxLoadPanel_OBSOLETE_V5p0(AxLoadPanel_OBSOLETE_V5p0 cop)
        {
            Value = new Structs.AxLoadPanel_OBSOLETE_V5p0(cop.Value.lines, cop.Value.mesh, cop.Value.domain);
        }

        public AxLoadPanel_OBSOLETE_V5p0(Structs.AxisLine_OBSOLETE_V5p0 lines, Structs.AxisMesh_OBSOLETE_V5p0 mesh, Structs.AxisDomain_OBSOLETE_V5p0 domain)
        {
            Value = new Structs.AxLoadPanel_OBSOLETE_V5p0(lines, mesh, domain);
        }


        public AxLoadPanel_OBSOLETE_V5p0() => Value = Structs.AxLoadPanel_OBSOLETE_V5p0.Default;
        public override IGH_Goo Duplicate() => new AxLoadPanel_OBSOLETE_V5p0(this);

        public override bool IsValid => true;

        public override string TypeName => "AxLoadPanel_V5p0";

        public override string TypeDescription => "AXISVM Load Panel";
        public override string ToString() => Value.ToString();


        public override bool Equals(object obj)
        {
            // Null or a derived type never compares equal.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxLoadPanel_OBSOLETE_V5p0 orp = (AxLoadPanel_OBSOLETE_V5p0)obj;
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
