/*
 * Carries an AXISVM surface support (mesh or domain, stiffness, nonlinear flag and settings,
 * resistances and shear stiffness) as Grasshopper goo for the hidden V5p0 surface-support
 * parameter. Unlike the load wrappers it takes no id, so duplicates are rebuilt field by field and
 * hashing uses a resistance component.
 */
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class AxisSurfaceSupport_OBSOLETE_V5p0 : GH_Goo<Structs.AxisSurfaceSupport_OBSOLETE_V5p0>
    {
        public AxisSurfaceSupport_OBSOLETE_V5p0(AxisSurfaceSupport_OBSOLETE_V5p0 e)
        {
            // All seven source fields are passed back into the record constructor. A field added
            // to the record must be added here too, or Duplicate will not pass it on.
            Value = new Structs.AxisSurfaceSupport_OBSOLETE_V5p0(e.Value.mesh, e.Value.domain, e.Value.stiffness, e.Value.isNonlinear, e.Value.nonlinearity, e.Value.resistance, e.Value.shearStiffness);
        }

        public AxisSurfaceSupport_OBSOLETE_V5p0(Structs.AxisMesh_OBSOLETE_V5p0 mesh, Structs.AxisDomain_OBSOLETE_V5p0 domain, Structs.XYZ stiffness, bool isNonlinear, Structs.XYZ nonlinearity, Structs.XYZ resistances, double shearStiffness)

        {
            Value = new Structs.AxisSurfaceSupport_OBSOLETE_V5p0(mesh, domain, stiffness, isNonlinear, nonlinearity, resistances, shearStiffness);
        }

        public AxisSurfaceSupport_OBSOLETE_V5p0() => Value = Structs.AxisSurfaceSupport_OBSOLETE_V5p0.Default;

        public override IGH_Goo Duplicate() => new AxisSurfaceSupport_OBSOLETE_V5p0(this);

        public override bool IsValid => true;

        public override string TypeName => "AxSurfaceSupport_V5p0";

        public override string TypeDescription => "AXISVM Surface Support";

        public override string ToString() => Value.ToString();


        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;
            AxisSurfaceSupport_OBSOLETE_V5p0 u = (AxisSurfaceSupport_OBSOLETE_V5p0)obj;
            return this.Value.Equals(u.Value);
        }

        /// <summary>
        /// The hash is the x resistance truncated toward zero, so 2.7 and 2.2 both give 2.
        /// Collisions are allowed because Equals still decides equality.
        /// </summary>
        public override int GetHashCode() => (int)Value.resistance.x;

    }
}
