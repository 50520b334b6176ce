/*
 * Wraps the polyline load record for a domain or panel as Grasshopper goo. The constructor
 * forwards start and end intensity vectors, start and end moments, a distribution type, a normal
 * vector and the polyline, with no id argument. Copies use the record's Clone. Equality defers to
 * the record, while the hash is a constant.
 */
using System;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class AxDomainPanelPolyLineLoad_OBSOLETE_V5p0 : GH_Goo<Structs.AxDomainPanelPolyLineLoad_OBSOLETE_V5p0>
    {
        public AxDomainPanelPolyLineLoad_OBSOLETE_V5p0(AxDomainPanelPolyLineLoad_OBSOLETE_V5p0 cop)
        {
            // Clone is assigned without a cast, so it already returns the record type.
            Value = cop.Value.Clone();
        }
        /// <summary>
        /// Unlike the other load wrappers, this constructor passes no id to the record; every
        /// argument goes through in the same order.
        /// </summary>
        public AxDomainPanelPolyLineLoad_OBSOLETE_V5p0(Structs.AxisMesh_OBSOLETE_V5p0 mesh, Structs.AxisDomain_OBSOLETE_V5p0 domain, Structs.AxLoadPanel_OBSOLETE_V5p0 loadPanel, Structs.XYZ startIntensity, Structs.XYZ endIntensity, double startMoment, double endMoment, Structs.ENUM_DistributionType distrType, Vector3d normalVector, Polyline polyline)
        {
            Value = new Structs.AxDomainPanelPolyLineLoad_OBSOLETE_V5p0(mesh, domain, loadPanel, startIntensity, endIntensity, startMoment, endMoment, distrType, normalVector, polyline);
        }

        public AxDomainPanelPolyLineLoad_OBSOLETE_V5p0() => Value = Structs.AxDomainPanelPolyLineLoad_OBSOLETE_V5p0.Default;

        public override IGH_Goo Duplicate() => new AxDomainPanelPolyLineLoad_OBSOLETE_V5p0(this);
        public override bool IsValid => true;
        public override string TypeName => "AxPolylineLoad_V5p0";
        public override string TypeDescription => "AXISVM Domain/Panel Polyline Load";
        public override string ToString() => Value.ToString();
        /// <summary>
        /// Equal only for the exact same runtime type with records that compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                var other = (AxDomainPanelPolyLineLoad_OBSOLETE_V5p0)obj;
                return Value.Equals(other.Value);
            }
        }
        /// <summary>
        /// Every instance returns 1, so hash-based collections put them all in one bucket and can
        /// tell them apart only through Equals.
        /// </summary>
        public override int GetHashCode() => 1;
    }
}
