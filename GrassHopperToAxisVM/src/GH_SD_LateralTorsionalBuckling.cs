/*
 * Builds one lateral-torsional buckling settings value for steel design from fourteen inputs.
 * RegisterInputParams fixes each input's index and name; SolveInstance reads them by index and
 * passes the names to SetToIrrelevantIf. AppendAdditionalMenuItems attaches value lists to the
 * enum inputs by the same indices. On each solve, inputs are flagged as irrelevant according to
 * the load position, Mcr method, lateral support type and cantilever flag. The output is then set,
 * unless the Mcr method or the load position triggers a warning, in which case no output is
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using GrassHopperToAxisVM.Read.Code.Param;


namespace GrassHopperToAxisVM
{
    public class GH_SD_LateralTorsionalBuckling : AxGH_Component
    {
        // ============================================================
        //                    INITIALIZATION
        // ============================================================

        /// <summary>
        /// Initializes a new instance of the GH_SD_LateralTorsionalBuckling class.
        /// </summary>
        public GH_SD_LateralTorsionalBuckling() : base("AXISVM SD Lateral-Torsional Buckling", "AxLTB", "Component to define the lateral-torsional buckling settings for the steel design members in AXISVM", "AXISVM", "7. Steel Design") { }


        // ============================================================
        //                  IMPLEMENTATION OF ABSTRACT METHODS
        // ============================================================

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The order of these registrations fixes the indices 0 to 13. Those indices are used
            // by GetData and Converter.AddItem, and SetToIrrelevantIf uses the names given here,
            // so reordering or renaming an input means updating all three places.
            pManager.AddParameter(new ENUM_SteelLTBucklingCurvesParameter(), "LTBCurve", "Curve", "Lateral torsional buckling curves.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddParameter(new ENUM_SteelLoadPositionParameter(), "LoadPosition", "LP", "Relative load position in local z axis.", GH_ParamAccess.item);
            pManager[1].Optional = false;
            // There is no default here, so when nothing is connected GetData leaves customLoadPos
            // at the 0 it was declared with.
            pManager.AddNumberParameter("CustomLoadPos", "CLP", "User-defined, relative load position in local z axis. (Considered only if LoadPosition input is Custom.)", GH_ParamAccess.item);
            pManager[2].Optional = true;
            pManager.AddParameter(new ENUM_SteelMcrMethodParameter(), "McrMethod", "McrM", "Define how to determine Mcr.", GH_ParamAccess.item);
            pManager[3].Optional = false;
            pManager.AddNumberParameter("C1", "C1", "Steel design factor C1 (depends on McrMethod and cross-section).", GH_ParamAccess.item);
            pManager[4].Optional = true;
            pManager.AddNumberParameter("C2", "C2", "Steel design factor C2 (depends on McrMethod and cross-section).", GH_ParamAccess.item);
            pManager[5].Optional = true;
            pManager.AddNumberParameter("C3", "C3", "Steel design factor C3 (depends on McrMethod and cross-section).", GH_ParamAccess.item);
            pManager[6].Optional = true;
            // The default of 1.0 is what SolveInstance receives when nothing is connected,
            // overriding the 0 that Kw is declared with.
            pManager.AddNumberParameter("Kw", "Kw", "Warping constraint factor.", GH_ParamAccess.item, 1.0);
            pManager[7].Optional = true;
            pManager.AddNumberParameter("Mcr", "Mcr", "User-defined Mcr.", GH_ParamAccess.item);
            pManager[8].Optional = true;
            pManager.AddParameter(new ENUM_SteelLateralSupportsParameter(), "LateralSupportType", "LSType", "Lateral support type.", GH_ParamAccess.item);
            pManager[9].Optional = true;
            // This is the only list input, and it is read with GetDataList rather than GetData.
            pManager.AddParameter(new AxSD_LateralSupportParameter(), "LateralSupports", "LS", "List of lateral supports.", GH_ParamAccess.list);
            pManager[10].Optional = true;
            pManager.AddBooleanParameter("Cantilever", "Cant", "Cantilever checkbox.", GH_ParamAccess.item, false);
            pManager[11].Optional = true;
            pManager.AddParameter(new ENUM_SteelCantileverFixedEndParameter(), "CantFixedEnd", "CFE", "Start or end node of the cantilever is fixed.", GH_ParamAccess.item);
            pManager[12].Optional = true;
            pManager.AddBooleanParameter("ConsiderWarping", "CW", "If true, warping torsion is considered in lateral torsional buckling. Relevant only for 7DOF elements.", GH_ParamAccess.item, false);
            pManager[13].Optional = true;
            InitialFillNecessityList();
        }

        /// <summary>
        /// Adds in additional menu items which are specific to this component
        /// This method is a good place to include any additional functionality that
        /// only applies to this object.
        /// </summary>
        /// <param name="menu">Menu to which the items must be added.</param>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Each first argument is the index of an enum input registered above: 0 for curves, 1
            // for load position, 3 for Mcr method, 9 for lateral support type and 12 for
            // cantilever end.
            Converter.AddItem(0, new GH_ENUM_SteelLTBucklingCurves_ValueList(), menu, "LT Buckling curves", "Lateral torsional buckling curves");
            Converter.AddItem(1, new GH_ENUM_SteelLoadPosition_ValueList(), menu, "Load positions", "Load positions");
            Converter.AddItem(3, new GH_ENUM_SteelMcrMethod_ValueList(), menu, "Mcr calculation methods", "Mcr calculation methods");
            Converter.AddItem(9, new GH_ENUM_SteelLateralSupports_ValueList(), menu, "Lateral support types", "lateral support types (auto / estimated / fork support / user-defined)");
            Converter.AddItem(12, new GH_ENUM_SteelCantileverFixedEnd_ValueList(), menu, "Cantilever ends", "cantilever ends to select the fixed one");
            base.AppendAdditionalMenuItems(menu);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSDLateralTorsionalParameter(), "AXISVM Lateral-Torsional Buckling", "AxLTB", "Lateral-torsional buckling settings of the steel design module.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // declaration
            ENUM_SteelLTBucklingCurves LTBCurve = new ENUM_SteelLTBucklingCurves();
            // The declared values stand for whatever an unconnected optional input leaves behind,
            // because GetData only overwrites a variable when it obtains data.
            ENUM_SteelLoadPosition loadPosition = new ENUM_SteelLoadPosition();
            double customLoadPos = 0;
            // Unlike the other enum wrappers, which come in through the static Structs import,
            // this one is named through the Read.Code.Goo namespace.
            Read.Code.Goo.ENUM_SteelMcrMethod mcrMethod = new Read.Code.Goo.ENUM_SteelMcrMethod();
            double C1 = 0;
            double C2 = 0;
            double C3 = 0;
            double Kw = 0;
            double Mcr = 0;
            ENUM_SteelLateralSupports latSupType = new ENUM_SteelLateralSupports();
            // GetDataList appends into this list, so it may hold null items; those are filtered
            // out before the output is built.
            List<AxSD_LateralSupport> latSup = new List<AxSD_LateralSupport>();
            bool cantilever = false;
            ENUM_SteelCantileverFixedEnd cantFixedEnd = new ENUM_SteelCantileverFixedEnd();
            bool considerWarping = false;


            // recall data
            DA.GetData(0, ref LTBCurve);
            DA.GetData(1, ref loadPosition);
            DA.GetData(2, ref customLoadPos);
            DA.GetData(3, ref mcrMethod);
            DA.GetData(4, ref C1);
            DA.GetData(5, ref C2);
            DA.GetData(6, ref C3);
            DA.GetData(7, ref Kw);
            DA.GetData(8, ref Mcr);
            DA.GetData(9, ref latSupType);
            DA.GetDataList(10, latSup);
            DA.GetData(11, ref cantilever);
            DA.GetData(12, ref cantFixedEnd);
            DA.GetData(13, ref considerWarping);

            // dependency
            bool custLoadPos = loadPosition.Value.t == AxisVM.ESteelLoadPosition.S_LP_Custom;
            // Only one of these four Mcr flags can be true at a time, because each compares the
            // same enum value.
            bool mcrModeUser = mcrMethod.Value.t == AxisVM.EMcrMethod.S_MCR_User;
            bool mcrModeAutoLS = mcrMethod.Value.t == AxisVM.EMcrMethod.S_MCR_AutoLS;
            bool mcrModeUniformBM = mcrMethod.Value.t == AxisVM.EMcrMethod.S_MCR_UniformBM;
            bool mcrModeHilditch = mcrMethod.Value.t == AxisVM.EMcrMethod.S_MCR_Hildidch;
            // The auto flag depends only on the lateral support type, not on the Mcr method, so it
            // still drives the Cantilever rules when LateralSupportType itself is flagged
            // irrelevant.
            bool auto = latSupType.Value.t == AxisVM.ESteelLateralSupports.S_LS_AutoFromDiagram;

            // Each name string must match a name registered in RegisterInputParams exactly.
            SetToIrrelevantIf("CustomLoadPos", !custLoadPos);
            // The C factors drop out progressively. UniformBM flags only C1; Hilditch flags C1 and
            // C2; User and AutoLS flag all three. Any other method keeps all three relevant.
            SetToIrrelevantIf("C1", mcrModeUser || mcrModeAutoLS || mcrModeUniformBM || mcrModeHilditch);
            SetToIrrelevantIf("C2", mcrModeUser || mcrModeAutoLS || mcrModeHilditch);
            SetToIrrelevantIf("C3", mcrModeUser || mcrModeAutoLS);
            // Kw is irrelevant for the User method. For AutoLS it stays relevant only when the
            // support type is auto-from-diagram; for example, AutoLS with a non-auto support type
            // flags Kw as irrelevant.
            SetToIrrelevantIf("Kw", mcrModeUser || (mcrModeAutoLS && !auto));
            // Mcr is the mirror of the User flag: it is relevant only when McrMethod is User.
            SetToIrrelevantIf("Mcr", !mcrModeUser);
            SetToIrrelevantIf("LateralSupportType", !mcrModeAutoLS);
            SetToIrrelevantIf("LateralSupports", !mcrModeAutoLS);
            // CantFixedEnd needs both conditions. With auto support type but Cantilever false,
            // Cantilever is relevant while CantFixedEnd is flagged irrelevant.
            SetToIrrelevantIf("Cantilever", !auto);
            SetToIrrelevantIf("CantFixedEnd", !auto || !cantilever);

            // This chain raises at most one warning. In both warning branches SetData is never
            // called, so the output stays empty for that solve. For example, ByUserAllow warns
            // regardless of load position, and Actual load position warns for any method other
            // than AutoLS.
            if (mcrMethod.Value.t == AxisVM.EMcrMethod.S_MCR_ByUserAllow)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The selected Mcr method is obsolete (was used up to AXISVM v13 R2). Choose the update version called AutoLS that is able to consider lateral supports.");
            else if (!mcrModeAutoLS && loadPosition.Value.t == AxisVM.ESteelLoadPosition.S_LP_Actual)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Load position 'Actual' is valid only for AutoLS Mcr method. Choose an other load position.");
            else
            {
                // This list collects the Value of each wrapped support, which is the element type
                // the output constructor takes.
                List<Structs.AxSD_LateralSupport> lateralSupportsOut = new List<Structs.AxSD_LateralSupport>();
                foreach (AxSD_LateralSupport input in latSup)
                {
                    // Null items coming from the list input are skipped. An empty or unconnected
                    // list therefore produces an empty support list in the output rather than an
                    // error.
                    if (input != null)
                        lateralSupportsOut.Add(input.Value);
                }

                // Assign data to output parameter.
                DA.SetData(0, new AxSDLateralTorsionalBuckling(LTBCurve.Value, loadPosition.Value, customLoadPos, mcrMethod.Value, C1, C2, C3, 0, Kw, Mcr, latSupType.Value, lateralSupportsOut, cantilever, cantFixedEnd.Value, considerWarping));
            }
        }



        // ============================================================
        //                   INHERITED FIELD REALIZATION
        // ============================================================

        /// <summary>
        /// Provides an Exposure enumeration which tells Grasshopper where the component should show up in the UI. 
        /// This is usually a combination of PrimaryRibbon, SecondaryRibbon, Toolbar or VolatileEditor
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.primary;

        /// <summary>
        /// The icon which should be visible in the Grasshopper component toolbar. 
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxSteelLTB;

        /// <summary>
        /// Each component must have a unique Guid to identify it. 
        /// It is vital this Guid doesn't change otherwise old ghx files 
        /// that use the old Guid will not be able to find this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("f2ff58aa-299a-49a3-91fd-467a72a1d485");
    }
}
