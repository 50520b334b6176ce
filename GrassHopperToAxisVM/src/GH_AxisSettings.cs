/*
 * Collects the options for one AXISVM data transfer into an AxisData object: whether to start
 * AXISVM, the model file path, an existing application, a design code and several geometry
 * switches. SolveInstance reads the eight inputs by index and stores the application data in the
 * inherited appData field. It reports conflicting or risky switch combinations, normalises the
 * file path to an .axs file, and then emits the settings. The context menu adds a value list of
 * national design codes for the design code input.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;

using Grasshopper;
using Grasshopper.Kernel;

using GrassHopperToAxisVM.Properties;
using CustomObjects;

using System.IO;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public class GH_AxisSettings : AxGH_Component
    {
        /// <summary>
        /// Initializes a new instance of the GH_AxisSettings class.
        /// </summary>
        public GH_AxisSettings()
            : base("AXISVM Settings", "AxStt",
                "Component for AXISVM model settings",
                "AXISVM", "4. Import/Send")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddBooleanParameter("Start", "S", "Start AXISVM if true. If false, AXISVM is not started. (To restart AXISVM: set this input back to false, then again to true.)", GH_ParamAccess.item);
            pManager.AddTextParameter("AxModelFilePath", "FP", "Define a file path to open an AXISVM model from or to create a new axs file to. The model is going to be saved at the given path. If this input is empty, the AXISVM model is not saved anywhere. Input can be given using text input (e.g. Panel) or File Path parameter of Grasshopper.", GH_ParamAccess.item);
            pManager.AddParameter(new AxisAppDataParameter(), "AxApp", "AxApp", "AXISVM application and model to use for data export.", GH_ParamAccess.item);
            pManager.AddParameter(new ENUM_NationalDesignCodeParameter(), "AxNatDesignCode", "NDC", "Change the national design code of the AXISVM model.", GH_ParamAccess.item);
            pManager.AddBooleanParameter("JustPointCoordinates", "JPC", "Modifies just the point coordinates in the model. No other change is transferred. Set to true only if connections of points are the same.", GH_ParamAccess.item, false);
            pManager.AddBooleanParameter("CheckDouble", "CD", "Check and delete double points and lines.", GH_ParamAccess.item, false);
            pManager.AddBooleanParameter("IntersectLines", "X", "Split lines at intersections, create common nodes.", GH_ParamAccess.item, false);
            pManager.AddBooleanParameter("ClearAxs", "ClAxs", "If true, every single node and item is deleted from the AXISVM model (items sent from GH as well as items created inside AXISVM by hand) before each data transfer. If false (default), only those items and nodes are deleted from the AXISVM model that were sent from GH.", GH_ParamAccess.item, false);

            // Only Start is required. Indexes 0 to 7 follow the registration order above and are
            // the same indexes SolveInstance reads.
            pManager[0].Optional = false;
            pManager[1].Optional = true;
            pManager[2].Optional = true;
            pManager[3].Optional = true;
            pManager[4].Optional = true;
            pManager[5].Optional = true;
            pManager[6].Optional = true;
            pManager[7].Optional = true;

            InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // 3 is the index of the AxNatDesignCode input.
            Converter.AddItem(3, new GH_ENUM_NationalDesignCode_ValueList(), menu, "National design codes", "national design codes.");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisDataParameter(), "AXISVM Settings", "AxStt", "Settings of the AXISVM model", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string fp = null;
            bool start = false;
            bool justPointCoordinates = false;
            bool checkDouble = false;
            bool sendOnly = false;
            bool intersectLines = false;
            ENUM_NationalDesignCode nc = null;
            bool clearAxs = false;

            // Start is the one required input; when it has no value, this component's solution is
            // aborted.
            if (!DA.GetData(0, ref start))
            {
                DA.AbortComponentSolution(); // important here
            }
            if (!DA.GetData(1, ref fp)) { }

            AxisAppData exAxApp = null;

            DA.GetData(2, ref exAxApp);

            // appData is overwritten on every solve. It takes the supplied model data only when
            // the wrapper, its Value and its axApp are all non-null. Otherwise it is reset to
            // null, so a value from an earlier solve does not carry over.
            if (exAxApp != null && exAxApp.Value != null && exAxApp.Value.axApp != null)
            {
                appData = exAxApp.Value;
            }
            else appData = null;

            if (!DA.GetData(3, ref nc)) { }
            // With no wire on the design code input, nc is forced to null whatever GetData
            // returned, and AxisData then receives null in place of a code.
            if (Params.Input[3].SourceCount == 0) nc = null;

            if (!DA.GetData(4, ref justPointCoordinates)) { }
            if (!DA.GetData(5, ref checkDouble)) { }
            if (!DA.GetData(6, ref intersectLines)) { }
            if(!DA.GetData(7, ref clearAxs)) { }

            // These checks only add messages. None of them stops the solve, so the settings are
            // still produced with the flagged switches.
            if ((justPointCoordinates) && (sendOnly || checkDouble || intersectLines))
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Just point coordinates can not be used together with other features.");

            if (sendOnly && intersectLines)
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Intersect lines can not be used together with Send only properties.");

            if (sendOnly && checkDouble)
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Blank, "Send only properties combined with Check double may cause some visible issues (missing items or properties) in the model. In such cases: delete everything from the AXISVM model manually, transfer the data without Check double. Use the Geometry check in AXISVM on the final model to avoid issues.");
            if (!sendOnly && checkDouble)
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Blank, "Check double may cause some visible issues (missing items or properties) in the model. In such cases: delete everything from the AXISVM model manually, transfer the data without Check double. Use the Geometry check feature in AXISVM on the final model to avoid issues.");
            if (!sendOnly && intersectLines)
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Blank, "Intersect lines may cause some visible issues (missing items or properties) in the model. In such cases: delete everything from the AXISVM model manually,transfer the data without Intersect lines. Use the Intersect feature in AXISVM on the final model to avoid issues.");



            // A null or empty path skips every path check and is passed on as it is.
            if (fp != null && fp != "")
            {
                string directoryName = Path.GetDirectoryName(fp);
                // A folder that does not exist ends the solve with an error and no output.
                if (!Directory.Exists(directoryName))
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "It seems that the given directory does not exist (" + directoryName + "), please, double-check the file path.");
                    return;
                }
                else
                {
                    string fileName = Path.GetFileName(fp);
                    // Path.GetFileName returns an empty name when the path ends in a separator;
                    // the else branch below handles that case.
                    if (fileName != null && fileName != "")
                    {
                        string fileExtension = Path.GetExtension(fp);
                        // A name without an extension gets .axs appended; for example,
                        // D:\Work\Bridge becomes D:\Work\Bridge.axs.
                        if (fileExtension == null || fileExtension == "")
                        {
                            fp += ".axs";
                            this.AddRuntimeMessage(GH_RuntimeMessageLevel.Blank, "Extension .axs added to the file name.");
                        }
                        else
                        {
                            // The comparison is exact, so any other extension, including .AXS in
                            // capitals, ends the solve with an error.
                            if (!(fileExtension == ".axs"))
                            {
                                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The specified file is not valid, it is not an *.axs file.");
                                return;
                            }
                        }

                    }
                    else
                    {
                        // For example, D:\Work\ yields the directory D:\Work and the path
                        // D:\Work\Model.axs.
                        fp = directoryName + "\\Model.axs";
                        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Blank, "File name is set to Model.axs since it has not been defined by the user.");
                    }
                }
            }

            // nc.Value is passed only when a design code survived the checks above; otherwise the
            // code argument is null.
            DA.SetData(0, new AxisData(start, fp, appData, justPointCoordinates, sendOnly, checkDouble, intersectLines, nc != null ? nc.Value : null, clearAxs));
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxSettings;
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("697bbd4d-7af5-46e7-81a7-5e1aa31468f1"); }
        }
    }
}
