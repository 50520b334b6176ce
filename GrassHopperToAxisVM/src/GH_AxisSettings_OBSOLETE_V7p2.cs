/*
 * Grasshopper component that gathers the AXISVM transfer settings (start flag, model file path,
 * national design code and four geometry options) and outputs them as one AxisData_OBSOLETE_V7p2
 * object. SolveInstance reads the seven inputs and raises errors or warnings for option
 * combinations that clash. It then normalises a non-empty file path: a bare directory gets
 * Model.axs, a name without extension gets .axs, and a missing directory or another extension ends
 * the method with no output set. Exposure hides the component from the toolbar, and the national
 * design code value list is offered through the context menu.
 */
using System;
using System.Drawing;
using System.Linq;

using Grasshopper.Kernel;
using Rhino.Geometry;

using GrassHopperToAxisVM.Properties;
using Rhino.UI;
using System.IO;

namespace GrassHopperToAxisVM
{
    public class GH_AxisSettings_OBSOLETE_V7p2 : GH_Component
    { 
        public GH_AxisSettings_OBSOLETE_V7p2() : base("AXISVM Settings-V7p2", "AxStt", "Component for AXISVM model settings", "AXISVM", "4. Send") { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddBooleanParameter("Start", "S", "Start AXISVM if true. If false, AXISVM is not started. (To restart AXISVM: set this input back to false, then again to true.)", GH_ParamAccess.item);
            pManager.AddTextParameter("AxModelFilePath", "FP", "Define a file path to open an AXISVM model from or to create a new axs file to. The model is going to be saved at the given path. If this input is empty, the AXISVM model is not saved anywhere. Input can be given using text input (e.g. Panel) or File Path parameter of Grasshopper.", GH_ParamAccess.item);
            pManager.AddParameter(new ENUM_NationalDesignCodeParameter(), "AxNatDesignCode", "NDC", "Change the national design code of the AXISVM model.", GH_ParamAccess.item);
            pManager.AddBooleanParameter("JustPointCoordinates", "JPC", "Modifies just the point coordinates in the model. No other change is transferred. Set to true only if connections of points are the same.", GH_ParamAccess.item, false);
            pManager.AddBooleanParameter("CheckDouble", "CD", "Check and delete double points and lines.", GH_ParamAccess.item, false);
            pManager.AddBooleanParameter("IntersectLines", "X", "Split lines at intersections, create common nodes.", GH_ParamAccess.item, false);
            pManager.AddBooleanParameter("ClearAxs", "ClAxs", "If true, every single node and item is deleted from the AXISVM model (items sent from GH as well as items created inside AXISVM by hand) before each data transfer. If false (default), only those items and nodes are deleted from the AXISVM model that were sent from GH.", GH_ParamAccess.item, false);
            // Only Start is required; the other six inputs may stay unwired, and the four booleans
            // among them then use their registered default of false.
            pManager[0].Optional = false;
            pManager[1].Optional = true;
            pManager[2].Optional = true;
            pManager[3].Optional = true;
            pManager[4].Optional = true;
            pManager[5].Optional = true;
            pManager[6].Optional = true;
        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // The value 2 passed here is the position of the AxNatDesignCode input registered
            // above, paired with a national design code value list.
            Converter.AddItem(2, new GH_ENUM_NationalDesignCode_ValueList(), menu, "National design codes", "national design codes.");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisDataParameter_OBSOLETE_V7p2(), "AXISVM Settings", "AxStt", "Settings of the AXISVM model", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Input variables 
            string filePath = null;

            bool start = false;
            bool justPointCoordinates = false;
            bool checkDouble = false;
            bool sendOnlyProperties = false;
            bool intersectLines = false;

            ENUM_NationalDesignCode natDesignCode = null;

            bool clearAxs = false;


            // A missing Start value aborts the component's solution; the remaining inputs are
            // optional and their empty branches leave the defaults above in place.
            if (!DA.GetData(0, ref start)) DA.AbortComponentSolution();
            if (!DA.GetData(1, ref filePath)) { /*It's okay to not define any filePath */ }
            if (!DA.GetData(2, ref natDesignCode)) { /*It's okay to not define any ENUM_NatDesignCode */ }
            // Only a wired source counts: with nothing connected the design code is forced back to
            // null, so the null-conditional access when AxisData is built passes null as the code.
            if (Params.Input[2].SourceCount == 0) natDesignCode = null;
            if (!DA.GetData(3, ref justPointCoordinates)) { /*It's okay to not define any just point coordinates */ }
            if (!DA.GetData(4, ref checkDouble)) { /*It's okay to not define check double */ }
            if (!DA.GetData(5, ref intersectLines)) { /*It's okay to not define intersect lines */ }
            if (!DA.GetData(6, ref clearAxs)) { /*It's okay to not define clear axs */ }

            // These messages do not return from the method, so the settings object is still built
            // and sent to the output after an error or warning.
            if ((justPointCoordinates) && (sendOnlyProperties || checkDouble || intersectLines))
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Just point coordinates can not be used together with other features.");
            if (sendOnlyProperties && intersectLines)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Intersect lines can not be used together with Send only properties.");
            if (sendOnlyProperties && checkDouble)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Send only properties combined with Check double may cause some visible issues (missing items or properties) in the model. In such cases: delete everything from the AXISVM model manually, transfer the data without Check double. Use the Geometry check in AXISVM on the final model to avoid issues.");
            // Check double and intersect lines each get their own warning, and both appear when
            // both options are on.
            if (!sendOnlyProperties && checkDouble)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Check double may cause some visible issues (missing items or properties) in the model. In such cases: delete everything from the AXISVM model manually, transfer the data without Check double. Use the Geometry check feature in AXISVM on the final model to avoid issues.");
            if (!sendOnlyProperties && intersectLines)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Intersect lines may cause some visible issues (missing items or properties) in the model. In such cases: delete everything from the AXISVM model manually,transfer the data without Intersect lines. Use the Intersect feature in AXISVM on the final model to avoid issues.");




            // Normalisation runs only for a non-empty path; null or "" pass through unchanged into
            // AxisData, and the model then has no save location.
            if ((filePath != null) && (filePath != ""))
            {
                //File Path check
                string dirName = Path.GetDirectoryName(filePath);
                // A relative path such as "a.axs" gives an empty directory name, which
                // Directory.Exists rejects, so it ends here with an error and no output.
                if (!Directory.Exists(dirName))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "It seems that the given directory does not exist (" + dirName + "), please, double-check the file path.");
                    return;
                }
                string nameOfFile = Path.GetFileName(filePath);
                // A path ending in a separator, e.g. C:\Models\, has an empty file name while
                // GetDirectoryName gives C:\Models, so the result is C:\Models\Model.axs.
                if ((nameOfFile == null) || (nameOfFile == ""))
                {
                    //no file name given, only the directory
                    filePath = dirName + @"\Model.axs";
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "File name is set to Model.axs since it has not been defined by the user.");
                }
                else
                {
                    // GetExtension returns the extension with its dot; C:\Models\bridge has none
                    // and becomes C:\Models\bridge.axs.
                    string ext = Path.GetExtension(filePath);
                    if ((ext == null) || (ext == ""))
                    {
                        filePath = filePath + ".axs";
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Extension .axs added to the file name.");
                    }
                    else
                    {
                        // The comparison is case-sensitive, so ".AXS" is refused just like ".txt",
                        // and returning here leaves the output unset.
                        if (ext != ".axs")
                        {
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The specified file is not valid, it is not an *.axs file.");
                            return;
                        }
                    }
                }
            }

            // The normalised path and all option flags are packed into the settings object;
            // natDesignCode?.Value gives null when no design code was wired.
            AxisData_OBSOLETE_V7p2 axisData = new AxisData_OBSOLETE_V7p2(start, filePath, justPointCoordinates, sendOnlyProperties, checkDouble, intersectLines, natDesignCode?.Value, clearAxs);

            DA.SetData(0, axisData);
        }

        public override GH_Exposure Exposure
        {
            get
            {                
                // Hidden exposure keeps the component off the toolbar while it still loads in
                // definitions that use it.
                return GH_Exposure.hidden;
            }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxSettings;
            }
        }

        public override Guid ComponentGuid
        {
            // This fixed GUID identifies the component type in saved definitions, so it must not
            // change.
            get { return new Guid("0ab50d78-2e16-4c78-86eb-8456a5e504a8"); }
        }
    }
}
