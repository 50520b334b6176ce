/*
 * Grasshopper component that describes one wind load substructure, a named set of load panels with
 * roof-type-dependent settings, and outputs it as an AxWindLoadSubstructure, the type GH_WindLoad
 * accepts in its substructure list input. SolveInstance reads all nineteen inputs by index and
 * derives flags from the chosen roof type, internal pressure, friction effect and flat roof edge
 * type. It uses those flags twice: to warn when a needed input has no connected source, and to
 * mark inputs that do not apply as irrelevant. The context menu offers value lists for the six
 * enum inputs, addressed by the same input indices. A warning does not stop the solve; the
 * substructure is still built and output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Grasshopper;
using Grasshopper.Documentation;
using Grasshopper.GUI;
using Grasshopper.Kernel;

using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Shares AxGH_Component with GH_WindLoad, which supplies the relevance and necessity helpers
    /// used below.
    /// </summary>
    public class GH_WindLoadSubstructure : AxGH_Component
    {
        public GH_WindLoadSubstructure()
            : base("AXISVM Wind Load Substructure", "AxWLS", "Component to define Wind Load Substructures for Wind Load", "AXISVM", "2. Loads")
        { }

        /// <summary>
        /// The hidden flag keeps the component off the toolbar panel, while the quinary value still
        /// assigns it to the fifth section like GH_WindLoad.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quinary | GH_Exposure.hidden;
        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// As in GH_WindLoad, each pManager[n] index must equal the registration position. The
        /// warnings and menu items further down also address inputs by these positions (4, 6–9, 12,
        /// 14, 18 and 2, 3, 5, 11, 16, 17).
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Name of the wind substructure (use short, concise name).", GH_ParamAccess.item);
            pManager[0].Optional = false;

            pManager.AddParameter(new AxLoadPanelParameter(), "AxLoadPanel", "AxLP", "AXISVM Load Panel to apply the load on.", GH_ParamAccess.list);
            pManager[1].Optional = false;

            pManager.AddParameter(new ENUM_WindStructureRoofTypeParameter(), "RoofType", "RT", "Type of the loaded roof (flat, hip, monopitch, duopitch, barrel etc.).", GH_ParamAccess.item);
            pManager[2].Optional = false;

            pManager.AddParameter(new ENUM_FlatRoofEdgeTypeParameter(), "FlatRoofEdgeType", "FRET", "Edge type of flat roof (nothing, sharp, round...).", GH_ParamAccess.item);
            pManager[3].Optional = true;

            // One number serves three meanings chosen by the edge type: parapet height, rounding
            // radius or pitch angle. It is stored in heightOfEdge whichever meaning applies.
            pManager.AddNumberParameter("FlatRoofEdgeParam", "FREP", "Only for flat roof. If edge type is parapet wall: parapet height (h_p) [m], for round eaves: rounding radius (r) [m], for mansard eaves: pitch angle (alpha) [°].", GH_ParamAccess.item);
            pManager[4].Optional = true;

            pManager.AddParameter(new ENUM_RoofInternalPressureParameter(), "InternalPressure", "IP", "How the internal pressure should be handled (auto = approximative; opening area based, internal coefficients, off).", GH_ParamAccess.item);
            pManager[5].Optional = true;

            // The four direction inputs X+, X-, Y+ and Y- feed customGLeftPlus, customGLeftMinus,
            // customGRightPlus and customGRightMinus, in that order.
            pManager.AddNumberParameter("X+", "X+", "The role of this parameter depends on other inputs. " +
                "1) If internal pressure type is opening area based, this parameter is Mu_X+ []; " +
                "2) if it has type of internal coefficient: this parameter is cpi_X+ []; " +
                "3) for canopies and signboards: this is the blockage factor or shelter factor in X+ [].",
                GH_ParamAccess.item);
            pManager[6].Optional = true;

            pManager.AddNumberParameter("X-", "X-", "The role of this parameter depends on other inputs. " +
                "1) If internal pressure type is opening area based, this parameter is Mu_X- []; " +
                "2) if it has type of internal coefficient: this parameter is cpi_X- []; " +
                "3) for canopies and signboards: this is the blockage factor or shelter factor in X- [].",
                GH_ParamAccess.item);
            pManager[7].Optional = true;

            pManager.AddNumberParameter("Y+", "Y+", "The role of this parameter depends on other inputs. " +
                "1) If internal pressure type is opening area based, this parameter is Mu_Y+ []; " +
                "2) if it has type of internal coefficient: this parameter is cpi_Y+ []; " +
                "3) for canopies and signboards: this is the blockage factor or shelter factor in Y+ [].",
                GH_ParamAccess.item);
            pManager[8].Optional = true;

            pManager.AddNumberParameter("Y-", "Y-", "The role of this parameter depends on other inputs. " +
                "1) If internal pressure type is opening area based, this parameter is Mu_Y- []; " +
                "2) if it has type of internal coefficient: this parameter is cpi_Y- []; " +
                "3) for canopies and signboards: this is the blockage factor or shelter factor in Y- [].",
                GH_ParamAccess.item);
            pManager[9].Optional = true;

            // TorsionalEffect and IsMultispan default to false, so they yield a value even when
            // optional and unwired.
            pManager.AddBooleanParameter("TorsionalEffect", "TorsE", "This input controls whether there should be additional load cases created for torsional winds.", GH_ParamAccess.item, false);
            pManager[10].Optional = true;

            pManager.AddParameter(new ENUM_RoofFrictionEffectParameter(), "FrictionEffect", "FricE", "This input controls the handling of c_fr (smooth, rough, very rough or custom).", GH_ParamAccess.item);
            pManager[11].Optional = true;

            pManager.AddNumberParameter("CustomFriction", "CFric", "The custom value of c_fr [].", GH_ParamAccess.item);
            pManager[12].Optional = true;

            // Required and without a default, so the solve needs a value here. When it is true,
            // RelativeElevation is expected and a warning is raised if it has no source.
            pManager.AddBooleanParameter("IsRelativeElevation", "IsRE", "This input controls whether the elevation is relative to terrain level (if true), or not (if false).", GH_ParamAccess.item);
            pManager[13].Optional = false;

            pManager.AddNumberParameter("RelativeElevation", "RE", "The value of relative elevation: delta_z [m].", GH_ParamAccess.item);
            pManager[14].Optional = true;

            pManager.AddBooleanParameter("IsMultispan", "IsMS", "This input controls whether the canopy wind substructure is part of a multispan setup (if true), or not (if false).", GH_ParamAccess.item, false);
            pManager[15].Optional = true;

            pManager.AddParameter(new ENUM_RoofMultiSpanPosParameter(), "MultispanPosition", "MSPos", "This input is relevant only, if IsMultispan is true. This input gives the position of the roof in a multispan setup.", GH_ParamAccess.item);
            pManager[16].Optional = true;

            pManager.AddParameter(new ENUM_XYDirectionParameter(), "MultispanDirection", "MSDir", "This input is relevant only, if IsMultispan is true. This input defines the direction of the roof axis (X or Y).", GH_ParamAccess.item);
            pManager[17].Optional = true;

            pManager.AddNumberParameter("Solidity", "Sol", "The solidity factor (phi) [] for free standing walls, value between 0.8 and 1.0. The solidity ratio is proportional to the number of openings on the wall. 1.0 corresponds to a solid wall.", GH_ParamAccess.item);
            pManager[18].Optional = true;

            InitialFillNecessityList();
        }

        /// <summary>
        /// The first argument of each AddItem call is the input index of the matching enum
        /// parameter: 2 roof type, 3 flat roof edge type, 5 internal pressure, 11 friction effect,
        /// 16 multispan position and 17 multispan direction. Reordering inputs means updating these
        /// numbers.
        /// </summary>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            Converter.AddItem(2, new GH_ENUM_WindStructureRoofType_ValueList(), menu, "Roof types", "wind substructure roof types (flat, hip, monopitch, duopitch, barrel...)");
            Converter.AddItem(3, new GH_ENUM_FlatRoofEdgeType_ValueList(), menu, "Flat roof edge types", "flat roof edge types (nothing, sharp, round...)");
            Converter.AddItem(5, new GH_ENUM_RoofInternalPressure_ValueList(), menu, "Internal pressure types", "roof internal pressure types (auto, opening area based, internal coefficients, off)");
            Converter.AddItem(11, new GH_ENUM_RoofFrictionEffect_ValueList(), menu, "Friction effects", "roof friction effects (smooth, rough, very rough, custom)");
            Converter.AddItem(16, new GH_ENUM_RoofMultiSpanPos_ValueList(), menu, "Multispan positions", "roof multispan positions (for windsubstructures that are part of a multispan setup");
            Converter.AddItem(17, new GH_ENUM_XYDirection_ValueList(), menu, "Multispan directions", "multispan directions, direction of the roof axis (X or Y)");

            // Called after the custom entries so the base class can still add its own menu items.
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxWindLoadSubstructureParameter(), "AXISVM Wind Substructure", "AxWLS", "Wind substructure for AXISVM Wind Loads", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Locals start at zero, false or a freshly constructed enum wrapper. Because GetData
            // results are discarded, an unwired input leaves its initial value in place and that
            // value goes into the substructure.
            string Name = "";
            List<AxLoadPanel> AxLoadPanels = new List<AxLoadPanel>();
            ENUM_WindStructureRoofType roofType = new ENUM_WindStructureRoofType();
            ENUM_FlatRoofEdgeType flatRoofEdgeType = new ENUM_FlatRoofEdgeType();
            double heightOfEdge = 0;
            ENUM_RoofInternalPressure roofInternalPressure = new ENUM_RoofInternalPressure();
            double customGLeftPlus = 0;
            double customGLeftMinus = 0;
            double customGRightPlus = 0;
            double customGRightMinus = 0;
            bool isAlsoTorsional = false;
            ENUM_RoofFrictionEffect frictionEffect = new ENUM_RoofFrictionEffect();
            double customFriction = 0;
            bool isRelativeHeight = false;
            double relativeHeight = 0.0;
            bool isMultispan = false;
            ENUM_RoofMultiSpanPos multispanPos = new ENUM_RoofMultiSpanPos();
            ENUM_XYDirection multispanDir = new ENUM_XYDirection();
            double solidity = 0;

            if (DA.GetData(0, ref Name)) { };
            if (DA.GetDataList(1, AxLoadPanels)) { };
            if (DA.GetData(2, ref roofType)) { };
            if (DA.GetData(3, ref flatRoofEdgeType)) { };
            if (DA.GetData(4, ref heightOfEdge)) { };
            if (DA.GetData(5, ref roofInternalPressure)) { };
            if (DA.GetData(6, ref customGLeftPlus)) { };
            if (DA.GetData(7, ref customGLeftMinus)) { };
            if (DA.GetData(8, ref customGRightPlus)) { };
            if (DA.GetData(9, ref customGRightMinus)) { };
            if (DA.GetData(10, ref isAlsoTorsional)) { };
            if (DA.GetData(11, ref frictionEffect)) { };
            if (DA.GetData(12, ref customFriction)) { };
            if (DA.GetData(13, ref isRelativeHeight)) { };
            if (DA.GetData(14, ref relativeHeight)) { };
            if (DA.GetData(15, ref isMultispan)) { };
            if (DA.GetData(16, ref multispanPos)) { };
            if (DA.GetData(17, ref multispanDir)) { };
            if (DA.GetData(18, ref solidity)) { };

            // Every flag below compares the .t member of an enum wrapper's Value against an AxisVM
            // enum constant. The flags drive both the warnings and the relevance calls that
            // follow.
            var isFlatRoof = roofType.Value.t == AxisVM.EWindStructureRoofType.FLAT_ROOF;
            // Covers only the monopitch and duopitch canopy roof types. WST_CANOPY is tracked
            // separately in canopyOrSignBoard.
            var isSlopedRoof = roofType.Value.t == AxisVM.EWindStructureRoofType.CANOPY_MONOPITCH || roofType.Value.t == AxisVM.EWindStructureRoofType.CANOPY_DUOPITCH;
            var canopyOrSignBoard = roofType.Value.t == AxisVM.EWindStructureRoofType.WST_CANOPY;
            var freeStandingWall = roofType.Value.t == AxisVM.EWindStructureRoofType.WST_FREESTANDINGWALL;
            var internalCoefficients = roofInternalPressure.Value.t == AxisVM.ERoofInternalPressure.RIP_INTERNALCOEFFICIENTS;
            var opening = roofInternalPressure.Value.t == AxisVM.ERoofInternalPressure.RIP_OPENING;
            // True only when friction effect is RFE_USER_DEFINED, the case that needs the
            // CustomFriction input.
            var down = frictionEffect.Value.t == AxisVM.ERoofFrictionEffect.RFE_USER_DEFINED;
            var isNoEdge = flatRoofEdgeType.Value.t == AxisVM.EFlatRoofEdgeType.RES_NONE;
            var isSharp = flatRoofEdgeType.Value.t == AxisVM.EFlatRoofEdgeType.RES_SHARP;

            // Checks SourceCount, meaning connected wires, not the data received. Example: a flat
            // roof with any edge type other than none or sharp and nothing wired to input 4 gives
            // this warning.
            if (isFlatRoof && (!isNoEdge && !isSharp) && (Params.Input[4].SourceCount == 0))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Flat roof edge parameter must be defined for the selected flat roof edge type.");
            }

            // The warning fires if any one of the four direction inputs has no source. Example:
            // internal coefficients with X+, X- and Y+ wired but Y- unwired still warns.
            if ((internalCoefficients || opening || isSlopedRoof || freeStandingWall) && ((Params.Input[6].SourceCount == 0 || Params.Input[7].SourceCount == 0 || Params.Input[8].SourceCount == 0 || Params.Input[9].SourceCount == 0)))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "X+, X-, Y+, Y- parameters need to be filled in case of the selected roof type and/or internal pressure type.");
            }

            // Raised independently of roof type, so an undefined internal pressure warns even when
            // InternalPressure is flagged irrelevant below.
            if (roofInternalPressure.Value.t == AxisVM.ERoofInternalPressure.RIP_UNDEFINED)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Internal pressure is set to type 'Undefined'. Choose a valid type instead.");
            }

            // Custom friction only has to be wired when the friction effect is user-defined; every
            // other friction effect skips this check.
            if (down && Params.Input[12].SourceCount == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Custom friction coefficient must be defined (since custom friction effect is selected).");
            }

            if (isRelativeHeight && Params.Input[14].SourceCount == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The value of relative elevation must be defined.");
            }

            // Solidity is only checked for free-standing walls, matching its relevance condition
            // below.
            if (freeStandingWall && Params.Input[18].SourceCount == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The solidity factor (phi) must be defined for free standing walls.");
            }

            SetToIrrelevantIf("FlatRoofEdgeType", !isFlatRoof);
            // Equivalent to !isFlatRoof || isNoEdge || isSharp. Example: a flat roof with a sharp
            // edge flags FlatRoofEdgeParam, which mirrors the warning condition above.
            SetToIrrelevantIf("FlatRoofEdgeParam", !isFlatRoof || (isFlatRoof && (isNoEdge || isSharp)));
            // Sloped canopies, free-standing walls and WST_CANOPY do not use internal pressure, so
            // the input is flagged for those roof types.
            SetToIrrelevantIf("InternalPressure", isSlopedRoof || freeStandingWall || canopyOrSignBoard);
            // The four direction inputs stay relevant if any one of internal coefficients,
            // opening, sloped roof, canopy or free-standing wall applies. Otherwise all four are
            // flagged together.
            SetToIrrelevantIf("X+", (!internalCoefficients && !opening && !isSlopedRoof && !canopyOrSignBoard && !freeStandingWall));
            SetToIrrelevantIf("X-", (!internalCoefficients && !opening && !isSlopedRoof && !canopyOrSignBoard && !freeStandingWall));
            SetToIrrelevantIf("Y+", (!internalCoefficients && !opening && !isSlopedRoof && !canopyOrSignBoard && !freeStandingWall));
            SetToIrrelevantIf("Y-", (!internalCoefficients && !opening && !isSlopedRoof && !canopyOrSignBoard && !freeStandingWall));
            SetToIrrelevantIf("TorsionalEffect", canopyOrSignBoard);
            SetToIrrelevantIf("FrictionEffect", canopyOrSignBoard);
            // CustomFriction is relevant only in the user-defined friction case that the warning
            // above checks.
            SetToIrrelevantIf("CustomFriction", !down);
            SetToIrrelevantIf("RelativeElevation", !isRelativeHeight);
            SetToIrrelevantIf("IsMultiSpan", !isSlopedRoof);
            SetToIrrelevantIf("MultiSpanPosition", !isMultispan);
            SetToIrrelevantIf("MultiSpanDirection", !isMultispan);
            SetToIrrelevantIf("Solidity", !freeStandingWall);

            // Keeps only non-null load panel entries with a non-null Value, so the substructure
            // receives plain AxLoadPanel values.
            List<Structs.AxLoadPanel> axLoadPanels = new List<Structs.AxLoadPanel>();
            foreach (var axLoadPanel in AxLoadPanels)
            {
                if (axLoadPanel is object && axLoadPanel.Value is object) axLoadPanels.Add(axLoadPanel.Value);
            }

            // Enum inputs are passed as their unwrapped .Value, and the numeric, boolean and name
            // values are passed as read. Irrelevant inputs are still included with whatever value
            // they hold.
            AxWindLoadSubstructure axWindLoadSubstructureValue = new AxWindLoadSubstructure( Name,
                                                                                             axLoadPanels,
                                                                                             roofType.Value,
                                                                                             flatRoofEdgeType.Value,
                                                                                             heightOfEdge,
                                                                                             roofInternalPressure.Value,
                                                                                             customGLeftPlus,
                                                                                             customGLeftMinus,
                                                                                             customGRightPlus,
                                                                                             customGRightMinus,
                                                                                             isAlsoTorsional,
                                                                                             frictionEffect.Value,
                                                                                             customFriction,
                                                                                             isRelativeHeight,
                                                                                             relativeHeight,
                                                                                             isMultispan,
                                                                                             multispanPos.Value,
                                                                                             multispanDir.Value,
                                                                                             solidity);

            // The single item output carries one substructure per solve.
            DA.SetData(0, axWindLoadSubstructureValue);
        }
        protected override Bitmap Icon { get { return Resource1.ic_AxLoadWindSub; } }
        /// <summary>
        /// Grasshopper identifies saved instances of this component by this GUID, so changing it
        /// would stop existing documents from finding it.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("d07ef250-ebc8-44f9-94a2-4dc692d7d523"); } }
    }
}
