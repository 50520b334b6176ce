/*
 * Gathers the model-transfer options into one AxisData_OBSOLETE_V5p0 value: a new model or an
 * existing file, point-only update, properties-only send, double checking, line intersection and
 * analysis. Only NEW is required. The other flags default to false, and the file path defaults to
 * null. After reading, pairwise checks warn about options that conflict and add notes about
 * options that may leave the model with visible issues. None of these checks changes the flags,
 * which are passed on exactly as read.
 */
using Grasshopper.Kernel;
using System;
using System.Linq;

namespace GrassHopperToAxisVM
{
    public class GH_AxisSettings_OBSOLETE_V5p0 : GH_Component
    {
        public GH_AxisSettings_OBSOLETE_V5p0()
          : base("AXISVM Settings_V5p0", "AxStt", "Component for AXISVM model settings", "AXISVM", "Send")
        { }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // NEW is required. The file path description asks for NEW to be false when a path is
            // given, but the code below does not compare the two.
            pManager.AddBooleanParameter("NEW", "N", "Completely new AXISVM model", GH_ParamAccess.item);
            pManager.AddTextParameter("AxModelFilePath", "FP", "Open AXISVM model file path." +
                " Valid file path is required." +
                " If this input is filled, NEW input must be set to False.", GH_ParamAccess.item);
            // The remaining booleans carry a registered default of false, so they read false when
            // unconnected.
            pManager.AddBooleanParameter("JustPointCoordinates", "JPC", "Modifies just the point coordinates in the model." +
                " No other change is transferred." +
                " Set to true only if connections of points are the same.", GH_ParamAccess.item, false);
            pManager.AddBooleanParameter("SendOnlyProperties", "SOP", "Send only the property changes (e.g. other cross-section, thickness etc.) from Grasshopper to AXISVM", GH_ParamAccess.item, false);
            pManager.AddBooleanParameter("CheckDouble", "CD", "Check and delete double points and lines.", GH_ParamAccess.item, false);
            pManager.AddBooleanParameter("IntersectLines", "X", "Split lines at intersections, create common nodes.", GH_ParamAccess.item, false);
            pManager.AddBooleanParameter("RunAnalysis", "FEA", "Run linear static analysis on the AXISVM model", GH_ParamAccess.item, false);

            pManager[0].Optional = false;
            pManager[1].Optional = true;
            pManager[2].Optional = true;
            pManager[3].Optional = true;
            pManager[4].Optional = true;
            pManager[5].Optional = true;
            pManager[6].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisDataParameter_OBSOLETE_V5p0(), "AXISVM Settings", "AxStt", "Settings of the AXISVM model", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // These locals mirror the registered defaults, so a failed read leaves the same value.
            string filePath = null;
            bool newModel = false;
            bool justPCoords = false;
            bool runAnalysis = false;
            bool intersect = false;
            bool checkDouble = false;
            bool sendOnlyProperties = false;

            // When NEW is missing, an abort of the solution is requested. The remaining reads and
            // the output call still follow in this method.
            if (!DA.GetData(0, ref newModel))
                DA.AbortComponentSolution();
            if (!DA.GetData(1, ref filePath))
            { }
            if (!DA.GetData(2, ref justPCoords))
            { }
            if (!DA.GetData(3, ref sendOnlyProperties))
            { }
            if (!DA.GetData(4, ref checkDouble))
            { }
            if (!DA.GetData(5, ref intersect))
            { }
            if (!DA.GetData(6, ref runAnalysis))
            { }

            // Point-only update conflicts with each of properties-only, check double and
            // intersect. For example, JPC true with CD true warns, while JPC together with only
            // FEA does not.
            if (justPCoords && (sendOnlyProperties || checkDouble || intersect))
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Just point coordinates can not be used together with other features.");
            // Properties-only combined with intersect raises a warning, while properties-only
            // combined with check double gets only a Message-level note.
            if (sendOnlyProperties && intersect) AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Intersect lines can not be used together with Send only properties.");
            if (sendOnlyProperties && checkDouble) AddRuntimeMessage(GH_RuntimeMessageLevel.Message, "Send only properties combined with Check double may cause some visible issues (missing items or properties) in the model. In such cases: delete everything from the AXISVM model manually, transfer the data without Check double. Use the Geometry check in AXISVM on the final model to avoid issues.");
            // These two checks cover the case where properties-only is off. As a result, exactly
            // one check-double note appears and exactly one intersect notice appears, whichever
            // way SOP is set.
            if (!sendOnlyProperties && checkDouble) AddRuntimeMessage(GH_RuntimeMessageLevel.Message, "Check double may cause some visible issues (missing items or properties) in the model. In such cases: delete everything from the AXISVM model manually, transfer the data without Check double. Use the Geometry check feature in AXISVM on the final model to avoid issues.");
            if (!sendOnlyProperties && intersect) AddRuntimeMessage(GH_RuntimeMessageLevel.Message, "Intersect lines may cause some visible issues (missing items or properties) in the model. In such cases: delete everything from the AXISVM model manually,transfer the data without Intersect lines. Use the Intersect feature in AXISVM on the final model to avoid issues.");

            // The constructor arguments follow the input order, and the flags pass unchanged even
            // when warnings fired.
            AxisData_OBSOLETE_V5p0 v = new AxisData_OBSOLETE_V5p0(newModel, filePath, justPCoords, sendOnlyProperties, checkDouble, intersect, runAnalysis);
            DA.SetData(0, v);
        }

        public override GH_Exposure Exposure => GH_Exposure.primary | GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxSettings;

        /// <summary>
        /// Saved definitions identify this component by this GUID, so changing it stops existing
        /// files from finding it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("d5b24348-ce0b-48d9-9587-cf5f5355171b");
    }
}
