/*
 * Wraps a moving-load definition from Structs so Grasshopper can pass it between components,
 * duplicate it and draw it in the Rhino viewport. The AxMovingLoad goo holds the struct in Value.
 * Its constructors build that struct from beam arguments, from domain or load-panel arguments, or
 * from both, and its copy constructor clones the struct rather than sharing it.
 * AxMovingLoadParameter stores these goo items, and its preview calls reach each item's
 * ClippingBox and DrawViewportWires, which defer to the struct.
 */
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Data;
using Rhino.Geometry;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Grasshopper.Kernel.Parameters;
using Structs = GrassHopperToAxisVM.Structs;
using System;

namespace GrassHopperToAxisVM
{
    public class AxMovingLoad : GH_Goo<Structs.AxMovingLoad>, IGH_PreviewData
    {
        /// <summary>
        /// Duplicate goes through here, so the copy holds a cloned struct instead of a reference to
        /// cop's; cop and cop.Value must not be null.
        /// </summary>
        public AxMovingLoad(AxMovingLoad cop) { Value = (Structs.AxMovingLoad)cop.Value.Clone(); }
        /// <summary>
        /// Takes both the beam arguments (axis lines, start and end points, concentrated and
        /// distributed beam items) and the domain arguments (domains or panels, path, system,
        /// direction, domain items), and passes isBeamLoad on to the struct alongside them.
        /// </summary>
        public AxMovingLoad(bool isBeamLoad, List<Structs.AxisLine> axLines, Point3d startPoint, Point3d endPoint, List<Grasshopper.Kernel.Types.IGH_Goo> axDomainsOrPanels,
            List<Point3d> path, bool customPositions, int stepsOneWay, Structs.ENUM_RunningMode runningMode, Structs.ENUM_StructureMode structureMode,
            double offset, List<double> positions, Structs.ENUM_System system, Structs.ENUM_Axis direction, List<Structs.AxConcMovingLoadOnBeamItem> concLoadsOnBeams,
            List<Structs.AxDistrMovingLoadOnBeamItem> distrLoadsOnBeams, bool areDomainLoadsConcentrated, List<Structs.AxMovingLoadOnDomainItem> loadsOnDomains, int id = -1)
            { Value = new Structs.AxMovingLoad(isBeamLoad, axLines, startPoint, endPoint, axDomainsOrPanels, path, customPositions, stepsOneWay, runningMode, structureMode,
            offset, positions, system, direction, concLoadsOnBeams, distrLoadsOnBeams, areDomainLoadsConcentrated, loadsOnDomains, -1); }
        /// <summary>
        /// Beam-only form: it takes no domain, path, system, direction or domain-item arguments.
        /// </summary>
        public AxMovingLoad(List<Structs.AxisLine> axLines, Point3d startPoint, Point3d endPoint, bool customPositions, int stepsOneWay, Structs.ENUM_RunningMode runningMode,
            Structs.ENUM_StructureMode structureMode, double offset, List<double> positions, List<Structs.AxConcMovingLoadOnBeamItem> concLoadsOnBeams,
            List<Structs.AxDistrMovingLoadOnBeamItem> distrLoadsOnBeams, int id = -1)
        { Value = new Structs.AxMovingLoad(axLines, startPoint, endPoint, customPositions, stepsOneWay, runningMode, structureMode, offset, positions, concLoadsOnBeams,
            distrLoadsOnBeams, -1); }
        /// <summary>
        /// Domain or load-panel form: it takes neither axis lines nor beam load items, and
        /// areDomainLoadsConcentrated is passed to the struct.
        /// </summary>
        public AxMovingLoad(List<Grasshopper.Kernel.Types.IGH_Goo> axDomainsOrPanels, List<Point3d> path, bool customPositions, int stepsOneWay,
            Structs.ENUM_RunningMode runningMode, Structs.ENUM_StructureMode structureMode, double offset, List<double> positions, Structs.ENUM_System system,
            Structs.ENUM_Axis direction, bool areDomainLoadsConcentrated, List<Structs.AxMovingLoadOnDomainItem> loadsOnDomains, int id = -1) { Value = new Structs.AxMovingLoad(axDomainsOrPanels, path, customPositions, stepsOneWay, runningMode, structureMode,
            offset, positions, system, direction, areDomainLoadsConcentrated, loadsOnDomains, -1); }

        /// <summary>
        /// Prompt_Singular in the parameter below uses this, so a prompted item starts from
        /// Structs.AxMovingLoad.Default.
        /// </summary>
        public AxMovingLoad()
        { Value = Structs.AxMovingLoad.Default; }

        public override IGH_Goo Duplicate() => new AxMovingLoad(this);
        /// <summary>
        /// No check of the held struct is made; every instance reports itself valid.
        /// </summary>
        public override bool IsValid { get => true; }
        public override string TypeName => "AxMovingLoad";
        public override string TypeDescription => "AXISVM Moving Load";
        public override string ToString() => Value.ToString();

        /// <summary>
        /// Null, or an object of any other runtime type (subclasses included), compares unequal;
        /// otherwise the two held structs decide through their own Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;
            AxMovingLoad objAx = (AxMovingLoad)obj;
            return Value.Equals(objAx.Value);
        }

        /// <summary>
        /// The hash is the struct's id field, so items whose structs carry the same id share a
        /// bucket and Equals settles between them.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.id;
        }
        /// <summary>
        /// A null Value yields BoundingBox.Empty, so this item adds nothing to the preview extents
        /// instead of throwing a NullReferenceException.
        /// </summary>
        public BoundingBox ClippingBox => (Value == null ? BoundingBox.Empty : Value.ClippingBox);
        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            // Returning early on a null Value keeps preview from throwing; otherwise the struct
            // draws its own wires.
            if (Value == null) return;
            Value.DrawViewportWires(args);
        }

        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {
            // No drawing for Meshes
        }
    }

    public class AxMovingLoadParameter : GH_PersistentParam<AxMovingLoad>, IGH_PreviewObject
    {
        /// <summary>
        /// Backing field for Hidden; false means the held items are drawn while preview is on.
        /// </summary>
        private bool m_hidden = false;
        public AxMovingLoadParameter() : base("AXISVM Moving Load", "AxML", "AXISVM Moving Load Parameter", "AXISVM", " Params") { }
        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;
        protected override Bitmap Icon => Properties.Resource1.ip_AxMovingLoad;
        /// <summary>
        /// Grasshopper finds this parameter in saved definitions by this Guid, so changing it
        /// breaks files that already contain it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("410d7d92-65b0-46b8-8169-b98fb7f20937");
        /// <summary>
        /// Setting one persistent value hands back a default moving load without asking the user
        /// for anything.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxMovingLoad value)
        {
            value = new AxMovingLoad();
            return GH_GetterResult.success;
        }
        /// <summary>
        /// Setting multiple values reports success with an empty list, so no items are collected.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxMovingLoad> values)
        {
            values = new List<AxMovingLoad>();
            return GH_GetterResult.success;
        }
        /// <summary>
        /// The base class unions the ClippingBox of each held item.
        /// </summary>
        public BoundingBox ClippingBox => Preview_ComputeClippingBox();
        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
        }

        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            // The base helper draws each held item through its IGH_PreviewData.DrawViewportWires.
            Preview_DrawWires(args);
        }

        /// <summary>
        /// Grasshopper reads and writes this flag when the user toggles preview; it lives only in
        /// m_hidden.
        /// </summary>
        public bool Hidden { get => m_hidden; set => m_hidden = value; }
        public bool IsPreviewCapable { get => true; }
    }
}
