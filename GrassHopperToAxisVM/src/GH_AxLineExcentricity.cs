/*
 * Builds one AXISVM line eccentricity description from sixteen inputs covering both ends of a
 * line: eccentricity type, alignment points, rib auto type, custom y/z offsets, a group index,
 * reference lines with their alignment points, and release settings. SolveInstance reads every
 * input by index and supplies no fallback values, so anything not read keeps its freshly
 * constructed state. It then runs a series of consistency checks between the chosen types and the
 * other inputs. Each failed check only adds a warning and none of them returns early, so an
 * AxLineEccentricity is built from whatever was read and set on the single output.
 */
#region Using directives

using System;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Windows.Forms;
using GrassHopperToAxisVM.Properties;
#endregion
namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Grasshopper component with no fields; each solution is independent of the previous one.
    /// </summary>
    public class GH_AxLineExcentricity : GH_Component
    {       

        public GH_AxLineExcentricity()
          : base("AXISVM Line Eccentricity", "AxLEcc",
              "AXISVM Line Eccentricity",
              "AXISVM", "1. Elements")
        {
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Indices 0 and 1 are the only non-optional inputs. All later indices are read
            // positionally in SolveInstance, so the registration order here must match those
            // reads.
            pManager.AddParameter(new ENUM_LEEccTypeParameter(), "StartEccType", "ET1", "Eccentricity type at the lower index node. In case of Group: the alignement is specified in the StartAlignementPoint field.", GH_ParamAccess.item);
            pManager[0].Optional = false;

            pManager.AddParameter(new ENUM_LEEccTypeParameter(), "EndEccType", "ET2", "Eccentricity type at the higher index node", GH_ParamAccess.item);
            pManager[1].Optional = false;
                        
            // Start alignment point, index 2; SolveInstance warns if it is ELEECC_None while the
            // start type is AlignmentPoint or Group.
            pManager.AddParameter(new ENUM_LEEccAlignementPointParameter(), "StartAlignmentPoint", "AP1", "Alignment point on the cross-section envelope box at the lower index node. Taken into account only for eccentricity types AlignmentPoint and Group", GH_ParamAccess.item);
            pManager[2].Optional = true;

            pManager.AddParameter(new ENUM_LEEccAlignementPointParameter(), "EndAlignmentPoint", "AP2", "Alignment point on the cross-section envelope box at the higher index node. Taken into account only for eccentricity types AlignmentPoint and Group", GH_ParamAccess.item);
            pManager[3].Optional = true;

            // Index 4; SolveInstance consults it only when both ends are Rib and this value is
            // AET_Custom.
            pManager.AddParameter(new ENUM_AutoExcentricityTypeParameter(), "RibAutoEccType", "AETRib", "Eccentricity type of ribs. Only used when StartEccentricityType and EndEccentricityType is RibDomain", GH_ParamAccess.item);
            pManager[4].Optional = true;

            // Indices 5 to 8 hold start y, start z, end y and end z. They feed both the
            // CustomOffset checks and the custom Rib check, and all four go into the result.
            pManager.AddNumberParameter("StartEcc_Y", "EccY1", "Custom eccentricity [m] in local y direction at the lower index node. Taken into account only for eccentricity types: RibDomain with custom AutoEccentricity and CustomOffset.", GH_ParamAccess.item);
            pManager[5].Optional = true;

            pManager.AddNumberParameter("StartEcc_Z", "EccZ1", "Custom eccentricity [m] in local z direction at the lower index node. Taken into account only for eccentricity types: RibDomain with custom AutoEccentricity and CustomOffset.", GH_ParamAccess.item);
            pManager[6].Optional = true;

            pManager.AddNumberParameter("EndEcc_Y", "EccY2", "Custom eccentricity [m] in local y direction at the higher index node. Taken into account only for eccentricity types: RibDomain with custom AutoEccentricity and CustomOffset.", GH_ParamAccess.item);
            pManager[7].Optional = true;

            pManager.AddNumberParameter("EndEcc_Z", "EccZ2", "Custom eccentricity [m] in local z direction at the higher index node. Taken into account only for eccentricity types: RibDomain with custom AutoEccentricity and CustomOffset.", GH_ParamAccess.item);
            pManager[8].Optional = true;

            // Index 9; the group index is read, but none of the checks in SolveInstance look at
            // it.
            pManager.AddIntegerParameter("EccGroupIndex", "EccG", "Eccentricity group index. Taken into account only for eccentricity type Group.", GH_ParamAccess.item);
            pManager[9].Optional = true;

            // When the matching end type is Ref, the reference lines at indices 10 and 11 are
            // checked by wire count, not by the data they deliver.
            pManager.AddParameter(new AxisLineParameter(), "StartRefAxLine", "RefL1", "Reference line at the lower index node. Taken into account only for eccentricity type Ref.", GH_ParamAccess.item);
            pManager[10].Optional = true;

            pManager.AddParameter(new AxisLineParameter(), "EndRefAxLine", "RefL2", "Reference line at the higher index node. Taken into account only for eccentricity type Ref.", GH_ParamAccess.item);
            pManager[11].Optional = true;

            pManager.AddParameter(new ENUM_LEEccAlignementPointParameter(), "RefStartAlignmentPoint", "RefAP1", "Alignment point on the cross-section envelope box at the lower index node reference line.Taken into account only for eccentricity type Ref.", GH_ParamAccess.item);
            pManager[12].Optional = true;

            pManager.AddParameter(new ENUM_LEEccAlignementPointParameter(), "RefEndAlignmentPoint", "RefAP2", "Alignment point on the cross-section envelope box at the higher index node reference line.Taken into account only for eccentricity type Ref.", GH_ParamAccess.item);
            pManager[13].Optional = true;

            // Releases at indices 14 and 15 take the output of GH_AxEccReleases, and their
            // position type is checked against the eccentricity type of the same end.
            pManager.AddParameter(new AxExcReleasesParameter(), "StartEccRelease", "EccR1", "Release settings at the lower index node. Taken into account only for eccentricity types CustomOffset, AlignementPoint, Group, Ref.", GH_ParamAccess.item);
            pManager[14].Optional = true;

            pManager.AddParameter(new AxExcReleasesParameter(), "EndEccRelease", "EccR2", "Release settings at the higher index node. Taken into account only for eccentricity types CustomOffset, AlignmentPoint, Group, Ref.", GH_ParamAccess.item);
            pManager[15].Optional = true;
        }

        /// <summary>
        /// Adds context-menu entries through Converter.AddItem for input indices 0 (ecc. type), 2
        /// (alignment point), 4 (rib auto type) and 12 (reference alignment point), followed by the
        /// base class items.
        /// </summary>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            Converter.AddItem(0, new GH_ENUM_LEccType_ValueList(), menu, "Line ecc. types", "line eccentricity types");
            Converter.AddItem(2, new GH_ENUM_LEccAlignementPoint_ValueList(), menu, "Line ecc. alignment points", "alignment points on the cross-section envelope box. (Only for eccentricity types: AlignmentPoint, Group and Ref.)");
            Converter.AddItem(4, new GH_ENUM_AutoEccentricityType_ValueList(), menu, "Auto ecc. type of ribs.", "Eccentricity type of ribs. (Only for eccentricity type: RibDomain.)");
            Converter.AddItem(12, new GH_ENUM_LEccAlignementPoint_ValueList(), menu, "Line ecc. alignment points (Ref)", "alignment points on the cross-section envelope box. (Only for eccentricity types: AlignmentPoint, Group and Ref.)");
            base.AppendAdditionalMenuItems(menu);
        }


        /// <summary>
        /// Single item output at index 0; SolveInstance sets it on every solution because no check
        /// returns early.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxLineEccentricityParameter(), "AXISVM Line Eccentricity", "AxLEcc", "AXISVM Line Eccentricity", GH_ParamAccess.item);
        }
        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            

            // Every holder starts default-constructed, and the GetData branches below add no
            // fallback values, so these defaults are what an empty optional input contributes to
            // the result.
            ENUM_AutoExcentricityType autoExcentricityScriptVariable = new ENUM_AutoExcentricityType();
            double ribYExcCustom = 0;
            double ribZExcCustom = 0;
            double ribYExcCustomEnd = 0;
            double ribZExcCustomEnd = 0;
            ENUM_LEEccType leEccType = new ENUM_LEEccType();
            ENUM_LEEccType leEccTypeEnd = new ENUM_LEEccType();
            ENUM_LEEccAlignementPoint leStartAlignmentPoint = new ENUM_LEEccAlignementPoint();
            ENUM_LEEccAlignementPoint leEndAlignmentPoint = new ENUM_LEEccAlignementPoint();
            int eccGroupIndex = 0;
            AxisLine refLine1 = new AxisLine();
            AxisLine refLine2 = new AxisLine();
            ENUM_LEEccAlignementPoint refLine1AlignmentPoint = new ENUM_LEEccAlignementPoint();
            ENUM_LEEccAlignementPoint refLine2AlignmentPoint = new ENUM_LEEccAlignementPoint();
            AxExcReleases leStartRelease = new AxExcReleases();
            AxExcReleases leEndRelease = new AxExcReleases();

            if(!(DA.GetData(0, ref leEccType))) { }
            if (!(DA.GetData(1, ref leEccTypeEnd))) { }
            if (!(DA.GetData(2, ref leStartAlignmentPoint))) { }
            if (!(DA.GetData(3, ref leEndAlignmentPoint))) { }
            if (!(DA.GetData(4, ref autoExcentricityScriptVariable))) { }
            if (!(DA.GetData(5, ref ribYExcCustom))) { }
            if (!(DA.GetData(6, ref ribZExcCustom))) { }
            if (!(DA.GetData(7, ref ribYExcCustomEnd))) { }
            if (!(DA.GetData(8, ref ribZExcCustomEnd))) { }
            // Sets 0 when no group index arrives, which matches the initial value.
            if (!(DA.GetData(9, ref eccGroupIndex))) { eccGroupIndex = 0; }
            if (!(DA.GetData(10, ref refLine1))) { }
            if (!(DA.GetData(11, ref refLine2))) { }
            if (!(DA.GetData(12, ref refLine1AlignmentPoint))) { }
            if (!(DA.GetData(13, ref refLine2AlignmentPoint))) { }
            if (!(DA.GetData(14, ref leStartRelease))) { }
            if (!(DA.GetData(15, ref leEndRelease)))  { }


            // Example: a start type of AlignmentPoint with the alignment point left at ELEECC_None
            // gives this warning. The end is checked separately by the next test.
            if (leEccType.Value.t == AxisVM.ELEEccType.EccentricityType_AlignmentPoint && leStartAlignmentPoint.Value.t == AxisVM.ELEEccAlignementPoint.ELEECC_None)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Start alignment point has not been chosen.");
            if (leEccTypeEnd.Value.t == AxisVM.ELEEccType.EccentricityType_AlignmentPoint && leEndAlignmentPoint.Value.t == AxisVM.ELEEccAlignementPoint.ELEECC_None)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "End alignment point has not been chosen.");
            // For Group, only the start alignment point is checked, since the message states that
            // end settings are not considered for this type.
            if (leEccType.Value.t == AxisVM.ELEEccType.EccentricityType_Group && leStartAlignmentPoint.Value.t == AxisVM.ELEEccAlignementPoint.ELEECC_None)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Start alignment point is not specified for eccentricity type Group. Note: the settings of end point are not considered for this type of eccentricity.");
            // Rib must be chosen at both ends. A start of Rib with an end of CustomOffset trips
            // this test, while Rib at both ends passes because the two types are equal.
            if ((leEccType.Value.t == AxisVM.ELEEccType.EccentricityType_Rib || leEccTypeEnd.Value.t == AxisVM.ELEEccType.EccentricityType_Rib) && leEccType.Value.t != leEccTypeEnd.Value.t)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Both the start and end eccentricity type must be RibDomain.");
            // Applies only when both ends are Rib with a custom auto type. It warns if all four
            // offsets are zero; a single non-zero value, such as EccZ2 = 0.1, is enough to pass.
            if (leEccType.Value.t == AxisVM.ELEEccType.EccentricityType_Rib && leEccTypeEnd.Value.t == AxisVM.ELEEccType.EccentricityType_Rib && autoExcentricityScriptVariable.Value.t == AxisVM.EAutoExcentricityType.AET_Custom && (ribYExcCustom == 0 && ribZExcCustom == 0 && ribYExcCustomEnd == 0 && ribZExcCustomEnd == 0))
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Set the y, z eccentricity values to specifiy the custom RibDomain eccentricity.");
            // CustomOffset checks each end against its own pair of offsets, so a start of (0, 0)
            // warns even when the end has offsets.
            if (leEccType.Value.t == AxisVM.ELEEccType.EccentricityType_CustomOffset && (ribYExcCustom == 0 && ribZExcCustom == 0))
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Start eccentricity type is custom, but the y, z eccentricity values are both zero.");
            if (leEccTypeEnd.Value.t == AxisVM.ELEEccType.EccentricityType_CustomOffset && (ribYExcCustomEnd == 0 && ribZExcCustomEnd == 0))
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "End eccentricity type is custom, but the y, z eccentricity values are both zero.");
            // The SourceCount test limits this check to releases that are actually wired, so the
            // default-constructed release at an unconnected input never triggers it. Auto is
            // accepted only at an end whose type is Ref.
            if (leEccType.Value.t != AxisVM.ELEEccType.EccentricityType_Ref && leStartRelease.Value.posType.t == AxisVM.EReleasePosType.RPT_Auto && Params.Input[14].SourceCount != 0)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The start eccentricity release can have Auto release position type only if start ecc. type is Ref.");
            if (leEccTypeEnd.Value.t != AxisVM.ELEEccType.EccentricityType_Ref && leEndRelease.Value.posType.t == AxisVM.EReleasePosType.RPT_Auto && Params.Input[15].SourceCount != 0)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The end eccentricity release can have Auto release position type only if end ecc. type is Ref.");
            // Uses wire count rather than the GetData result, so any connected source satisfies
            // this check.
            if (leEccType.Value.t == AxisVM.ELEEccType.EccentricityType_Ref && Params.Input[10].SourceCount == 0)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Define the start reference line for the selected ecc. type.");
            if (leEccTypeEnd.Value.t == AxisVM.ELEEccType.EccentricityType_Ref && Params.Input[11].SourceCount == 0)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Define the end reference line for the selected ecc. type.");


            // The argument order differs from the input order. It runs rib auto type first, then
            // start type with start offsets, end type with end offsets, then alignment points,
            // group index, reference lines, reference alignment points and releases.
            AxLineEccentricity  axLineEccentricity =  new AxLineEccentricity(autoExcentricityScriptVariable.Value,leEccType.Value,ribYExcCustom, ribZExcCustom, leEccTypeEnd.Value, ribYExcCustomEnd, ribZExcCustomEnd, leStartAlignmentPoint.Value, leEndAlignmentPoint.Value, eccGroupIndex,refLine1.Value, refLine2.Value, refLine1AlignmentPoint.Value, refLine2AlignmentPoint.Value, leStartRelease.Value, leEndRelease.Value);
            DA.SetData(0, axLineEccentricity);
        }


        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary | GH_Exposure.obscure; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                //You can add image files to your project resources and access them like this:
                return Resource1.ic_AxBeamEcc;
            }
        }

        /// <summary>
        /// Saved Grasshopper definitions find this component by this id, so changing it would leave
        /// existing instances unresolved.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("e356541c-1109-4f2a-a3c1-444b2b9f2351"); }
        }
    }
}
