/*
 * Wraps a single nodal support (a point, its stiffness and an axis id) as Grasshopper goo, and
 * registers a hidden persistent parameter that carries it. Duplicate goes through the copy
 * constructor. Equality and hashing both hand off to the wrapped struct, so equal objects share a
 * hash as long as the struct keeps those two consistent.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM 
{
	public class AxisNodalSupport_OBSOLETE_V5p0 : GH_Goo<Structs.AxisNodalSupport_OBSOLETE_V5p0>
	{
		/// <summary>
		/// Copies point, stiffness and axisid into a new Value.
		/// </summary>
		public AxisNodalSupport_OBSOLETE_V5p0(AxisNodalSupport_OBSOLETE_V5p0 source)
		{
			Value = new Structs.AxisNodalSupport_OBSOLETE_V5p0(source.Value.point, source.Value.stiffness);
			Value.point = source.Value.point;
			Value.stiffness = source.Value.stiffness;
			// axisid is not a constructor argument, so it has to be set here; otherwise the copy
			// would keep whatever the struct constructor gives it.
			Value.axisid = source.Value.axisid;
		}

		public AxisNodalSupport_OBSOLETE_V5p0(Structs.AxisPoint_OBSOLETE_V5p0 p, Structs.XYZXXYYZZ stiffness)
		{
			Value = new Structs.AxisNodalSupport_OBSOLETE_V5p0(p, stiffness);
		}

		public AxisNodalSupport_OBSOLETE_V5p0()
		{
			Value = Structs.AxisNodalSupport_OBSOLETE_V5p0.Default;
		}

		public override IGH_Goo Duplicate() => new AxisNodalSupport_OBSOLETE_V5p0(this);
		public override bool IsValid => true;

		public override string TypeName => "AxNodalSupport_V5p0";

		public override string TypeDescription => "AXISVM NodeSupport"; 
		
		public override string ToString() => Value.ToString();
		public override bool Equals(object obj)
		{
			// Requiring the exact runtime type means an instance of a derived goo never equals
			// this one, even when it holds the same value.
			if (obj == null || (!GetType().Equals(obj.GetType())))
				return false;

			var b = (AxisNodalSupport_OBSOLETE_V5p0)obj;

			return Value.Equals(b.Value);
		}
		public override int GetHashCode() => Value.GetHashCode();
	}

	public class AxisNodalSupportParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxisNodalSupport_OBSOLETE_V5p0>
	{
		public AxisNodalSupportParameter_OBSOLETE_V5p0() : base("AXISVM Node Support_V5p0", "AxNS_V5p0", "AXISVM Node Support Parameter", "AXISVM", " Params")
		{ }
		public override GH_Exposure Exposure => GH_Exposure.hidden;
		protected override Bitmap Icon => Properties.Resource1.ip_FixedSupport;
		/// <summary>
		/// Grasshopper identifies the parameter by this GUID in saved definitions, so it must stay
		/// fixed.
		/// </summary>
		public override Guid ComponentGuid => new Guid("6cdf73a2-7dac-4cea-807e-92df9e117cdf");
		protected override GH_GetterResult Prompt_Singular(ref AxisNodalSupport_OBSOLETE_V5p0 value)
		{
			value = new AxisNodalSupport_OBSOLETE_V5p0();
			return GH_GetterResult.success;
		}
		protected override GH_GetterResult Prompt_Plural(ref System.Collections.Generic.List<AxisNodalSupport_OBSOLETE_V5p0> values)
		{
			values = new System.Collections.Generic.List<AxisNodalSupport_OBSOLETE_V5p0>();
			return GH_GetterResult.success;
		}
	}
}
