// The V4p1 goo types and parameters that the V4p2 main component
// (GrassHopperToAxisVMComponent_OBSOLETE_V4p2) reads its inputs with.
// They wrap the classes of Structs_OBSOLETE_V4p1. The parameter GUIDs are the ones the V4p1 to
// V5p0 upgraders (GH_UpgradeObject_V4p1_to_V5p0.cs) upgrade from.
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Goo of a V4p1 point, kept so that old definitions still load.
    /// </summary>
    public class AxisPoint_OBSOLETE_V4p1 : GH_Goo<Structs_OBSOLETE_V4p1.AxisPoint_OBSOLETE_V4p1>
    {
        /// <summary>
        /// The copy gets its own value.
        /// </summary>
        public AxisPoint_OBSOLETE_V4p1(AxisPoint_OBSOLETE_V4p1 source)
        {
            Value = (Structs_OBSOLETE_V4p1.AxisPoint_OBSOLETE_V4p1)source.Value?.Clone();
        }

        public AxisPoint_OBSOLETE_V4p1() => Value = Structs_OBSOLETE_V4p1.AxisPoint_OBSOLETE_V4p1.Default;

        public override IGH_Goo Duplicate() => new AxisPoint_OBSOLETE_V4p1(this);
        public override bool IsValid => Value != null;
        public override string TypeName => "AxPoint_V4p1";
        public override string TypeDescription => "AXISVM Point (V4p1)";
        public override string ToString() => Value?.ToString();
    }

    /// <summary>
    /// Hidden parameter kept so that old definitions with V4p1 points still load.
    /// </summary>
    public class AxisPointParameter_OBSOLETE_V4p1 : GH_PersistentParam<AxisPoint_OBSOLETE_V4p1>
    {
        public AxisPointParameter_OBSOLETE_V4p1()
            : base("AXISVM Point_V4p1", "AxP_V4p1", "AXISVM Point Parameter", "AXISVM", " Params") { }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxPoint;

        /// <summary>
        /// The GUID ties saved files to this parameter and must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("71940936-b889-4870-a805-b5ca33b4fcdb");

        /// <summary>
        /// Nothing is prompted. The default is returned and cancel discards it.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxisPoint_OBSOLETE_V4p1 value)
        {
            value = new AxisPoint_OBSOLETE_V4p1();
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxisPoint_OBSOLETE_V4p1> values)
        {
            values = new List<AxisPoint_OBSOLETE_V4p1>();
            return GH_GetterResult.cancel;
        }
    }

    /// <summary>
    /// Goo of a V4p1 line, kept so that old definitions still load.
    /// </summary>
    public class AxisLine_OBSOLETE_V4p1 : GH_Goo<Structs_OBSOLETE_V4p1.AxisLine_OBSOLETE_V4p1>
    {
        /// <summary>
        /// The copy gets its own value.
        /// </summary>
        public AxisLine_OBSOLETE_V4p1(AxisLine_OBSOLETE_V4p1 source)
        {
            Value = (Structs_OBSOLETE_V4p1.AxisLine_OBSOLETE_V4p1)source.Value?.Clone();
        }

        public AxisLine_OBSOLETE_V4p1() => Value = Structs_OBSOLETE_V4p1.AxisLine_OBSOLETE_V4p1.Default;

        public override IGH_Goo Duplicate() => new AxisLine_OBSOLETE_V4p1(this);
        public override bool IsValid => Value != null;
        public override string TypeName => "AxLine_V4p1";
        public override string TypeDescription => "AXISVM Line (V4p1)";
        public override string ToString() => Value?.ToString();
    }

    /// <summary>
    /// Hidden parameter kept so that old definitions with V4p1 lines still load.
    /// </summary>
    public class AxisLineParameter_OBSOLETE_V4p1 : GH_PersistentParam<AxisLine_OBSOLETE_V4p1>
    {
        public AxisLineParameter_OBSOLETE_V4p1()
            : base("AXISVM Line_V4p1", "AxL_V4p1", "AXISVM Line Parameter", "AXISVM", " Params") { }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxLine;

        /// <summary>
        /// The GUID ties saved files to this parameter and must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("17f715b5-48c2-442b-904a-a64600a919be");

        /// <summary>
        /// Nothing is prompted. The default is returned and cancel discards it.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxisLine_OBSOLETE_V4p1 value)
        {
            value = new AxisLine_OBSOLETE_V4p1();
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxisLine_OBSOLETE_V4p1> values)
        {
            values = new List<AxisLine_OBSOLETE_V4p1>();
            return GH_GetterResult.cancel;
        }
    }

    /// <summary>
    /// Goo of a V4p1 mesh, kept so that old definitions still load.
    /// </summary>
    public class AxisMesh_OBSOLETE_V4p1 : GH_Goo<Structs_OBSOLETE_V4p1.AxisMesh_OBSOLETE_V4p1>
    {
        /// <summary>
        /// The copy gets its own value.
        /// </summary>
        public AxisMesh_OBSOLETE_V4p1(AxisMesh_OBSOLETE_V4p1 source)
        {
            Value = (Structs_OBSOLETE_V4p1.AxisMesh_OBSOLETE_V4p1)source.Value?.Clone();
        }

        public AxisMesh_OBSOLETE_V4p1() => Value = Structs_OBSOLETE_V4p1.AxisMesh_OBSOLETE_V4p1.Default;

        public override IGH_Goo Duplicate() => new AxisMesh_OBSOLETE_V4p1(this);
        public override bool IsValid => Value != null;
        public override string TypeName => "AxMesh_V4p1";
        public override string TypeDescription => "AXISVM Mesh (V4p1)";
        public override string ToString() => Value?.ToString();
    }

    /// <summary>
    /// Hidden parameter kept so that old definitions with V4p1 meshes still load.
    /// </summary>
    public class AxisMeshParameter_OBSOLETE_V4p1 : GH_PersistentParam<AxisMesh_OBSOLETE_V4p1>
    {
        public AxisMeshParameter_OBSOLETE_V4p1()
            : base("AXISVM Mesh_V4p1", "AxM_V4p1", "AXISVM Mesh Parameter", "AXISVM", " Params") { }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxMesh;

        /// <summary>
        /// The GUID ties saved files to this parameter and must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("a7791d9f-cdce-4b4e-9b53-a10d3361fa57");

        /// <summary>
        /// Nothing is prompted. The default is returned and cancel discards it.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxisMesh_OBSOLETE_V4p1 value)
        {
            value = new AxisMesh_OBSOLETE_V4p1();
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxisMesh_OBSOLETE_V4p1> values)
        {
            values = new List<AxisMesh_OBSOLETE_V4p1>();
            return GH_GetterResult.cancel;
        }
    }

    /// <summary>
    /// Goo of a V4p1 domain, kept so that old definitions still load.
    /// </summary>
    public class AxisDomain_OBSOLETE_V4p1 : GH_Goo<Structs_OBSOLETE_V4p1.AxisDomain_OBSOLETE_V4p1>
    {
        /// <summary>
        /// The copy gets its own value.
        /// </summary>
        public AxisDomain_OBSOLETE_V4p1(AxisDomain_OBSOLETE_V4p1 source)
        {
            Value = (Structs_OBSOLETE_V4p1.AxisDomain_OBSOLETE_V4p1)source.Value?.Clone();
        }

        public AxisDomain_OBSOLETE_V4p1() => Value = Structs_OBSOLETE_V4p1.AxisDomain_OBSOLETE_V4p1.Default;

        public override IGH_Goo Duplicate() => new AxisDomain_OBSOLETE_V4p1(this);
        public override bool IsValid => Value != null;
        public override string TypeName => "AxDomain_V4p1";
        public override string TypeDescription => "AXISVM Domain (V4p1)";
        public override string ToString() => Value?.ToString();
    }

    /// <summary>
    /// Hidden parameter kept so that old definitions with V4p1 domains still load.
    /// </summary>
    public class AxisDomainParameter_OBSOLETE_V4p1 : GH_PersistentParam<AxisDomain_OBSOLETE_V4p1>
    {
        public AxisDomainParameter_OBSOLETE_V4p1()
            : base("AXISVM Domain_V4p1", "AxD_V4p1", "AXISVM Domain Parameter", "AXISVM", " Params") { }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxDomain;

        /// <summary>
        /// The GUID ties saved files to this parameter and must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("c8c65a8b-2eb3-4c5f-9a99-7c960b16730c");

        /// <summary>
        /// Nothing is prompted. The default is returned and cancel discards it.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxisDomain_OBSOLETE_V4p1 value)
        {
            value = new AxisDomain_OBSOLETE_V4p1();
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxisDomain_OBSOLETE_V4p1> values)
        {
            values = new List<AxisDomain_OBSOLETE_V4p1>();
            return GH_GetterResult.cancel;
        }
    }

    /// <summary>
    /// Goo of a V4p1 load case, kept so that old definitions still load.
    /// </summary>
    public class AxLoadCase_OBSOLETE_V4p1 : GH_Goo<Structs_OBSOLETE_V4p1.AxLoadCase_OBSOLETE_V4p1>
    {
        /// <summary>
        /// The copy gets its own value.
        /// </summary>
        public AxLoadCase_OBSOLETE_V4p1(AxLoadCase_OBSOLETE_V4p1 source)
        {
            Value = source.Value?.Clone();
        }

        public AxLoadCase_OBSOLETE_V4p1() => Value = Structs_OBSOLETE_V4p1.AxLoadCase_OBSOLETE_V4p1.Default;

        public override IGH_Goo Duplicate() => new AxLoadCase_OBSOLETE_V4p1(this);
        public override bool IsValid => Value != null;
        public override string TypeName => "AxLoadCase_V4p1";
        public override string TypeDescription => "AXISVM Load Case (V4p1)";
        public override string ToString() => Value?.ToString();
    }

    /// <summary>
    /// Hidden parameter kept so that old definitions with V4p1 load cases still load.
    /// </summary>
    public class AxLoadCaseParameter_OBSOLETE_V4p1 : GH_PersistentParam<AxLoadCase_OBSOLETE_V4p1>
    {
        public AxLoadCaseParameter_OBSOLETE_V4p1()
            : base("AXISVM Load Case_V4p1", "AxLC_V4p1", "AXISVM Load Case Parameter", "AXISVM", " Params") { }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxLoadcase;

        /// <summary>
        /// The GUID ties saved files to this parameter and must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("64c21283-04d7-44d4-99db-3c62a641e18c");

        /// <summary>
        /// Nothing is prompted. The default is returned and cancel discards it.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxLoadCase_OBSOLETE_V4p1 value)
        {
            value = new AxLoadCase_OBSOLETE_V4p1();
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxLoadCase_OBSOLETE_V4p1> values)
        {
            values = new List<AxLoadCase_OBSOLETE_V4p1>();
            return GH_GetterResult.cancel;
        }
    }

    /// <summary>
    /// Goo of V4p1 settings, kept so that old definitions still load.
    /// </summary>
    public class AxisData_OBSOLETE_V4p1 : GH_Goo<Structs_OBSOLETE_V4p1.AxisData_OBSOLETE_V4p1>
    {
        /// <summary>
        /// The copy gets its own value.
        /// </summary>
        public AxisData_OBSOLETE_V4p1(AxisData_OBSOLETE_V4p1 source)
        {
            Value = source.Value == null ? null : new Structs_OBSOLETE_V4p1.AxisData_OBSOLETE_V4p1(source.Value.filePath, source.Value.isNew, source.Value.justPoints, source.Value.axAnalysis, source.Value.checkDouble, source.Value.sendOnlyChanges);
        }

        public AxisData_OBSOLETE_V4p1() => Value = Structs_OBSOLETE_V4p1.AxisData_OBSOLETE_V4p1.Default;

        public override IGH_Goo Duplicate() => new AxisData_OBSOLETE_V4p1(this);
        public override bool IsValid => Value != null;
        public override string TypeName => "AxSettings_V4p1";
        public override string TypeDescription => "AXISVM Settings (V4p1)";
        public override string ToString() => Value?.ToString();
    }

    /// <summary>
    /// Hidden parameter kept so that old definitions with V4p1 settings still load.
    /// </summary>
    public class AxisDataParameter_OBSOLETE_V4p1 : GH_PersistentParam<AxisData_OBSOLETE_V4p1>
    {
        public AxisDataParameter_OBSOLETE_V4p1()
            : base("AXISVM Settings_V4p1", "AxStt_V4p1", "AXISVM Settings Parameter", "AXISVM", " Params") { }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxSettings;

        /// <summary>
        /// The GUID ties saved files to this parameter and must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("259e6fd3-a029-4e9f-8121-f523c28b23fc");

        /// <summary>
        /// Nothing is prompted. The default is returned and cancel discards it.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxisData_OBSOLETE_V4p1 value)
        {
            value = new AxisData_OBSOLETE_V4p1();
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxisData_OBSOLETE_V4p1> values)
        {
            values = new List<AxisData_OBSOLETE_V4p1>();
            return GH_GetterResult.cancel;
        }
    }
}
