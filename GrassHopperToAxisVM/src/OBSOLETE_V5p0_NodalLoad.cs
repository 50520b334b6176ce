using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM 
{
	/// <summary>
	/// Wraps a legacy nodal load: points, forces, moments and a reference ID.
	/// </summary>
	public class AxNodalLoad_OBSOLETE_V5p0 : GH_Goo<Structs.AxNodalLoad_OBSOLETE_V5p0> //This class holds the Struct, and give it Grasshopper properties
	{
		/// <summary>
		/// Builds a new Value with the source's id and assigns the source's fields into it. Points, forces and
		/// moments are shared with the source, not cloned.
		/// </summary>
		public AxNodalLoad_OBSOLETE_V5p0(AxNodalLoad_OBSOLETE_V5p0 axLineSource)
		{
			Value = new Structs.AxNodalLoad_OBSOLETE_V5p0(null, null, null, 0, axLineSource.Value.id);
			Value.points = axLineSource.Value.points;
			Value.forces = axLineSource.Value.forces;
			Value.moments = axLineSource.Value.moments;
			Value.referenceID = axLineSource.Value.referenceID;
		}
		public AxNodalLoad_OBSOLETE_V5p0(Structs.AxisPoint_OBSOLETE_V5p0 point, Structs.XYZ forces, Structs.XYZ moments, int referenceID)
		{
			// The last argument is always -1 when a load is built from its parts.
			Value = new Structs.AxNodalLoad_OBSOLETE_V5p0(point, forces, moments, referenceID, -1);
		}
		public AxNodalLoad_OBSOLETE_V5p0()
		{
			Value = Structs.AxNodalLoad_OBSOLETE_V5p0.Default;
		}

		public override IGH_Goo Duplicate() => new AxNodalLoad_OBSOLETE_V5p0(this);
		/// <summary>
		/// No validation is done, so zero or missing forces still count as valid.
		/// </summary>
		public override bool IsValid => true;    // We do not validate input data
		public override string TypeName => "AxNodalLoad_V5p0";  // Type name as displayed in Grasshopper
		public override string TypeDescription => "AXISVM Nodal Load";  // Type description as displayed in Grasshopper
		public override string ToString() => Value.ToString(); // What shows up in the Param viewer.
		/// <summary>
		/// Equal only to the exact same wrapper type whose struct values are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || (!GetType().Equals(obj.GetType())))
				return false;
			var b = (AxNodalLoad_OBSOLETE_V5p0)obj;
			return Value.Equals(b.Value);
		}
		/// <summary>
		/// The hash comes from the struct's id, so equal loads must carry equal ids.
		/// </summary>
		public override int GetHashCode() => Value.id;
	}

	public class AxNodalLoadParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxNodalLoad_OBSOLETE_V5p0> // This class defines how the Goo appears as a GH_Param and how it is updated when something changes
																				  // The Grasshopper developers recommend that we derive from GH_PersistentParam<T> when creating new parameter types. 
																				  // This base class handles most boilerplate code associated with Parameters that contain user data.
	{
		public AxNodalLoadParameter_OBSOLETE_V5p0() : base("AXISVM Nodal Load_V5p0", "AxNL_V5p0", "AXISVM Nodal Load Parameter", "AXISVM", " Params")
		{ }
		public override GH_Exposure Exposure => GH_Exposure.hidden;
		protected override Bitmap Icon => Properties.Resource1.ip_AxLoadNodal;
		/// <summary>
		/// Saved files refer to this parameter by this GUID, so it must not change.
		/// </summary>
		public override Guid ComponentGuid => new Guid("59f893b4-3e07-49f9-b977-986ab968459e");
		/// <summary>
		/// Gives back a default load and never prompts the user.
		/// </summary>
		protected override GH_GetterResult Prompt_Singular(ref AxNodalLoad_OBSOLETE_V5p0 value)
		{
			value = new AxNodalLoad_OBSOLETE_V5p0();
			return GH_GetterResult.success;
		}
		protected override GH_GetterResult Prompt_Plural(ref System.Collections.Generic.List<AxNodalLoad_OBSOLETE_V5p0> values)
		{
			values = new System.Collections.Generic.List<AxNodalLoad_OBSOLETE_V5p0>();
			return GH_GetterResult.success;
		}
	}
}
