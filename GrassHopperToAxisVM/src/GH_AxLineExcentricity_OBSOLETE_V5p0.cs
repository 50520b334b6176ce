/*
 * Collects the sixteen eccentricity inputs of a line element into one
 * AxLineEccentricity_OBSOLETE_V5p0 value for downstream components. RegisterInputParams fixes the
 * input order, and SolveInstance reads every input by that same position. Inserting or reordering
 * parameters therefore shifts each index used in the reads and in the SourceCount checks. A
 * missing optional input leaves its default-constructed or zero value in place. A series of
 * consistency checks then raises warnings without stopping the solution, and the value is output
 * even when warnings were raised.
 */
using System;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Rhino.Geometry;
using AxisVM;


namespace GrassHopperToAxisVM
{
    public class GH_AxLineExcentricity_OBSOLETE_V5p0 : GH_Component
    {

        public GH_AxLineExcentricity_OBSOLETE_V5p0() : base("AXISVM Line Eccentricity_V5p0", "AxLEcc", "AXISVM Line Eccentricity", "AxisVM", "Elements")
        { }

        /// <summary>
        /// Positions 0 to 15 are fixed by the order of these calls, and SolveInstance, the
        /// SourceCount checks and the menu entries all refer to them by number. Only the two
        /// eccentricity types at positions 0 and 1 are required.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Start values refer to the lower index node and end values to the higher index node
            // of the line. Most later inputs matter only for particular eccentricity types, as
            // each description states.
            pManager.AddParameter(new ENUM_LEEccTypeParameter(), "StartEccType", "ET1", "Eccentricity type at the lower index node. In case of Group: the alignement is specified in the StartAlignementPoint field.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddParameter(new ENUM_LEEccTypeParameter(), "EndEccType", "ET2", "Eccentricity type at the higher index node", GH_ParamAccess.item);
            pManager[1].Optional = false;
            pManager.AddParameter(new ENUM_LEEccAlignementPointParameter(), "StartAlignmentPoint", "AP1", "Alignment point on the cross-section envelope box at the lower index node. Taken into account only for eccentricity types AlignmentPoint and Group", GH_ParamAccess.item);
            pManager[2].Optional = true;
            pManager.AddParameter(new ENUM_LEEccAlignementPointParameter(), "EndAlignmentPoint", "AP2", "Alignment point on the cross-section envelope box at the higher index node. Taken into account only for eccentricity types AlignmentPoint and Group", GH_ParamAccess.item);
            pManager[3].Optional = true;

            // Positions 4 to 8 hold the rib auto type and the four custom offsets in metres. The
            // offsets are compared against exactly zero in SolveInstance to detect that they were
            // not set.
            pManager.AddParameter(new ENUM_AutoExcentricityTypeParameter(), "RibAutoEccType", "AETRib", "Eccentricity type of ribs. Only used when StartEccentricityType and EndEccentricityType is RibDomain", GH_ParamAccess.item);
            pManager[4].Optional = true;
            pManager.AddNumberParameter("StartEcc_Y", "EccY1", "Custom eccentricity [m] in local y direction at the lower index node. Taken into account only for eccentricity types: RibDomain with custom AutoEccentricity and CustomOffset.", GH_ParamAccess.item);
            pManager[5].Optional = true;
            pManager.AddNumberParameter("StartEcc_Z", "EccZ1", "Custom eccentricity [m] in local z direction at the lower index node. Taken into account only for eccentricity types: RibDomain with custom AutoEccentricity and CustomOffset.", GH_ParamAccess.item);
            pManager[6].Optional = true;
            pManager.AddNumberParameter("EndEcc_Y", "EccY2", "Custom eccentricity [m] in local y direction at the higher index node. Taken into account only for eccentricity types: RibDomain with custom AutoEccentricity and CustomOffset.", GH_ParamAccess.item);
            pManager[7].Optional = true;
            pManager.AddNumberParameter("EndEcc_Z", "EccZ2", "Custom eccentricity [m] in local z direction at the higher index node. Taken into account only for eccentricity types: RibDomain with custom AutoEccentricity and CustomOffset.", GH_ParamAccess.item);
            pManager[8].Optional = true;

            // Positions 9 to 13 serve the Group and Ref types. Inputs 10 and 11 are also checked
            // by wire count, not only by value.
            pManager.AddIntegerParameter("EccGroupIndex", "EccG", "Eccentricity group index. Taken into account only for eccentricity type Group.", GH_ParamAccess.item);
            pManager[9].Optional = true;
            pManager.AddParameter(new AxisLineParameter_OBSOLETE_V5p0(), "StartRefAxLine", "RefL1", "Reference line at the lower index node. Taken into account only for eccentricity type Ref.", GH_ParamAccess.item);
            pManager[10].Optional = true;
            pManager.AddParameter(new AxisLineParameter_OBSOLETE_V5p0(), "EndRefAxLine", "RefL2", "Reference line at the higher index node. Taken into account only for eccentricity type Ref.", GH_ParamAccess.item);
            pManager[11].Optional = true;
            pManager.AddParameter(new ENUM_LEEccAlignementPointParameter(), "RefStartAlignmentPoint", "RefAP1", "Alignment point on the cross-section envelope box at the lower index node reference line." +
                "Taken into account only for eccentricity type Ref.", GH_ParamAccess.item);
            pManager[12].Optional = true;
            pManager.AddParameter(new ENUM_LEEccAlignementPointParameter(), "RefEndAlignmentPoint", "RefAP2", "Alignment point on the cross-section envelope box at the higher index node reference line." +
               "Taken into account only for eccentricity type Ref.", GH_ParamAccess.item);
            pManager[13].Optional = true;
            // Positions 14 and 15 hold the releases. Their wire counts decide whether the Auto
            // position check below runs.
            pManager.AddParameter(new AxExcReleasesParameter(), "StartEccRelease", "EccR1", "Release settings at the lower index node. Taken into account only for eccentricity types CustomOffset, AlignementPoint, Group, Ref.", GH_ParamAccess.item);
            pManager[14].Optional = true;
            pManager.AddParameter(new AxExcReleasesParameter(), "EndEccRelease", "EccR2", "Release settings at the higher index node. Taken into account only for eccentricity types CustomOffset, AlignmentPoint, Group, Ref.", GH_ParamAccess.item);
            pManager[15].Optional = true;
        }

        /// <summary>
        /// Each first argument matches the position of an input of the same enum kind: 0 is the
        /// start eccentricity type, 2 the start alignment point, 4 the rib auto type and 12 the
        /// reference start alignment point.
        /// </summary>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            Converter.AddItem(0, new GH_ENUM_LEccType_ValueList(), menu, "Line ecc. types", "line eccentricity types");
            Converter.AddItem(2, new GH_ENUM_LEccAlignementPoint_ValueList(), menu, "Line ecc. alignment points", "alignment points on the cross-section envelope box. (Only for eccentricity types: AlignmentPoint, Group and Ref.)");
            Converter.AddItem(4, new GH_ENUM_AutoEccentricityType_ValueList(), menu, "Auto ecc. type of ribs.", "Eccentricity type of ribs. (Only for eccentricity type: RibDomain.)");
            Converter.AddItem(12, new GH_ENUM_LEccAlignementPoint_ValueList(), menu, "Line ecc. alignment points (Ref)", "alignment points on the cross-section envelope box. (Only for eccentricity types: AlignmentPoint, Group and Ref.)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxLineEccentricityParameter_OBSOLETE_V5p0(), "AXISVM Line Eccentricity", "AxLEcc", "AXISVM Line Eccentricity", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Every local starts at a default so that an unconnected optional input still yields a
            // usable value. The GetData calls below overwrite only the locals that actually
            // receive data.
            ENUM_AutoExcentricityType autoEccentricityType = new ENUM_AutoExcentricityType();
            double startEccCustomY = 0;
            double startEccCustomZ = 0;

            double endEccCustomY = 0;
            double endEccCustomZ = 0;

            ENUM_LEEccType startEccType = new ENUM_LEEccType();
            ENUM_LEEccType endEccType = new ENUM_LEEccType();

            ENUM_LEEccAlignementPoint startAlignmentPoint = new ENUM_LEEccAlignementPoint();
            ENUM_LEEccAlignementPoint endAlignmentPoint = new ENUM_LEEccAlignementPoint();

            int groupIndex = 0;

            AxisLine_OBSOLETE_V5p0 startRefLine = new AxisLine_OBSOLETE_V5p0();
            AxisLine_OBSOLETE_V5p0 endRefLine = new AxisLine_OBSOLETE_V5p0();

            ENUM_LEEccAlignementPoint refStartAlignmentPoint = new ENUM_LEEccAlignementPoint();
            ENUM_LEEccAlignementPoint refEndAlignmentPoint = new ENUM_LEEccAlignementPoint();

            AxExcReleases starEccRelease = new AxExcReleases();
            AxExcReleases endEccRelease = new AxExcReleases();

            // A failed read is ignored, and the default assigned above stays in place.
            if (!DA.GetData(0, ref startEccType)) { }
            if (!DA.GetData(1, ref endEccType)) { }

            if (!DA.GetData(2, ref startAlignmentPoint)) { }
            if (!DA.GetData(3, ref endAlignmentPoint)) { }

            if (!DA.GetData(4, ref autoEccentricityType)) { }
            if (!DA.GetData(5, ref startEccCustomY)) { }
            if (!DA.GetData(6, ref startEccCustomZ)) { }
            if (!DA.GetData(7, ref endEccCustomY)) { }
            if (!DA.GetData(8, ref endEccCustomZ)) { }

            // Without an input, the group index falls back to 0 explicitly, which is the same as
            // its initial value.
            if (!DA.GetData(9, ref groupIndex))
                groupIndex = 0;
            if (!DA.GetData(10, ref startRefLine)) { }
            if (!DA.GetData(11, ref endRefLine)) { }
            if (!DA.GetData(12, ref refStartAlignmentPoint)) { }
            if (!DA.GetData(13, ref refEndAlignmentPoint)) { }

            if (!DA.GetData(14, ref starEccRelease)) { }
            if (!DA.GetData(15, ref endEccRelease)) { }

            // Alignment-point eccentricity needs a chosen point. ELEECC_None at either end only
            // raises a warning, and the value is still built.
            if (startEccType.Value.t == ELEEccType.EccentricityType_AlignmentPoint && startAlignmentPoint.Value.t == ELEEccAlignementPoint.ELEECC_None) AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Start alignment point has not been chosen.");
            if (endEccType.Value.t == ELEEccType.EccentricityType_AlignmentPoint && endAlignmentPoint.Value.t == ELEEccAlignementPoint.ELEECC_None) AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "End alignment point has not been chosen.");

            // For Group only the start alignment point is checked, because the message states that
            // the end settings are not considered for this type.
            if (startEccType.Value.t == ELEEccType.EccentricityType_Group && startAlignmentPoint.Value.t == ELEEccAlignementPoint.ELEECC_None) AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Start alignment point is not specified for eccentricity type Group. Note: the settings of end point are not considered for this type of eccentricity.");

            // Rib type must be used at both ends. The warning fires when either end is Rib and the
            // two types differ. For example, start Rib with end CustomOffset warns, while Rib at
            // both ends passes.
            if ((startEccType.Value.t == ELEEccType.EccentricityType_Rib || endEccType.Value.t == ELEEccType.EccentricityType_Rib) && startEccType.Value.t != endEccType.Value.t) AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Both the start and end eccentricity type must be RibDomain.");
            // With Rib at both ends and the custom auto type, all four offsets being exactly zero
            // means that nothing was set. A single nonzero value, such as EccZ2 = 0.1, silences
            // the warning.
            if (startEccType.Value.t == ELEEccType.EccentricityType_Rib && endEccType.Value.t == ELEEccType.EccentricityType_Rib && autoEccentricityType.Value.t == EAutoExcentricityType.AET_Custom && (startEccCustomY == 0 && startEccCustomZ == 0 && endEccCustomY == 0 && endEccCustomZ == 0)) AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Set the y, z eccentricity values to specifiy the custom RibDomain eccentricity.");

            // Custom offset is checked per end. A zero start y and z warns even when the end
            // offsets carry values.
            if (startEccType.Value.t == ELEEccType.EccentricityType_CustomOffset && (startEccCustomY == 0 && startEccCustomZ == 0)) AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Start eccentricity type is custom, but the y, z eccentricity values are both zero.");
            if (endEccType.Value.t == ELEEccType.EccentricityType_CustomOffset && (endEccCustomY == 0 && endEccCustomZ == 0)) AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "End eccentricity type is custom, but the y, z eccentricity values are both zero.");

            // Auto release position is accepted only with the Ref type. The SourceCount test
            // limits the warning to a release input that is actually wired. An unconnected input,
            // which keeps its default release, never triggers it.
            if (startEccType.Value.t != ELEEccType.EccentricityType_Ref
                && starEccRelease.Value.posType.t == EReleasePosType.RPT_Auto
                && base.Params.Input[14].SourceCount != 0)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The start eccentricity release can have Auto release position type only if start ecc. type is Ref.");
            if (endEccType.Value.t != ELEEccType.EccentricityType_Ref
                && endEccRelease.Value.posType.t == EReleasePosType.RPT_Auto
                && base.Params.Input[15].SourceCount != 0)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The end eccentricity release can have Auto release position type only if end ecc. type is Ref.");

            // Ref type needs a reference line at that end. The test counts wires on inputs 10 and
            // 11, so it depends on those positions staying fixed.
            if (startEccType.Value.t == ELEEccType.EccentricityType_Ref && base.Params.Input[10].SourceCount == 0) AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Define the start reference line for the selected ecc. type.");
            if (endEccType.Value.t == ELEEccType.EccentricityType_Ref && base.Params.Input[11].SourceCount == 0) AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Define the end reference line for the selected ecc. type.");

            // The constructor order differs from the input order. It starts with the rib auto
            // type, and the alignment points come after the end offsets. Each wrapper contributes
            // its .Value.
            AxLineEccentricity_OBSOLETE_V5p0 Ecc = new AxLineEccentricity_OBSOLETE_V5p0(autoEccentricityType.Value, startEccType.Value, startEccCustomY, startEccCustomZ, endEccType.Value, endEccCustomY, endEccCustomZ, startAlignmentPoint.Value, endAlignmentPoint.Value, groupIndex, startRefLine.Value, endRefLine.Value, refStartAlignmentPoint.Value, refEndAlignmentPoint.Value, starEccRelease.Value, endEccRelease.Value);

            // The value is set even when warnings were raised above.
            DA.SetData(0, Ecc);
        }

        /// <summary>
        /// The hidden flag keeps the component off the toolbar, while saved definitions can still
        /// load it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.primary | GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxBeamEcc;

        /// <summary>
        /// Saved definitions identify this component by this GUID, so changing it stops existing
        /// files from finding it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("895201a8-da74-066c-1ad8-562a550ad518");
    }
}
