/*
 * Wraps the axis-line struct as Grasshopper goo; the struct carries a list of Rhino lines with
 * member, truss, gap and spring properties. Several constructors cover either the full property
 * set or subsets for plain members, gaps and springs. The copy constructor behind Duplicate
 * rebuilds the struct from all thirty-one properties and then copies the four axis-id fields.
 * CastFrom turns a single Rhino line, the mesh goo type or a plain Grasshopper mesh into a list of
 * lines.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class AxisLine_OBSOLETE_V5p0 : GH_Goo<Structs.AxisLine_OBSOLETE_V5p0>
    {
        public AxisLine_OBSOLETE_V5p0(AxisLine_OBSOLETE_V5p0 cop)
        {
            Value = new Structs.AxisLine_OBSOLETE_V5p0(cop.Value.line, cop.Value.lineType, cop.Value.material, cop.Value.crs_start, cop.Value.crs_end, cop.Value.localXOrientation, cop.Value.start_release, cop.Value.end_release, cop.Value.reference, cop.Value.eccentricity, cop.Value.trussType, cop.Value.resistance, cop.Value.serviceClass, cop.Value.kdef, cop.Value.kx, cop.Value.domain1, cop.Value.domain2, cop.Value.beam7DOF, cop.Value.materialcolor, cop.Value.contourcolor, cop.Value.gapType, cop.Value.activeStiffness, cop.Value.inactiveStiffness, cop.Value.initialOpening, cop.Value.minPenetration, cop.Value.maxPenetration, cop.Value.adjusmtentRatio, cop.Value.springType, cop.Value.springCharacteristics, cop.Value.seismicIsolatorIndex, cop.Value.isolatorD2);
            // The constructor takes no axis ids, so the point, line, mesh-surface and domain ids
            // are copied afterwards. Without these lines, the duplicate would carry whatever ids
            // the constructor sets.
            this.Value.axisid_point = cop.Value.axisid_point;
            this.Value.axisid_line = cop.Value.axisid_line;
            this.Value.axisid_meshSurface = cop.Value.axisid_meshSurface;
            this.Value.axisid_domain = cop.Value.axisid_domain;
        }

        /// <summary>
        /// Full overload: the thirty-one values go to the struct in the same order the copy
        /// constructor uses. Here springDir and stiffness fill the springType and
        /// springCharacteristics slots.
        /// </summary>
        public AxisLine_OBSOLETE_V5p0(List<Line> line, Structs.ENUM_LineType lineType, Structs.Material_OBSOLETE_V5p0 material, Structs.CrossSection_OBSOLETE_V5p0 crs_start, Structs.CrossSection_OBSOLETE_V5p0 crs_end, Structs.ENUM_MemberLocXOrientation localXOrientation, Structs.AxReleases_OBSOLETE_V5p0 start_release, Structs.AxReleases_OBSOLETE_V5p0 end_release, int reference, Structs.AxLineEccentricity_OBSOLETE_V5p0 excentricity, Structs.ENUM_LineNonLinearity trussType, double resistance, int serviceClass, double kdef, double kx, Structs.AxisDomain_OBSOLETE_V5p0 domain1, Structs.AxisDomain_OBSOLETE_V5p0 domain2, bool beam7DOF, int materialcolor, int contourcolor, Structs.ENUM_GapType gapType, double activeStiffness, double inactiveStiffness, double initialOpening, double minPenetration, double maxPenetration, double adjusmtentRatio, Structs.ENUM_SpringDirection springDir, Structs.XYZXXYYZZ stiffness, int seismicIsolatorIndex, double isolatorD2)
        {
            Value = new Structs.AxisLine_OBSOLETE_V5p0(line, lineType, material, crs_start, crs_end, localXOrientation, start_release, end_release, reference, excentricity, trussType, resistance, serviceClass, kdef, kx, domain1, domain2, beam7DOF, materialcolor, contourcolor, gapType, activeStiffness, inactiveStiffness, initialOpening, minPenetration, maxPenetration, adjusmtentRatio, springDir, stiffness, seismicIsolatorIndex, isolatorD2);
        }


        /// <summary>
        /// Shortest member overload: the struct gets the lines, material, cross-section and line
        /// type, with -1 as the last argument.
        /// </summary>
        public AxisLine_OBSOLETE_V5p0(List<Line> line, Structs.Material_OBSOLETE_V5p0 material, Structs.CrossSection_OBSOLETE_V5p0 crosssection, Structs.ENUM_LineType lineType)
        {
            Value = new Structs.AxisLine_OBSOLETE_V5p0(line, material, crosssection, lineType, -1);
        }

        /// <summary>
        /// Takes the first twenty values of the full overload and none of the gap or spring
        /// settings; the struct constructor it calls decides those.
        /// </summary>
        public AxisLine_OBSOLETE_V5p0(List<Line> line, Structs.ENUM_LineType lineType, Structs.Material_OBSOLETE_V5p0 material, Structs.CrossSection_OBSOLETE_V5p0 crs_start, Structs.CrossSection_OBSOLETE_V5p0 crs_end, Structs.ENUM_MemberLocXOrientation localXOrientation, Structs.AxReleases_OBSOLETE_V5p0 start_release, Structs.AxReleases_OBSOLETE_V5p0 end_release, int reference, Structs.AxLineEccentricity_OBSOLETE_V5p0 excentricity, Structs.ENUM_LineNonLinearity trussType, double resistance, int serviceClass, double kdef, double kx, Structs.AxisDomain_OBSOLETE_V5p0 domain1, Structs.AxisDomain_OBSOLETE_V5p0 domain2, bool beam7DOF, int materialcolor, int contourcolor)
        {
            Value = new Structs.AxisLine_OBSOLETE_V5p0(line, lineType, material, crs_start, crs_end, localXOrientation, start_release, end_release, reference, excentricity, trussType, resistance, serviceClass, kdef, kx, domain1, domain2, beam7DOF, materialcolor, contourcolor);
        }

        /// <summary>
        /// Gap overload: takes only the lines, the local x orientation, and the gap type with its
        /// active and inactive stiffness and initial opening.
        /// </summary>
        public AxisLine_OBSOLETE_V5p0(List<Line> line, Structs.ENUM_MemberLocXOrientation localXOrientation, Structs.ENUM_GapType gapType, double activeStiffness, double inactiveStiffness, double initialOpening)
        {
            Value = new Structs.AxisLine_OBSOLETE_V5p0(line, localXOrientation, gapType, activeStiffness, inactiveStiffness, initialOpening);
        }

        /// <summary>
        /// Spring overload: takes the lines, spring direction, stiffness set, seismic isolator
        /// index and isolatorD2.
        /// </summary>
        public AxisLine_OBSOLETE_V5p0(List<Line> line, Structs.ENUM_SpringDirection springDir, Structs.XYZXXYYZZ stiffness, int seismicIsolatorIndex, double isolatorD2)
        {

            Value = new Structs.AxisLine_OBSOLETE_V5p0(line, springDir, stiffness, seismicIsolatorIndex, isolatorD2);
        }


        public AxisLine_OBSOLETE_V5p0() => Value = Structs.AxisLine_OBSOLETE_V5p0.Default;
        public override IGH_Goo Duplicate() => new AxisLine_OBSOLETE_V5p0(this);

        public override bool IsValid => true;

        public override string TypeName => "AxLine_V5p0";

        public override string TypeDescription => "AXISVM Line";
        public override string ToString() => Value.ToString();


        public override bool Equals(object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxisLine_OBSOLETE_V5p0 orp = (AxisLine_OBSOLETE_V5p0)obj;
                return Value.Equals(orp.Value);
            }
        }

        public override int GetHashCode()
        {
            // All instances share one hash, which stays consistent with Equals whatever the struct
            // compares.
            return 1;
        }

        /// <summary>
        /// Grasshopper calls this to convert wired data. It returns false for null and for any type
        /// other than the three handled below, and the first matching branch wins.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null) { return false; }

            if (source is GH_Line)
            {
                // A single Rhino line becomes a one-element list, and the struct's one-argument
                // constructor supplies every other property.
                List<Line> gh_line = new List<Rhino.Geometry.Line>();
                gh_line.Add((source as GH_Line).Value);
                this.Value = new Structs.AxisLine_OBSOLETE_V5p0(gh_line);
                return true;

            }
            else if (source is AxisMesh_OBSOLETE_V5p0)
            {
                AxisMesh_OBSOLETE_V5p0 m = source as AxisMesh_OBSOLETE_V5p0;
                List<Line> gh_line = new List<Rhino.Geometry.Line>();
                // loop edges
                var edg = m.Value.mesh.TopologyEdges;
                // One line is taken per topology edge, so an edge shared by two faces appears
                // once: two quads sharing a side give 7 lines, not 8.
                for (int i = 0; i < edg.Count; i++)
                {
                    gh_line.Add(edg.EdgeLine(i));
                }
                // Material, cross-section and line type carry over from the mesh goo, and its four
                // axis ids are copied after construction, as in the copy constructor.
                this.Value = new Structs.AxisLine_OBSOLETE_V5p0(gh_line, m.Value.material, m.Value.crs, m.Value.lineType, -1);
                this.Value.axisid_point = m.Value.axisid_point;
                this.Value.axisid_line = m.Value.axisid_line;
                this.Value.axisid_meshSurface = m.Value.axisid_meshSurface;
                this.Value.axisid_domain = m.Value.axisid_domain;
                return true;
            }
            else if (source is GH_Mesh)
            {
                // A plain mesh is split into edges the same way, but it carries no material or
                // ids, so the one-argument constructor fills in the rest.
                Mesh m = (source as GH_Mesh).Value;
                List<Line> gh_line = new List<Rhino.Geometry.Line>();
                // loop edges
                var edg = m.TopologyEdges;
                for (int i = 0; i < edg.Count; i++)
                {
                    gh_line.Add(edg.EdgeLine(i));
                }
                this.Value = new Structs.AxisLine_OBSOLETE_V5p0(gh_line);
                return true;
            }
            else
                return false;
        }



    }
}
