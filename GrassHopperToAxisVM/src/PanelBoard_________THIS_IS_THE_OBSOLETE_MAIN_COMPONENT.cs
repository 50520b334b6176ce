/*
 * Declares the inputs and outputs of a hidden AXISVM sender component, plus a settings goo type
 * and the persistent parameter that carries it into the component's first input.
 * RegisterInputParams adds eighteen inputs, of which only the settings input is required. It then
 * calls InitialFillNecessityList, hooks the bw1 background worker to its DoWork and completion
 * handlers, and may run the API version comparison. The goo wraps a Structs.AxisData_OBSOLETE_V7p2
 * value and can be cast from a boolean or an integer. In both casts only the first constructor
 * argument comes from the input, and the rest are fixed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Drawing;
using Grasshopper.Kernel.Data;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using Rhino.Geometry.Collections;

using System.Runtime.InteropServices.ComTypes;

using Grasshopper;
using System.Runtime.CompilerServices;
using AxisVM;
using System.Windows.Forms;
using GH_IO.Serialization;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;


using Grasshopper.Kernel.Attributes;
using System.Windows.Forms.VisualStyles;
using TComponent = GrassHopperToAxisVM.GrassHopperToAxisVMComponent_OBSOLETE_V7p2;



namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V7p2 : AxGH_Component
    {
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void
          RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Settings is the only input with item access, so each solve receives a single
            // settings value; every other input collects a list.
            pManager.AddParameter(new AxisDataParameter_OBSOLETE_V7p2(), "AxSettings", "AxStt", "Settings of the AXISVM model", GH_ParamAccess.item);
            pManager.AddParameter(new AxisPointParameter(), "AxPoint", "AxP", "AxPoints to be transferred to AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxisLineParameter(), "AxLine", "AxL", "AxLines, line elements, springs, gaps to be transferred to AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh_Edges", "AxM_E", "AxMesh to be transferred to AXISVM as edges (line elements)", GH_ParamAccess.list);
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh_Surface", "AxM_S", "AxMesh to be transferred to AXISVM as surface elements", GH_ParamAccess.list);
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh_Domain", "AxM_D", "AxMesh to be transferred to AXISVM as domains", GH_ParamAccess.list);
            pManager.AddParameter(new AxisDomainParameter(), "AxDomain", "AxD", "AxDomains to be transferred to AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxLoadCaseParameter(), "AxLoadCase", "AxLC", "Load Cases to be created in the AXISVM model", GH_ParamAccess.list);
            pManager.AddParameter(new AxLoadGroupParameter(), "AxLoadGroup", "AxLG", "Load Groups to be created in the AXISVM model", GH_ParamAccess.list);
            pManager.AddParameter(new AxLoadCombinationParameter(), "AxLoadCombination", "AxLCO", "Load Combinations to be created in the AXISVM model", GH_ParamAccess.list);
            pManager.AddParameter(new AxisSupportsParameter(), "AxSupports", "AxS", "Supports (collected) to be created in the AXISVM model", GH_ParamAccess.list);
            pManager.AddParameter(new AxDiaphragmParameter(), "AxRigidEl|Diaphragm", "AxRE|Diaph", "Rigid elements and/or Diaphragms to be created in AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxEdgeConnectionParameter(), "AxEdgeHinge", "AxEH", "Edge hinges (edge connections) to be created in AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxLinkParameter(), "AxLink", "AxLink", "Node to Node Link and Line to Line Link Elements to be created in AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxReferenceParameter(), "AxReference", "AxR", "References to be created in AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxSpringCharacteristicsParameter(), "AxSpringChar", "AxSC", "Nodal spring characteristics and seismic isolator characteristics to be created in AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxMeshSettingsParameter(), "AxMeshSettings", "AxMS", "Mesh settings of members and/or domains in AXISVM.", GH_ParamAccess.list);

            pManager.AddParameter(new AxStoreyParameter(), "AxStorey", "AxSto", "Storeys in AXISVM model.", GH_ParamAccess.list);

            // These indices follow the order of the AddParameter calls above. Inserting or
            // reordering an input shifts every index, and the wrong input would become required.
            pManager[0].Optional = false;
            pManager[1].Optional = true;
            pManager[2].Optional = true;
            pManager[3].Optional = true;
            pManager[4].Optional = true;
            pManager[5].Optional = true;
            pManager[6].Optional = true;
            pManager[7].Optional = true;
            pManager[8].Optional = true;
            pManager[9].Optional = true;
            pManager[10].Optional = true;
            pManager[11].Optional = true;
            pManager[12].Optional = true;
            pManager[13].Optional = true;
            pManager[14].Optional = true;
            pManager[15].Optional = true;
            pManager[16].Optional = true;
            pManager[17].Optional = true;

            InitialFillNecessityList();

            // Grasshopper calls RegisterInputParams while constructing the component, so each
            // instance attaches these handlers once.
            bw1.DoWork += new DoWorkEventHandler(Bw1_DoWork);
            bw1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bw1_RunWorkerCompleted);
            // Without this, calling CancelAsync on the worker throws InvalidOperationException.
            bw1.WorkerSupportsCancellation = true;

            // The comparison of registry and reference is skipped whenever CheckAPIVersion.Checked
            // is already true, so it need not run for every new component instance.
            if(!CheckAPIVersion.Checked)CheckAPIVersion.CompareRegistryAndReference();
        }


        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // The error list is the only place where problems in the COM transfer are shown, so a
            // Panel must be connected here to read them.
            pManager.AddParameter(new AXISVMErrorParameter(), "Error", "Err", "Connect a Panel to this output to see whether there are any error messages regarding the data transfer via COM server connection between Grasshopper and AXISVM.", GH_ParamAccess.list);

            // This output exposes the AXISVM application and model used by this component to
            // downstream components.
            pManager.AddParameter(new AxisAppDataParameter(), "AxApp", "AxApp", "Access to the AXISVM application and model used by the sender component.", GH_ParamAccess.item);
        }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, but documents that already contain
        /// it still load it through its GUID.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.grassAXISVM;

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Saved Grasshopper files find the component by this GUID, so changing it stops
            // existing documents from loading it.
            get { return new Guid("2766352a-cd77-4132-988c-34477236341a"); }
        }


        /// <summary>
        /// Looks up the index of the node with UID x through axNodes.get_IndexOfUID and returns
        /// that result unchanged.
        /// </summary>
        int aci(int x)
        {
            return axNodes.get_IndexOfUID(x);
        }
    }//component



    ////////////////////////////////////////////


    /// <summary>
    /// This class defines the Grasshopper type itself including all convert methods.
    /// </summary>
    public class AxisData_OBSOLETE_V7p2 : GH_Goo<Structs.AxisData_OBSOLETE_V7p2>
    {
        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="axisData"> Instance of the specific class. </param>
        public AxisData_OBSOLETE_V7p2(AxisData_OBSOLETE_V7p2 axisData)
        {
            // Builds the copy through the struct's Clone method; Duplicate depends on this
            // constructor.
            Value = axisData.Value.Clone();
        }
        public AxisData_OBSOLETE_V7p2(bool isNew, string filePath, bool justPoints, bool sendOnlyChanges, bool checkDouble, bool intersectLines, Structs.ENUM_NationalDesignCode ndc, bool removeAllNodes)
        {
            // The arguments go to the struct constructor in the same order they arrive here.
            Value = new Structs.AxisData_OBSOLETE_V7p2(isNew, filePath, justPoints, sendOnlyChanges, checkDouble, intersectLines, ndc, removeAllNodes);
        }
        public AxisData_OBSOLETE_V7p2()
        {
            // The parameterless constructor starts from Structs.AxisData_OBSOLETE_V7p2.Default,
            // which is also what Prompt_Singular hands out.
            this.Value = Structs.AxisData_OBSOLETE_V7p2.Default;
        }

        /// <summary>
        /// This method should return an implicit clone of the AxisData_OBSOLETE_V7p2.
        /// </summary>
        /// <returns> Clone AxisData_OBSOLETE_V7p2 instance. </returns>
        public override IGH_Goo Duplicate()
        {
            // Grasshopper calls Duplicate when data is copied between parameters, and this returns
            // a fresh wrapper through the copy constructor.
            return new AxisData_OBSOLETE_V7p2(this);
        }

        //Properties
        public override bool IsValid { get { return true; } }
        /// <summary>
        /// This name appears in Grasshopper tooltips and cast error messages for this data type.
        /// </summary>
        public override string TypeName { get { return "AxSettings_V7p2"; } }
        public override string TypeDescription { get { return "AXISVM Settings"; } }

        //toString
        public override string ToString()
        {
            return Value.ToString();
        }

        //Cast methods

        /// <summary>
        /// This method attempts to create a new instance of the AxisData_OBSOLETE_V7p2 from an arbitrary input object.
        /// </summary>
        public override bool CastFrom(object source)
        {
            // A null source cannot be converted, so the cast fails and Value is left as it was.
            if (source == null) { return false; }


            //GH_Boolean
            if (source is GH_Boolean)
            {
                var tempBool = source as GH_Boolean;
                // Only the first argument, isNew, comes from the input. For example, true gives
                // isNew true, an empty file path, every other flag false and a null design code.
                Value = new Structs.AxisData_OBSOLETE_V7p2(tempBool.Value, "", false, false, false, false, null, false);

                return true;
            }

            //GH_Integer
            int tempInt;
            // GH_Conversion.Both permits primary and secondary conversions, so sources other than
            // plain integers can also succeed here.
            if (GH_Convert.ToInt32(source, out tempInt, GH_Conversion.Both))
            {
                // Any positive value sets the first flag, so 3 gives true while 0 or -1 gives
                // false; the other arguments match the boolean case.
                Value = new Structs.AxisData_OBSOLETE_V7p2(tempInt > 0, "", false, false, false, false, null, false);

                return true;
            }

            //no matching input
            return false;
        }//CastFrom

    }//AxisData_OBSOLETE_V7p2



    public class AxisDataParameter_OBSOLETE_V7p2 : GH_PersistentParam<AxisData_OBSOLETE_V7p2>
    {
        /// <summary>
        /// The last two strings are the category and subcategory under which Grasshopper lists this
        /// parameter.
        /// </summary>
        public AxisDataParameter_OBSOLETE_V7p2() : base(new GH_InstanceDescription("AXISVM Settings_V7p2", "AxStt_V7p2", "AXISVM Settings Parameter", "AXISVM", " Params")) { }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resource1.ip_AxSettings; } }
        /// <summary>
        /// Saved documents find this parameter by this GUID, just as they find the component by its
        /// own.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("b1ef6cee-8b5e-41b6-b5c9-119216d4d9fc"); } }

        /// <summary>
        /// Setting one value from the parameter's menu fills in default settings straight away,
        /// without asking the user anything.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxisData_OBSOLETE_V7p2 value)
        {
            value = new AxisData_OBSOLETE_V7p2();
            return GH_GetterResult.success;
        }//Prompt_Singular

        /// <summary>
        /// Setting multiple values returns an empty list but still reports success, so the
        /// parameter ends up with no persistent data.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxisData_OBSOLETE_V7p2> values)
        {
            values = new List<AxisData_OBSOLETE_V7p2>();
            return GH_GetterResult.success;
        }//Promt_Plural
    }//AxisDataParameter_OBSOLETE_V7p2
}
