/*
 * Wraps an AXISVM self-weight record (lines, mesh, domain and an id) as Grasshopper goo so the
 * hidden V5p0 parameter can carry it. Instances are built empty from Default, from geometry with
 * id -1, or from another instance. Duplicate goes through the copy constructor, and equality and
 * hashing defer to the wrapped record's Equals and id.
 */
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class AxSelfWeight_OBSOLETE_V5p0 : GH_Goo<Structs.AxSelfWeight_OBSOLETE_V5p0>
    {
        /// <summary>
        /// Copies the three geometry fields onto a new Value; the id is taken from the source.
        /// </summary>
        public AxSelfWeight_OBSOLETE_V5p0(AxSelfWeight_OBSOLETE_V5p0 axLineSource)
        {
            Value = new Structs.AxSelfWeight_OBSOLETE_V5p0(axLineSource.Value.lines, axLineSource.Value.mesh, axLineSource.Value.dom2, axLineSource.Value.id);
            Value.lines = axLineSource.Value.lines;
            Value.mesh = axLineSource.Value.mesh;
            Value.dom2 = axLineSource.Value.dom2;
        }

        public AxSelfWeight_OBSOLETE_V5p0(Structs.AxisLine_OBSOLETE_V5p0 lines, Structs.AxisMesh_OBSOLETE_V5p0 mesh, Structs.AxisDomain_OBSOLETE_V5p0 dom2)
        {
            // Every record built from geometry here gets id -1, and GetHashCode returns the id, so
            // all such instances share the hash -1.
            Value = new Structs.AxSelfWeight_OBSOLETE_V5p0(lines, mesh, dom2, -1);
        }

        public AxSelfWeight_OBSOLETE_V5p0() => Value = Structs.AxSelfWeight_OBSOLETE_V5p0.Default;

        public override IGH_Goo Duplicate() => new AxSelfWeight_OBSOLETE_V5p0(this);

        public override bool IsValid => true;

        public override string TypeName => "AxSelfWeight_V5p0";

        public override string TypeDescription => "AXISVM Self-Weight for lines / suraces / domains";

        public override string ToString() => Value.ToString();


        /// <summary>
        /// The runtime types must match exactly, so null or an instance of a subclass yields false
        /// before the records are compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;
            AxSelfWeight_OBSOLETE_V5p0 u = (AxSelfWeight_OBSOLETE_V5p0)obj;
            return this.Value.Equals(u.Value);
        }

        public override int GetHashCode() => Value.id;

    }
}
