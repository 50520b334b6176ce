/*
 * Wraps the line load record in Grasshopper goo so it can travel along wires. Two constructors
 * build a new record with id -1: one from an axis direction with two scalar intensities, one from
 * a distribution type with two force/moment sets. The copy constructor backs Duplicate. Equality
 * defers to the record's Equals, and the hash is the record's id.
 */
using System;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class AxDistributedLineLoad_OBSOLETE_V5p0 : GH_Goo<Structs.AxDistributedLineLoad_OBSOLETE_V5p0>
    {
        /// <summary>
        /// Builds a new Value carrying the source id, then copies the remaining fields member by member.
        /// </summary>
        public AxDistributedLineLoad_OBSOLETE_V5p0(AxDistributedLineLoad_OBSOLETE_V5p0 axLineSource)
        {
            Value = new Structs.AxDistributedLineLoad_OBSOLETE_V5p0(axLineSource.Value.lines, axLineSource.Value.edges, axLineSource.Value.system, axLineSource.Value.dtype, axLineSource.Value.start, axLineSource.Value.end, axLineSource.Value.forcemoment1, axLineSource.Value.forcemoment2, axLineSource.Value.byRatio, axLineSource.Value.trapezoid, axLineSource.Value.id);
            Value.lines = axLineSource.Value.lines;
            Value.edges = axLineSource.Value.edges;
            Value.system = axLineSource.Value.system;
            Value.dtype = axLineSource.Value.dtype;
            Value.forcemoment1 = axLineSource.Value.forcemoment1;
            Value.forcemoment2 = axLineSource.Value.forcemoment2;
            Value.byRatio = axLineSource.Value.byRatio;
            Value.trapezoid = axLineSource.Value.trapezoid;
            Value.dir = axLineSource.Value.dir;
            Value.start = axLineSource.Value.start;
            Value.end = axLineSource.Value.end;
            Value.int1 = axLineSource.Value.int1;
            Value.int2 = axLineSource.Value.int2;
        }
        /// <summary>
        /// Axis-based form: the load acts along dir with intensities int1 and int2 over start to
        /// end. byRatio is passed through unchanged and the id is set to -1.
        /// </summary>
        public AxDistributedLineLoad_OBSOLETE_V5p0(Structs.AxisLine_OBSOLETE_V5p0 lines, Structs.AxisMesh_OBSOLETE_V5p0 edges, Structs.ENUM_System typ, Structs.ENUM_Axis dir, double start, double end, double int1, double int2, bool byRatio)
        {
            Value = new Structs.AxDistributedLineLoad_OBSOLETE_V5p0(lines, edges, typ, dir, start, end, int1, int2, byRatio, -1);
        }
        /// <summary>
        /// Force/moment form: forcemoment1 and forcemoment2 go to the record together with dtype,
        /// system, byRatio and trapezoid. The id is also -1.
        /// </summary>
        public AxDistributedLineLoad_OBSOLETE_V5p0(Structs.AxisLine_OBSOLETE_V5p0 lines, Structs.AxisMesh_OBSOLETE_V5p0 edges, Structs.ENUM_System system, Structs.ENUM_BeamRibDistributionType dtype, double start, double end, Structs.XYZXXYYZZ forcemoment1, Structs.XYZXXYYZZ forcemoment2, bool byRatio, bool trapezoid)
        {
            Value = new Structs.AxDistributedLineLoad_OBSOLETE_V5p0(lines, edges, system, dtype, start, end, forcemoment1, forcemoment2, byRatio, trapezoid, -1);
        }

        /// <summary>
        /// Parameterless form used by the parameter's prompts; it takes the record's Default.
        /// </summary>
        public AxDistributedLineLoad_OBSOLETE_V5p0() => Value = Structs.AxDistributedLineLoad_OBSOLETE_V5p0.Default;

        /// <summary>
        /// Goes through the copy constructor, which also carries dir, int1 and int2 over
        /// separately, since the record constructor it calls does not take them.
        /// </summary>
        public override IGH_Goo Duplicate() => new AxDistributedLineLoad_OBSOLETE_V5p0(this);
        public override bool IsValid => true;
        public override string TypeName => "AxDistrLineLoad_V5p0";
        public override string TypeDescription => "AXISVM Distributed Line Load";
        public override string ToString() => Value.ToString();
        /// <summary>
        /// Two goo objects are equal only when their runtime types match exactly and their records
        /// compare equal, so an instance of a derived type never equals this one.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                var other = (AxDistributedLineLoad_OBSOLETE_V5p0)obj;
                return Value.Equals(other.Value);
            }
        }
        /// <summary>
        /// The hash is the record's id, so loads built by the constructors here all start with the
        /// same hash (-1) until their id changes.
        /// </summary>
        public override int GetHashCode() => Value.id;
    }
}
