using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM 
{
	/// <summary>
	/// Wraps a single release, made of a release type and an integer func.
	/// </summary>
	public class AxRelease_OBSOLETE_V5p0 : GH_Goo<Structs.AxRelease_OBSOLETE_V5p0> //This class holds the Struct, and give it Grasshopper properties
	{
		public AxRelease_OBSOLETE_V5p0(AxRelease_OBSOLETE_V5p0 cop)
		{
			// A fresh struct is built from the source's release and func, so the copy stands on
			// its own.
			Value = new Structs.AxRelease_OBSOLETE_V5p0(cop.Value.release, cop.Value.func);
		}
		/// <summary>
		/// func is stored exactly as given. No range is checked here.
		/// </summary>
		public AxRelease_OBSOLETE_V5p0(Structs.ENUM_ReleaseType release, int func)
		{
			Value = new Structs.AxRelease_OBSOLETE_V5p0(release, func);
		}
		public AxRelease_OBSOLETE_V5p0()
		{
			Value = Structs.AxRelease_OBSOLETE_V5p0.Default;
		}

		public override IGH_Goo Duplicate() => new AxRelease_OBSOLETE_V5p0(this);
		/// <summary>
		/// Every release counts as valid, whatever its type and func.
		/// </summary>
		public override bool IsValid => true;    // We do not validate input data
		public override string TypeName => "AxRelease_V5p0";  // Type name as displayed in Grasshopper
		public override string TypeDescription => "AXISVM Release";  // Type description as displayed in Grasshopper
		public override string ToString() => Value.ToString(); // What shows up in the Param viewer.
		public override bool Equals(object obj)
		{
			if (obj == null || (!GetType().Equals(obj.GetType())))
				return false;
			var b = (AxRelease_OBSOLETE_V5p0)obj;
			return Value.Equals(b.Value);
		}
		/// <summary>
		/// A constant hash keeps equal releases on equal hashes, but all of them share one bucket.
		/// </summary>
		public override int GetHashCode() => 1;
	}

	public class AxReleaseParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxRelease_OBSOLETE_V5p0> // This class defines how the Goo appears as a GH_Param and how it is updated when something changes
																				 // The Grasshopper developers recommend that we derive from GH_PersistentParam<T> when creating new parameter types. 
																				 // This base class handles most boilerplate code associated with Parameters that contain user data.
	{
		public AxReleaseParameter_OBSOLETE_V5p0() : base("AXISVM Beam End Release_V5p0", "AxR_V5p0", "AXISVM Beam End Release Parameter", "AXISVM", " Params")
		{ }
		public override GH_Exposure Exposure => GH_Exposure.hidden;
		protected override Bitmap Icon => Properties.Resource1.ip_AxRelease;
		/// <summary>
		/// Saved files use this GUID to find the parameter again, so keep it stable.
		/// </summary>
		public override Guid ComponentGuid => new Guid("d68abeed-d60b-de88-8190-bf7e294b6e58");
		/// <summary>
		/// Gives back a default release and never asks for input.
		/// </summary>
		protected override GH_GetterResult Prompt_Singular(ref AxRelease_OBSOLETE_V5p0 value)
		{
			value = new AxRelease_OBSOLETE_V5p0();
			return GH_GetterResult.success;
		}
		protected override GH_GetterResult Prompt_Plural(ref System.Collections.Generic.List<AxRelease_OBSOLETE_V5p0> values)
		{
			values = new System.Collections.Generic.List<AxRelease_OBSOLETE_V5p0>();
			return GH_GetterResult.success;
		}
	}
}
