/*
 * Wraps the distributed surface load record as Grasshopper goo. A new load takes a mesh, a load
 * system, an axis direction and one intensity, and gets id -1. Copies and Duplicate go through the
 * record's Clone. Equality and hashing both defer to the record, so equal loads hash alike.
 */
using System;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class AxDistributedSurfaceLoad_OBSOLETE_V5p0 : GH_Goo<Structs.AxDistributedSurfaceLoad_OBSOLETE_V5p0>
    {
        public AxDistributedSurfaceLoad_OBSOLETE_V5p0(AxDistributedSurfaceLoad_OBSOLETE_V5p0 axLineSource)
        {
            // The record's Clone result is cast back to the record type, and the cast throws if
            // Clone returns anything else.
            Value = (Structs.AxDistributedSurfaceLoad_OBSOLETE_V5p0)axLineSource.Value.Clone();
        }
        /// <summary>
        /// A single intensity acts along dir over the whole mesh; the trailing -1 is the id.
        /// </summary>
        public AxDistributedSurfaceLoad_OBSOLETE_V5p0(Structs.AxisMesh_OBSOLETE_V5p0 mesh, Structs.ENUM_System typ, Structs.ENUM_Axis dir, double intensity)
        {
            Value = new Structs.AxDistributedSurfaceLoad_OBSOLETE_V5p0(mesh, typ, dir, intensity, -1);
        }

        public AxDistributedSurfaceLoad_OBSOLETE_V5p0() => Value = Structs.AxDistributedSurfaceLoad_OBSOLETE_V5p0.Default;

        public override IGH_Goo Duplicate() => new AxDistributedSurfaceLoad_OBSOLETE_V5p0(this);
        public override bool IsValid => true;
        public override string TypeName => "AxDistrSurfaceLoad_V5p0";
        public override string TypeDescription => "AXISVM Distributed Surface Load";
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
                var other = (AxDistributedSurfaceLoad_OBSOLETE_V5p0)obj;
                return Value.Equals(other.Value);
            }
        }
        /// <summary>
        /// The hash is the wrapped load's hash, so equal loads share it.
        /// </summary>
        public override int GetHashCode() => Value.GetHashCode();
    }
}
