using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM 
{
	/// <summary>
	/// Wraps a rigid element that is built from a line struct.
	/// </summary>
	public class AxRigidBody_OBSOLETE_V5p0 : GH_Goo<Structs.AxRigidBody_OBSOLETE_V5p0> //This class holds the Struct, and give it Grasshopper properties
	{
		public AxRigidBody_OBSOLETE_V5p0(AxRigidBody_OBSOLETE_V5p0 cop)
		{
			// A new struct is built around the source's lines. The lines object itself may be
			// shared with the source rather than cloned.
			Value = new Structs.AxRigidBody_OBSOLETE_V5p0(cop.Value.lines);
		}
		public AxRigidBody_OBSOLETE_V5p0(Structs.AxisLine_OBSOLETE_V5p0 lines)
		{
			Value = new Structs.AxRigidBody_OBSOLETE_V5p0(lines);
		}
		public AxRigidBody_OBSOLETE_V5p0()
		{
			Value = Structs.AxRigidBody_OBSOLETE_V5p0.Default;
		}

		public override IGH_Goo Duplicate() => new AxRigidBody_OBSOLETE_V5p0(this);
		/// <summary>
		/// No check is made that the lines form a usable rigid element.
		/// </summary>
		public override bool IsValid => true;    // We do not validate input data
		public override string TypeName => "AxRigidElement_V5p0";  // Type name as displayed in Grasshopper
		public override string TypeDescription => "AXISVM Rigid Element";  // Type description as displayed in Grasshopper
		public override string ToString() => Value.ToString(); // What shows up in the Param viewer.
		public override bool Equals(object obj)
		{
			if (obj == null || (!GetType().Equals(obj.GetType())))
				return false;
			var b = (AxRigidBody_OBSOLETE_V5p0)obj;
			return Value.Equals(b.Value);
		}
		/// <summary>
		/// A constant hash stays consistent with Equals, at the cost of every instance colliding.
		/// </summary>
		public override int GetHashCode() => 1;
	}

	public class AxRigidBodyParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxRigidBody_OBSOLETE_V5p0> // This class defines how the Goo appears as a GH_Param and how it is updated when something changes
																				   // The Grasshopper developers recommend that we derive from GH_PersistentParam<T> when creating new parameter types. 
																				   // This base class handles most boilerplate code associated with Parameters that contain user data.
	{
		public AxRigidBodyParameter_OBSOLETE_V5p0() : base("AXISVM Rigid Element_V5p0", "AxRE_V5p0", "AXISVM Rigid Element Parameter", "AXISVM", " Params")
		{ }
		public override GH_Exposure Exposure => GH_Exposure.hidden;
		protected override Bitmap Icon => Properties.Resource1.ip_AxRigid;
		/// <summary>
		/// Old definitions find this parameter by this GUID, so it must stay fixed.
		/// </summary>
		public override Guid ComponentGuid => new Guid("102512fe-14f0-09fa-967b-ab9cd8fb506e");
		/// <summary>
		/// Gives back a default rigid element without prompting.
		/// </summary>
		protected override GH_GetterResult Prompt_Singular(ref AxRigidBody_OBSOLETE_V5p0 value)
		{
			value = new AxRigidBody_OBSOLETE_V5p0();
			return GH_GetterResult.success;
		}
		protected override GH_GetterResult Prompt_Plural(ref System.Collections.Generic.List<AxRigidBody_OBSOLETE_V5p0> values)
		{
			values = new System.Collections.Generic.List<AxRigidBody_OBSOLETE_V5p0>();
			return GH_GetterResult.success;
		}
	}
}
