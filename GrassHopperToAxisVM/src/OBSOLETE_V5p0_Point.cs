using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;


namespace GrassHopperToAxisVM
{
	/// <summary>
	/// Wraps a legacy point struct that holds a list of Point3d, not a single point.
	/// </summary>
	public class AxisPoint_OBSOLETE_V5p0 : GH_Goo<Structs.AxisPoint_OBSOLETE_V5p0> //This class holds the Struct, and give it Grasshopper properties
	{
		public AxisPoint_OBSOLETE_V5p0()
		{
			Value = Structs.AxisPoint_OBSOLETE_V5p0.Default;
		}

		/// <summary>
		/// Value refers to the source's instance, so the id and every field carry over. The list
		/// reference is shared with the source, so changing one changes both.
		/// </summary>
		public AxisPoint_OBSOLETE_V5p0(AxisPoint_OBSOLETE_V5p0 axMemberSource)
		{
			Value = axMemberSource.Value;
		}

		public AxisPoint_OBSOLETE_V5p0(System.Collections.Generic.List<Point3d> p)
		{
			// Passes -1 as the second argument when building from a raw list.
			Value = new Structs.AxisPoint_OBSOLETE_V5p0(p, -1);
		}

		public override IGH_Goo Duplicate() => new AxisPoint_OBSOLETE_V5p0(this);
		public override bool IsValid => true;    // We do not validate input data
		public override string TypeName => "AxPoint_V5p0";  // Type name as displayed in Grasshopper
		public override string TypeDescription => "AXISVM Point";  // Type description as displayed in Grasshopper
																   // The following are used in finding equivalent Goo
		public override bool Equals(object obj)
		{
			if (obj == null || (!GetType().Equals(obj.GetType())))
				return false;
			var b = (AxisPoint_OBSOLETE_V5p0)obj;
			return Value.Equals(b.Value);
		}
		/// <summary>
		/// The hash uses the struct's id, so equal points need equal ids.
		/// </summary>
		public override int GetHashCode() => Value.id;
		/// <summary>
		/// Always refuses to convert. Points cannot be cast in from any other type, only produced
		/// by code that builds this type directly.
		/// </summary>
		public override bool CastFrom(Object source)
		{
			return false;
		}
		public override string ToString() => Value.ToString(); // What shows up in the Param viewer.
	}

	public class AxisPointParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxisPoint_OBSOLETE_V5p0> // This class defines how the Goo appears as a GH_Param and how it is updated when something changes
																								 // The Grasshopper developers recommend that we derive from GH_PersistentParam<T> when creating new parameter types. 
																								 // This base class handles most boilerplate code associated with Parameters that contain user data.
	{
		public AxisPointParameter_OBSOLETE_V5p0() : base("AXISVM Point_V5p0", "AxP_V5p0", "AXISVM Point Parameter", "AXISVM", " Params")
		{ }
		public override GH_Exposure Exposure => GH_Exposure.hidden;
		protected override Bitmap Icon => Properties.Resource1.ip_AxPoint;
		/// <summary>
		/// This GUID identifies the parameter in saved files. Changing it breaks loading.
		/// </summary>
		public override Guid ComponentGuid => new Guid("1c035096-9163-4037-9021-d4f26dc96b4f");
		protected override GH_GetterResult Prompt_Singular(ref AxisPoint_OBSOLETE_V5p0 value)
		{
			value = new AxisPoint_OBSOLETE_V5p0();
			return GH_GetterResult.success;
		}
		protected override GH_GetterResult Prompt_Plural(ref System.Collections.Generic.List<AxisPoint_OBSOLETE_V5p0> values)
		{
			values = new System.Collections.Generic.List<AxisPoint_OBSOLETE_V5p0>();
			return GH_GetterResult.success;
		}
	}
}
