/*
 * Gives Grasshopper goo and parameter wrappers for three kinds of moving-load item: a concentrated
 * load on a beam, a distributed load on a beam, and a load on a domain or load panel. Each goo
 * holds the matching Structs item in Value, clones it on Duplicate, compares through the struct's
 * Equals and hashes by truncating a position to an integer. Their struct types match the item
 * lists taken by the AxMovingLoad constructors. None of them previews. The parameters are hidden
 * from the toolbar, and their prompts hand back a default item or an empty list.
 */
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Grasshopper.Kernel.Parameters;
using Structs = GrassHopperToAxisVM.Structs;
using System;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Goo wrapper for one concentrated moving load on a beam; the system, eccentricities in y and
    /// z, a position, and force and moment vectors are passed to the struct.
    /// </summary>
    public class AxConcMovingLoadOnBeamItem : GH_Goo<Structs.AxConcMovingLoadOnBeamItem>
    {
        /// <summary>
        /// Duplicate's path: the struct is cloned so the copy and cop do not share one Value
        /// object; cop must not be null.
        /// </summary>
        public AxConcMovingLoadOnBeamItem(AxConcMovingLoadOnBeamItem cop) { Value = cop.Value.Clone(); }
        public AxConcMovingLoadOnBeamItem(Structs.ENUM_System system, double eccY, double eccZ, double position, Structs.XYZ forces, Structs.XYZ moments) { Value = new Structs.AxConcMovingLoadOnBeamItem(system, eccY, eccZ, position, forces, moments); }

        /// <summary>
        /// Default state handed out by the parameter's single-value prompt.
        /// </summary>
        public AxConcMovingLoadOnBeamItem()
        { Value = Structs.AxConcMovingLoadOnBeamItem.Default; }

        public override IGH_Goo Duplicate() => new AxConcMovingLoadOnBeamItem(this);
        /// <summary>
        /// Position and eccentricities are not checked here; every item reports valid.
        /// </summary>
        public override bool IsValid { get => true; }
        public override string TypeName => "AxConcMovingLoadItemOnBeam";
        public override string TypeDescription => "AXISVM Concentrated Moving Load Item On Beam";
        public override string ToString() => Value.ToString();

        /// <summary>
        /// A goo of a different runtime type never compares equal, even when its struct holds the
        /// same numbers.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;
            AxConcMovingLoadOnBeamItem objAx = (AxConcMovingLoadOnBeamItem)obj;
            return Value.Equals(objAx.Value);
        }

        public override int GetHashCode()
        {
            // The cast truncates toward zero: positions 2.7 and 2.2 both hash to 2, and -0.5
            // hashes to 0, so nearby items share a bucket while Equals still separates them. A
            // position outside the int range converts to an unspecified value in an unchecked
            // context and throws OverflowException in a checked one.
            return (int)Value.position;
        }
    }

    /// <summary>
    /// Hidden exposure keeps this type off the toolbar, while components can still declare inputs
    /// and outputs of it.
    /// </summary>
    public class AxConcMovingLoadOnBeamItemParameter : GH_PersistentParam<AxConcMovingLoadOnBeamItem>
    {
        public AxConcMovingLoadOnBeamItemParameter() : base("AXISVM Concentrated Moving Load Item On Beam", "AxCMLIB", "AXISVM Concentrated Moving Load Item On Beam Parameter", "AXISVM", " Params") { }
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Properties.Resource1.ip_AxMovingLoadItemC;
        /// <summary>
        /// Fixed identity in saved definitions; it must stay unchanged for existing files to load
        /// this parameter.
        /// </summary>
        public override Guid ComponentGuid => new Guid("3e8a7345-4916-4dde-8fc7-cd9fc0779603");
        /// <summary>
        /// Prompting yields one default concentrated item with no user input.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxConcMovingLoadOnBeamItem value)
        {
            value = new AxConcMovingLoadOnBeamItem();
            return GH_GetterResult.success;
        }
        /// <summary>
        /// Prompting for many items reports success with an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxConcMovingLoadOnBeamItem> values)
        {
            values = new List<AxConcMovingLoadOnBeamItem>();
            return GH_GetterResult.success;
        }
    }

    /// <summary>
    /// Goo wrapper for one distributed moving load on a beam: a distribution type, eccentricities,
    /// and two positions, each with its own intensity vector.
    /// </summary>
    public class AxDistrMovingLoadOnBeamItem : GH_Goo<Structs.AxDistrMovingLoadOnBeamItem>
    {
        /// <summary>
        /// Clones the source struct so a duplicate can change without touching cop.
        /// </summary>
        public AxDistrMovingLoadOnBeamItem(AxDistrMovingLoadOnBeamItem cop) { Value = cop.Value.Clone(); }
        public AxDistrMovingLoadOnBeamItem(Structs.ENUM_System system, Structs.ENUM_BeamRibDistributionType distrType, double eccY, double eccZ, double position1, Structs.XYZ intensity1, double position2, Structs.XYZ intensity2) { Value = new Structs.AxDistrMovingLoadOnBeamItem(system, distrType, eccY, eccZ, position1, intensity1, position2, intensity2); }

        public AxDistrMovingLoadOnBeamItem()
        { Value = Structs.AxDistrMovingLoadOnBeamItem.Default; }

        public override IGH_Goo Duplicate() => new AxDistrMovingLoadOnBeamItem(this);
        public override bool IsValid { get => true; }
        public override string TypeName => "AxDistrMovingLoadItemOnBeam";
        public override string TypeDescription => "AXISVM Distributed Moving Load Item On Beam";
        public override string ToString() => Value.ToString();

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;
            AxDistrMovingLoadOnBeamItem objAx = (AxDistrMovingLoadOnBeamItem)obj;
            return Value.Equals(objAx.Value);
        }

        /// <summary>
        /// Only position1 feeds the hash, truncated toward zero, so items starting at 3.0 and 3.9
        /// collide whatever their second position; Equals decides between them.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)Value.position1;
        }
    }

    public class AxDistrMovingLoadOnBeamItemParameter : GH_PersistentParam<AxDistrMovingLoadOnBeamItem>
    {
        public AxDistrMovingLoadOnBeamItemParameter() : base("AXISVM Distributed Moving Load Item On Beam", "AxDMLIB", "AXISVM Distributed Moving Load Item On Beam Parameter", "AXISVM", " Params") { }
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Properties.Resource1.ip_AxMovingLoadItemD;
        public override Guid ComponentGuid => new Guid("05125969-01e2-4fea-bef6-b6984c826fc7");
        /// <summary>
        /// Hands back the default distributed item without prompting the user.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxDistrMovingLoadOnBeamItem value)
        {
            value = new AxDistrMovingLoadOnBeamItem();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxDistrMovingLoadOnBeamItem> values)
        {
            values = new List<AxDistrMovingLoadOnBeamItem>();
            return GH_GetterResult.success;
        }
    }

    /// <summary>
    /// Goo wrapper for one moving load on a domain or load panel, set by a position, vehicle gauge,
    /// load length and width, and a force.
    /// </summary>
    public class AxMovingLoadOnDomainItem : GH_Goo<Structs.AxMovingLoadOnDomainItem>
    {
        /// <summary>
        /// Duplicate relies on this cloning copy.
        /// </summary>
        public AxMovingLoadOnDomainItem(AxMovingLoadOnDomainItem cop) { Value = cop.Value.Clone(); }
        public AxMovingLoadOnDomainItem(double position, double vehicleGauge_u, double loadLength_a, double loadWidth_b, double force) { Value = new Structs.AxMovingLoadOnDomainItem(position, vehicleGauge_u, loadLength_a, loadWidth_b, force); }

        public AxMovingLoadOnDomainItem()
        { Value = Structs.AxMovingLoadOnDomainItem.Default; }

        public override IGH_Goo Duplicate() => new AxMovingLoadOnDomainItem(this);
        public override bool IsValid { get => true; }
        public override string TypeName => "AxMovingLoadOnDomain";
        public override string TypeDescription => "AXISVM Moving Load On Domain";
        public override string ToString() => Value.ToString();

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;
            AxMovingLoadOnDomainItem objAx = (AxMovingLoadOnDomainItem)obj;
            return Value.Equals(objAx.Value);
        }

        public override int GetHashCode()
        {
            // A truncated position serves as the hash: 10.6 gives 10, so items on the same whole
            // position collide and Equals separates them.
            return (int)Value.position;
        }
    }

    /// <summary>
    /// The description names both domains and load panels, matching the axDomainsOrPanels list that
    /// the domain form of AxMovingLoad takes.
    /// </summary>
    public class AxMovingLoadOnDomainItemParameter : GH_PersistentParam<AxMovingLoadOnDomainItem>
    {
        public AxMovingLoadOnDomainItemParameter() : base("AXISVM Moving Load On Domain", "AxMLD", "AXISVM Moving Load On Domain / Load Panel Parameter", "AXISVM", " Params") { }
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Properties.Resource1.ip_AxMovingLoadItemOnDomain;
        public override Guid ComponentGuid => new Guid("8c1cf56f-ed3f-441d-81a2-f4aa9cdcc3fa");
        protected override GH_GetterResult Prompt_Singular(ref AxMovingLoadOnDomainItem value)
        {
            value = new AxMovingLoadOnDomainItem();
            return GH_GetterResult.success;
        }
        /// <summary>
        /// An empty list with success leaves the parameter with no domain items.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxMovingLoadOnDomainItem> values)
        {
            values = new List<AxMovingLoadOnDomainItem>();
            return GH_GetterResult.success;
        }
    }
}
