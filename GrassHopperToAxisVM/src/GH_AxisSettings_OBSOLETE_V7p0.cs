/*
 * Collects the model-level options for an AXISVM transfer and packs them into one settings object
 * on the single output. SolveInstance reads the start flag, file path, national design code and
 * three geometry options, adds warnings and remarks for conflicting or risky option combinations,
 * then normalises the file path to an .axs file. When the directory is missing or the extension is
 * wrong, it stops after a warning and sets no output for that solution.
 */
using Grasshopper.Kernel;
using System;
using System.Windows.Forms;
using GrassHopperToAxisVM.Properties;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_AxisSettings_OBSOLETE_V7p0 : GH_Component
    {
        public GH_AxisSettings_OBSOLETE_V7p0()
          : base("AXISVM Settings-V7p0", "AxStt", "Component for AXISVM model settings", "AXISVM", "4. Send")
        {
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Input indices matter: SolveInstance reads by position, and the menu item below
            // refers to index 2 for the design code.
            pManager.AddBooleanParameter("Start", "S", "Start AXISVM if true. If false, AXISVM is not started. (To restart AXISVM: set this input back to false, then again to true.)", GH_ParamAccess.item);
            pManager.AddTextParameter("AxModelFilePath", "FP", "Define a file path to open an AXISVM model from or to create a new axs file to. The model is going to be saved at the given path. If this input is empty, the AXISVM model is not saved anywhere. Input can be given using text input (e.g. Panel) or File Path parameter of Grasshopper.", GH_ParamAccess.item);
            pManager.AddParameter(new ENUM_NationalDesignCodeParameter(), "AxNatDesignCode", "NDC", "Change the national design code of the AXISVM model.", GH_ParamAccess.item);
            pManager.AddBooleanParameter("JustPointCoordinates", "JPC", "Modifies just the point coordinates in the model. No other change is transferred. Set to true only if connections of points are the same.", GH_ParamAccess.item, false);
            pManager.AddBooleanParameter("CheckDouble", "CD", "Check and delete double points and lines.", GH_ParamAccess.item, false);
            pManager.AddBooleanParameter("IntersectLines", "X", "Split lines at intersections, create common nodes.", GH_ParamAccess.item, false);
            // Only Start is required; the optional flags default to false, and the path and design
            // code may be left empty.
            Params.Input[0].Optional = false;
            Params.Input[1].Optional = true;
            Params.Input[2].Optional = true;
            Params.Input[3].Optional = true;
            Params.Input[4].Optional = true;
            Params.Input[5].Optional = true;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Adds a context menu entry for the design code value list, passing input index 2 so
            // it relates to the AxNatDesignCode input.
            Converter.AddItem(2, new GH_ENUM_NationalDesignCode_ValueList(), menu, "National design codes", "national design codes.");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisDataParameter_OBSOLETE_V7p0(), "AXISVM Settings", "AxStt", "Settings of the AXISVM model", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string filePath = null;

            bool startAx = false;
            bool bJustPointCoordinates = false;
            bool bCheckDouble = false;
            bool bIntersectLines = false;
            bool bTransferToHistory = false;
            ENUM_NationalDesignCode ENUM_NationalDesignCode = null;

            // Missing Start data aborts the solution.
            if (!DA.GetData(0, ref startAx))
            {
                DA.AbortComponentSolution();
            }
            // Unread optional inputs leave their initial values, so an empty path stays null and
            // skips the path checks below.
            if (!DA.GetData(1, ref filePath)) { }
            if (!DA.GetData(2, ref ENUM_NationalDesignCode)) { }
            // With no wire on the design code input, the value is forced to null even if
            // persistent data was read, so the output then carries a null code.
            if (Params.Input[2].SourceCount == 0) ENUM_NationalDesignCode = null;
            if (!DA.GetData(3, ref bJustPointCoordinates)) { }
            if (!DA.GetData(4, ref bCheckDouble)) { }
            if (!DA.GetData(5, ref bIntersectLines)) { }

            // This warning covers Just point coordinates combined with Check double or Intersect
            // lines, because it modifies point coordinates only and transfers nothing else.
            if (bJustPointCoordinates && (bCheckDouble | bIntersectLines | bTransferToHistory)) AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Just point coordinates can not be used together with other features.");
            if (bIntersectLines && bTransferToHistory) AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Intersect lines can not be used together with Send only properties.");

            if (bTransferToHistory && bCheckDouble) AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Send only properties combined with Check double may cause some visible issues (missing items or properties) in the model. In such cases: delete everything from the AXISVM model manually, transfer the data without Check double. Use the Geometry check in AXISVM on the final model to avoid issues.");
            // These remarks appear whenever Check double or Intersect lines is on; they inform but
            // do not stop the solution.
            if (!bTransferToHistory && bCheckDouble) AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Check double may cause some visible issues (missing items or properties) in the model. In such cases: delete everything from the AXISVM model manually, transfer the data without Check double. Use the Geometry check feature in AXISVM on the final model to avoid issues.");
            if (!bTransferToHistory && bIntersectLines) AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Intersect lines may cause some visible issues (missing items or properties) in the model. In such cases: delete everything from the AXISVM model manually,transfer the data without Intersect lines. Use the Intersect feature in AXISVM on the final model to avoid issues.");

            //Check for model path, axs naming and existence of the path.
            if (filePath != null && filePath != "")
            {
                // A bare name such as "frame" yields an empty directory, which Directory.Exists
                // rejects, so relative paths end in the warning below.
                string directory = System.IO.Path.GetDirectoryName(filePath);
                // check for directory. If it does not exist, report it.
                if (!System.IO.Directory.Exists(directory))
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "It seems that the given directory does not exist (" + directory + "), please, double-check the file path.");
                    // Returning here leaves the output unset, so downstream components receive no
                    // settings for this solution.
                    return;
                }

                string fileName = System.IO.Path.GetFileName(filePath);

                if (fileName != null && fileName != "")
                {
                    string extension = System.IO.Path.GetExtension(filePath);

                    // Example: "D:\models\frame" has no extension and becomes
                    // "D:\models\frame.axs"; any other extension such as ".txt" is rejected.
                    if (extension == null || extension == "")
                    {
                        filePath += ".axs";
                        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Extension .axs added to the file name.");
                    }
                    else if (extension != ".axs")
                    {
                        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The specified file is not valid, it is not an *.axs file.");
                        return;
                    }

                }
                else
                {
                    // Reached when the path ends in a separator, e.g. "D:\models\" gives directory
                    // "D:\models" and becomes "D:\models\Model.axs".
                    filePath = directory + "\\Model.axs";
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "File name is set to Model.axs since it has not been defined by the user.");
                }
            }

            // The design code wrapper is unwrapped to its Value, or null when none is given.
            DA.SetData(0, new AxisData_OBSOLETE_V7p0(startAx, filePath, bJustPointCoordinates, bTransferToHistory, bCheckDouble, bIntersectLines, ENUM_NationalDesignCode != null ? ENUM_NationalDesignCode.Value : null));
        }

        public override GH_Exposure Exposure
        {
            // Only hidden, so the component stays loadable in existing definitions but is not
            // offered on the toolbar.
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resource1.ic_AxSettings; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("24e4942b-2125-4cfd-bf28-a63811e11c82"); }
        }
    }
}
