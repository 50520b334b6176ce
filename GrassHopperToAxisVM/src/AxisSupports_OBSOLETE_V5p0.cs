/*
 * Wraps a collection of nodal, line and surface support lists as Grasshopper goo so it can travel
 * through parameters and wires. Duplicate goes through the copy constructor, which rebuilds the
 * struct from the source's three lists. Equality only compares the wrapped values when both
 * objects have the exact same runtime type.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM 
{
	public class AxisSupports_OBSOLETE_V5p0 : GH_Goo<Structs.AxisSupports_OBSOLETE_V5p0>
	{
		public AxisSupports_OBSOLETE_V5p0(AxisSupports_OBSOLETE_V5p0 e)
		{
			Value = new Structs.AxisSupports_OBSOLETE_V5p0(e.Value.nodalSupports, e.Value.lineSupports, e.Value.surfaceSupports);
		}

		public AxisSupports_OBSOLETE_V5p0(System.Collections.Generic.List<Structs.AxisNodalSupport_OBSOLETE_V5p0> nodalSupports, System.Collections.Generic.List<Structs.AxisLineSupport_OBSOLETE_V5p0> lineSupports,
			System.Collections.Generic.List<Structs.AxisSurfaceSupport_OBSOLETE_V5p0> surfaceSupports)
		{
			Value = new Structs.AxisSupports_OBSOLETE_V5p0(nodalSupports, lineSupports, surfaceSupports);
		}

		public AxisSupports_OBSOLETE_V5p0()
		{
			Value = Structs.AxisSupports_OBSOLETE_V5p0.Default;
		}

		public override IGH_Goo Duplicate() => new AxisSupports_OBSOLETE_V5p0(this);
		public override bool IsValid => true;

		public override string TypeName => "AxSupports_V5p0";

		public override string TypeDescription => "AXISVM Support Collector"; // This string shows up as a Tooltip in Grasshopper

		public override string ToString() => Value.ToString();

		public override bool Equals(object obj)
		{
			if (obj == null || (!GetType().Equals(obj.GetType())))
				return false;

			var b = (AxisSupports_OBSOLETE_V5p0)obj;

			return Value.Equals(b.Value);
		}

		/// <summary>
		/// The hash is just the line-support count, so it shifts if that list changes while the
		/// object sits in a hash-based collection.
		/// </summary>
		public override int GetHashCode() => Value.lineSupports.Count;
	}
}
