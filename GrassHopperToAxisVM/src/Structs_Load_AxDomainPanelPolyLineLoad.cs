/*
 * Holds a polyline load on a domain or a load panel, whose path is given either as curves or as
 * structural lines. It carries start and end force vectors, start and end moments, a distribution
 * type and a normal vector. Equals compares all fields except the id, comparing both lists in
 * order, and Clone duplicates each curve and clones each line while keeping the id. ToString
 * describes the kind of load and the kind of path from which members and lists are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxDomainPanelPolyLineLoad : AxisLoad
        {
            public AxisMesh mesh;
            public AxisDomain domain;
            public AxLoadPanel loadPanel;
            /// <summary>
            /// Path curves; an empty list means no curve path. Clone and ToString use this list
            /// without a null check, so it must be non-null.
            /// </summary>
            public List<Curve> polyline = new List<Curve>();
            /// <summary>
            /// Structural lines the load path follows; like polyline, it must be non-null for Clone
            /// and ToString.
            /// </summary>
            public List<AxisLine> axLines = new List<AxisLine>();
            /// <summary>
            /// Force components at the start and the end of the path; null on both sides counts as
            /// equal.
            /// </summary>
            public XYZ startIntensity;
            public XYZ endIntensity;
            public double startMoment;
            public double endMoment;
            public ENUM_DistributionType distrType;

            /// <summary>
            /// Printed by ToString only when no domain is set.
            /// </summary>
            public Vector3d normalVector;

            public AxDomainPanelPolyLineLoad(AxisMesh mesh, AxisDomain domain, AxLoadPanel loadPanel, XYZ startIntensity, XYZ endIntensity, double startMoment, double endMoment, ENUM_DistributionType distrType, Vector3d normalVector, List<Curve> polyline, List<AxisLine> axLines, int id = -1) : base(id)
            {
                this.mesh = mesh;
                this.domain = domain;
                this.loadPanel = loadPanel;
                this.startIntensity = startIntensity;
                this.endIntensity = endIntensity;
                this.startMoment = startMoment;
                this.endMoment = endMoment;
                this.distrType = distrType;
                this.normalVector = normalVector;
                this.polyline = polyline;
                this.axLines = axLines;
            }

            /// <summary>
            /// Default uses the Z axis as the normal vector and fresh empty lists.
            /// </summary>
            public static AxDomainPanelPolyLineLoad Default { get; } = new AxDomainPanelPolyLineLoad(AxisMesh.Default, AxisDomain.Default, AxLoadPanel.Default, XYZ.Default, XYZ.Default, 0, 0, ENUM_DistributionType.Default, Vector3d.ZAxis, new List<Curve>(), new List<AxisLine>(), -1);


            public override bool Equals(object obj)
            {
                if ((obj == null) || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxDomainPanelPolyLineLoad p = (AxDomainPanelPolyLineLoad)obj;

                    bool ret = true;
                    ret = ret && ((this.mesh != null && p.mesh != null && this.mesh.Equals(p.mesh)) || (this.mesh == null && p.mesh == null));
                    ret = ret && ((this.domain != null && p.domain != null && this.domain.Equals(p.domain)) || (this.domain == null && p.domain == null));
                    ret = ret && ((this.loadPanel != null && p.loadPanel != null && this.loadPanel.Equals(p.loadPanel)) || (this.loadPanel == null && p.loadPanel == null));
                    ret = ret && ((this.startIntensity != null && p.startIntensity != null && this.startIntensity.Equals(p.startIntensity)) || (this.startIntensity == null && p.startIntensity == null));
                    ret = ret && ((this.endIntensity != null && p.endIntensity != null && this.endIntensity.Equals(p.endIntensity)) || (this.endIntensity == null && p.endIntensity == null));

                    // The moments are compared with exact ==.
                    ret = ret && (this.startMoment == p.startMoment);
                    ret = ret && (this.endMoment == p.endMoment);

                    ret = ret && ((this.distrType != null && p.distrType != null && this.distrType.Equals(p.distrType)) || (this.distrType == null && p.distrType == null));
                    // The normal vector must match exactly, component by component.
                    ret = ret && this.normalVector.Equals(p.normalVector);

                    // The lists are compared in order, element by element; two null lists are
                    // equal.
                    ret = ret && ((this.polyline != null && p.polyline != null && this.polyline.SequenceEqual(p.polyline)) || (this.polyline == null && p.polyline == null));
                    ret = ret && ((this.axLines != null && p.axLines != null && this.axLines.SequenceEqual(p.axLines)) || (this.axLines == null && p.axLines == null));
                    return ret;
                }
            }

            public override int GetHashCode()
            {
                // Every instance hashes to 1, so equal loads always share a hash.
                return 1;
            }

            public override AxisLoad Clone()
            {
                // Curves are duplicated and lines cloned one by one, so the copy shares no path
                // objects with the original.
                List<Curve> cures = this.polyline.Select(t => t.DuplicateCurve()).ToList<Curve>();
                List<AxisLine> lines = this.axLines.Select(t => (AxisLine)t.Clone()).ToList<AxisLine>();
                // The normal vector is a struct and is copied by value.
                return new AxDomainPanelPolyLineLoad(this.mesh == null ? null : (AxisMesh)this.mesh.Clone(), this.domain == null ? null : (AxisDomain)this.domain.Clone(), this.loadPanel == null ? null : this.loadPanel.Clone(), this.startIntensity == null ? null : this.startIntensity.Clone(), this.endIntensity == null ? null : this.endIntensity.Clone(), this.startMoment, this.endMoment, this.distrType == null ? null : this.distrType.Clone(), this.normalVector, cures, lines, this.id);
            }
            public override string ToString()
            {
                var sb = new StringBuilder();
                // With a domain set, the header names a domain load. Otherwise the header is
                // generic and the normal vector is added.
                if (this.domain != null) sb.Append("Domain polyline load:\n");
                else
                {
                    sb.Append("Domain/Panel polyline load:\n");
                    sb.Append("Normal vector: ").Append(this.normalVector.X).Append(", ").Append(this.normalVector.Y).Append(", ").Append(this.normalVector.Z).Append("\n");
                }
                // Both path messages print when both lists are non-empty.
                if (this.axLines.Count > 0)
                {
                    sb.Append("Load path is associated to structural members. \n");
                }
                if (this.polyline.Count > 0)
                {
                    sb.Append("Load path is defined as polyline. \n");
                }

                sb.Append("Distr.type: ").Append(this.distrType).Append("\n");
                sb.Append("Start forces: ").Append(this.startIntensity).Append("\n");
                sb.Append("End forces: ").Append(this.endIntensity).Append("\n");
                sb.Append("Start moment: ").Append(this.startMoment).Append("\n");
                sb.Append("End moment: ").Append(this.endMoment).Append("\n");

                return sb.ToString();
            }

        }

    }
}
