using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM 
{
	/// <summary>
	/// Wraps a concentrated load on a load panel: forces, moments, an application point, a
	/// coordinate system and a reference ID.
	/// </summary>
	public class AxPanelConncentratedLoad_OBSOLETE_V5p0 : GH_Goo<Structs.AxPanelConncentratedLoad_OBSOLETE_V5p0> //This class holds the Struct, and give it Grasshopper properties
	{
		/// <summary>
		/// Rebuilds the struct from the source's fields, so this object gets its own struct. Any
		/// reference-type fields such as loadpanel may still be shared with the source.
		/// </summary>
		public AxPanelConncentratedLoad_OBSOLETE_V5p0(AxPanelConncentratedLoad_OBSOLETE_V5p0 cop)
		{
			Value = new Structs.AxPanelConncentratedLoad_OBSOLETE_V5p0(cop.Value.loadpanel, cop.Value.forces,
				cop.Value.moments, cop.Value.positions, cop.Value.system, cop.Value.refID);
		}
		/// <summary>
		/// The coordinate system is passed in as dir and stored in the struct's system field.
		/// </summary>
		public AxPanelConncentratedLoad_OBSOLETE_V5p0(Structs.AxLoadPanel_OBSOLETE_V5p0 loadpanel, Structs.XYZ forces,
			Structs.XYZ moments, Rhino.Geometry.Point3d positions, Structs.ENUM_System dir, int refID)
		{
			Value = new Structs.AxPanelConncentratedLoad_OBSOLETE_V5p0(loadpanel, forces, moments, positions, dir, refID);
		}
		public AxPanelConncentratedLoad_OBSOLETE_V5p0()
		{
			Value = Structs.AxPanelConncentratedLoad_OBSOLETE_V5p0.Default;
		}

		public override IGH_Goo Duplicate() => new AxPanelConncentratedLoad_OBSOLETE_V5p0(this);
		/// <summary>
		/// The position is not checked against the panel, so points off the panel are still
		/// accepted.
		/// </summary>
		public override bool IsValid => true;    // We do not validate input data
		public override string TypeName => "AxPanelConcLoad_V5p0";  // Type name as displayed in Grasshopper
		public override string TypeDescription => "AXISVM Panel Concentrated Load";  // Type description as displayed in Grasshopper
		public override string ToString() => Value.ToString(); // What shows up in the Param viewer.
		public override bool Equals(object obj)
		{
			if (obj == null || (!GetType().Equals(obj.GetType())))
				return false;
			var b = (AxPanelConncentratedLoad_OBSOLETE_V5p0)obj;
			return Value.Equals(b.Value);
		}
		/// <summary>
		/// A constant hash stays consistent with Equals, but every instance lands in the same
		/// bucket.
		/// </summary>
		public override int GetHashCode() => 1;
	}

	public class AxPanelConncentratedLoadParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxPanelConncentratedLoad_OBSOLETE_V5p0> // This class defines how the Goo appears as a GH_Param and how it is updated when something changes
																				  // The Grasshopper developers recommend that we derive from GH_PersistentParam<T> when creating new parameter types. 
																				  // This base class handles most boilerplate code associated with Parameters that contain user data.
	{
		public AxPanelConncentratedLoadParameter_OBSOLETE_V5p0() : base("AXISVM Panel Concentrated Load_V5p0", "AxPCL_V5p0", "AXISVM Panel Concentrated Load Parameter", "AXISVM", " Params")
		{ }
		public override GH_Exposure Exposure => GH_Exposure.hidden;
		protected override Bitmap Icon => Properties.Resource1.ip_AxLoadPanelConc;
		/// <summary>
		/// Saved definitions find this parameter by this GUID. It must stay fixed for older files
		/// to load.
		/// </summary>
		public override Guid ComponentGuid => new Guid("dfde68b3-d552-f4b7-beb7-ba82634b7e9e");
		/// <summary>
		/// Gives back a default load and never asks for input.
		/// </summary>
		protected override GH_GetterResult Prompt_Singular(ref AxPanelConncentratedLoad_OBSOLETE_V5p0 value)
		{
			value = new AxPanelConncentratedLoad_OBSOLETE_V5p0();
			return GH_GetterResult.success;
		}
		/// <summary>
		/// Always returns an empty list, which still counts as success.
		/// </summary>
		protected override GH_GetterResult Prompt_Plural(ref System.Collections.Generic.List<AxPanelConncentratedLoad_OBSOLETE_V5p0> values)
		{
			values = new System.Collections.Generic.List<AxPanelConncentratedLoad_OBSOLETE_V5p0>();
			return GH_GetterResult.success;
		}
	}
}
