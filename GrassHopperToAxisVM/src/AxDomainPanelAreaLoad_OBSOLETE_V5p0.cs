/*
 * Wraps the domain or panel area load record as Grasshopper goo. The main constructor hands three
 * points with three intensities, a distribution type, a load-distribution type, an axis, a polygon
 * and a window-load flag to the record. Copies and Duplicate go through the record's Clone, and
 * Equals and GetHashCode both defer to the record.
 */
using System;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class AxDomainPanelAreaLoad_OBSOLETE_V5p0 : GH_Goo<Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0>
    {
        public AxDomainPanelAreaLoad_OBSOLETE_V5p0(AxDomainPanelAreaLoad_OBSOLETE_V5p0 cop)
        {
            // The record's Clone result is cast back to the record type, and the cast throws if
            // Clone returns another type.
            Value = (Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0)cop.Value.Clone();
        }
        /// <summary>
        /// The arguments reach the record unchanged and in the same order. No checks run here on
        /// the points, intensities, polygon or the mesh, domain and panel references.
        /// </summary>
        public AxDomainPanelAreaLoad_OBSOLETE_V5p0(Structs.AxisMesh_OBSOLETE_V5p0 mesh, Structs.AxisDomain_OBSOLETE_V5p0 doma, Structs.AxLoadPanel_OBSOLETE_V5p0 loadPanel, Point3d p1, Point3d p2, Point3d p3, double int1, double int2, double int3, Structs.ENUM_DistributionType typ, Structs.ENUM_LoadDistributionType ltyp, Structs.ENUM_Axis dir, Polyline polygon, bool windowLoad)
        {
            // The -1 passed last is the id argument.
            Value = new Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0(mesh, doma, loadPanel, p1, p2, p3, int1, int2, int3, typ, ltyp, dir, polygon, windowLoad, -1);
        }

        /// <summary>
        /// Parameterless form used by the parameter's prompts; it takes the record's Default.
        /// </summary>
        public AxDomainPanelAreaLoad_OBSOLETE_V5p0() => Value = Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0.Default;

        public override IGH_Goo Duplicate() => new AxDomainPanelAreaLoad_OBSOLETE_V5p0(this);
        public override bool IsValid => true;
        public override string TypeName => "AxAreaLoad";
        public override string TypeDescription => "AXISVM Domain/Panel Area Load";
        public override string ToString() => Value.ToString();
        /// <summary>
        /// Equal only when the runtime types match exactly and the wrapped records compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                var other = (AxDomainPanelAreaLoad_OBSOLETE_V5p0)obj;
                return Value.Equals(other.Value);
            }
        }
        /// <summary>
        /// The hash is the wrapped load's hash, so equal loads share it.
        /// </summary>
        public override int GetHashCode() => Value.GetHashCode();
    }
}
