/*
 * Applies AXISVM result display settings (view, display, result type and component, scale,
 * envelopes, color legend) to an open AXISVM model once the Start input is true. It then reports
 * messages on the Error output and a Done flag. SolveInstance resets the shared errors list and
 * done flag, and outputs Done = false. It then checks the app input, the number of result cases
 * and whether the chosen result type has a component list. It retargets any connected
 * result-component value list that belongs to another result type and schedules a new solution.
 * Any of these conditions stops the run before anything is applied. AddError feeds the same errors
 * list that ApplyDisplaySettings results are appended to. An optional delay and then a fixed pause
 * block the solution after the settings are applied.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public class GH_AxResultsDisplaySettings : AxGH_Component
    {
        /// <summary>
        /// Messages for the current solution only: cleared at the start of every SolveInstance,
        /// filled by AddError and by ApplyDisplaySettings, and sent to the Error output.
        /// </summary>
        private List<Structs.AXISVMError> errors = new List<Structs.AXISVMError>();
        /// <summary>
        /// Stays false until ApplyDisplaySettings has returned; any early return leaves the Done
        /// output false.
        /// </summary>
        private bool done = false;

        /// <summary>
        /// Initializes a new instance of the GH_AxResultsDisplaySettings class.
        /// </summary>
        public GH_AxResultsDisplaySettings() : base("AXISVM Result Display Settings", "AxRDS", "Component to define the display settings of AXISVM results", "AXISVM", "6. Results") { }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisAppDataParameter(), "AxApp", "AxApp", "AXISVM application and model to display the results within", GH_ParamAccess.item);
            pManager[0].Optional = true;

            pManager.AddParameter(new AxResultCaseParameter(), "AxResultCase", "AxResC", "Result case to display in the AXISVM window.", GH_ParamAccess.item);
            pManager[1].Optional = true;

            pManager.AddParameter(new ENUM_ViewParameter(), "View", "View", "Model view (front: X-Z plane, top: X-Y plane, side: Y-Z plane, perspective).", GH_ParamAccess.item);
            pManager[2].Optional = false;

            pManager.AddParameter(new ENUM_DisplayParameter(), "ModelDisplay", "Disp", "Type of model display, e.g. wireframe, hidden, rendered etc.", GH_ParamAccess.item);
            pManager[3].Optional = false;

            pManager.AddParameter(new ENUM_ResultTypeDisplay_Parameter(), "ResultType", "ResT", "Result type to be displayed in the AXISVM window. Create value list from the pop-up menu.", GH_ParamAccess.item);
            pManager[4].Optional = true;

            pManager.AddParameter(new ENUM_DisplayResultComponentParameter(), "ResultComponent", "ResComp", "Result component to be displayed in the AXISVM window. Contents of the value list are always adjusted to the selected result type. Create value list from the pop-up menu.", GH_ParamAccess.item);
            pManager[5].Optional = true;

            pManager.AddNumberParameter("Scale", "Sc", "Scale of value on display.", GH_ParamAccess.item, 1.0);
            pManager[6].Optional = true;

            pManager.AddParameter(new ENUM_DisplayModeParameter(), "ResDisplayMode", "RDM", "Result display mode, e.g. Diagram, DiagramFilled, Isolines etc.", GH_ParamAccess.item);
            pManager[7].Optional = true;

            pManager.AddBooleanParameter("DeformedShape", "Defo", "If true, deformed shape is displayed (where possible), if false (default) undeformed shape is shown.", GH_ParamAccess.item, false);
            pManager[8].Optional = true;

            pManager.AddParameter(new WriteValuesToParameter(), "AxWriteValuesTo", "AxWVT", "Set the displayed values using AXISVM WriteValuesTo component or simply connect a Boolean input to set all values to be displayed (true) or hidden (false).", GH_ParamAccess.item);
            pManager[9].Optional = true;

            pManager.AddBooleanParameter("AutoScale", "ASc", "If true (default), adjusts the diagram scale automatically.", GH_ParamAccess.item, true);
            pManager[10].Optional = true;

            pManager.AddParameter(new ENUM_DisplayedEnvelopesParameter(), "DisplayedEnvelopes", "DE", "Envelopes to be displayed: all, current or custom. Default: all.", GH_ParamAccess.item);
            pManager[11].Optional = true;

            pManager.AddParameter(new AxColorLegendParameter(), "AxColorLegend", "AxCL", "Settings of the color legend. If no input is connected, the default settings are applied.", GH_ParamAccess.item);
            pManager[12].Optional = true;

            pManager.AddNumberParameter("Duration", "D", "User may define a delay [sec] between displaying the given results and turning the Done output to True. Default: 0. User may use this feature if result display between two analyses is required to stay on the monitor for a given duration, before giving a Done = True sign to the downstream components.", GH_ParamAccess.item, 0.0);
            pManager[13].Optional = true;

            pManager.AddBooleanParameter("Start", "S", "If true, the above defined display settings are applied in AXISVM. Default: false.", GH_ParamAccess.item, false);
            pManager[14].Optional = false;

            InitialFillNecessityList();
            // The AxApp parameter stays optional to Grasshopper, so a missing app still reaches
            // SolveInstance, where it is reported as a warning. The component's own necessity list
            // marks it mandatory.
            inputNecessityList[0] = InputNecessity.mandatory;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            ENUM_ResultTypeDisplay resultTypeDisplay = new ENUM_ResultTypeDisplay();
            // Reads the data currently on the ResultType input so the result-component list
            // offered in the menu matches the selected result type. Items that fail to cast are
            // ignored, the last item that casts wins, and with no data the default
            // ENUM_ResultTypeDisplay is used.
            IGH_Structure iGHStruct = Params.Input[4].VolatileData;

            if (iGHStruct.DataCount > 0)
            {
                IGH_StructureEnumerator iGHStructEnum = iGHStruct.AllData(false);
                foreach (IGH_Goo iGHGoo in iGHStructEnum)
                {
                    try
                    {
                        resultTypeDisplay = (ENUM_ResultTypeDisplay)iGHGoo;
                    }
                    catch (Exception) { }
                }
            }

            // Each index is the position of the matching input in RegisterInputParams.
            Converter.AddItem(2, new GH_ENUM_View_ValueList(), menu, "Views", "views");
            Converter.AddItem(3, new GH_ENUM_Display_ValueList(), menu, "Display types", "display types");
            Converter.AddItem(4, new GH_ENUM_ResultTypeDisplay_ValueList(), menu, "Result types", "result types");
            Converter.AddItem(5, new GH_ENUM_DisplayResultCompExt_ValueList(resultTypeDisplay), menu, "Result components", "result components");
            Converter.AddItem(7, new GH_ENUM_DisplayMode_ValueList(), menu, "Display modes", "display modes");
            Converter.AddItem(11, new GH_ENUM_DisplayedEnvelopes_ValueList(), menu, "Displayed envelope types", "displayed envelope types");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Error", "Err", "If any error message occurs during the display process, user can read it inside a Panel component.", GH_ParamAccess.list);
            pManager.AddBooleanParameter("Done", "Done", "True if the component finished working (regardless the success of the process), false otherwise.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxResultCase axResultCase = new AxResultCase();
            ENUM_View enumView = new ENUM_View();
            ENUM_Display enumDisplay = new ENUM_Display();
            ENUM_ResultTypeDisplay enumResultTypeDisplay = new ENUM_ResultTypeDisplay();
            ENUM_DisplayResultComponent enumDisplayResultComponent = new ENUM_DisplayResultComponent();
            double scale = 1;
            ENUM_DisplayMode enumDisplayMode = new ENUM_DisplayMode();
            bool deformedShape = false;
            WriteValuesTo axWritevaluesTo = null;
            bool autoScale = true;
            bool start = false;
            ENUM_DisplayedEnvelopes displayedEnvelopes = new ENUM_DisplayedEnvelopes();
            bool lockByAll = false;
            double duration = 0;
            AxColorLegend axColorLegend = null;

            // Reset happens before any input is read, so every early return below leaves Done =
            // false and an empty error list for this run.
            this.done = false;
            this.errors.Clear();
            DA.SetData(1, done);

            AxisAppData axisAppData = null;
            DA.GetData(0, ref axisAppData);

            bool interrupt = false;
            // A missing app only sets the interrupt flag, so the remaining checks still run and
            // report their own messages before the method returns.
            if (axisAppData == null || axisAppData.Value == null || axisAppData.Value.axApp == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxApp input is null at the moment.");
                interrupt = true;
            }
            else
            {
                this.appData = axisAppData.Value;
            }

            DA.GetData(1, ref axResultCase);
            DA.GetData(2, ref enumView);
            DA.GetData(3, ref enumDisplay);
            DA.GetData(4, ref enumResultTypeDisplay);
            DA.GetData(5, ref enumDisplayResultComponent);
            DA.GetData(6, ref scale);
            DA.GetData(7, ref enumDisplayMode);
            DA.GetData(8, ref deformedShape);
            DA.GetData(9, ref axWritevaluesTo);
            DA.GetData(10, ref autoScale);
            DA.GetData(11, ref displayedEnvelopes);
            DA.GetData(12, ref axColorLegend);
            DA.GetData(13, ref duration);
            // The Start input (index 14) goes into lockByAll, which decides further down whether
            // the settings are actually applied.
            DA.GetData(14, ref lockByAll);

            // Counts items across the whole input structure, so two cases in separate branches
            // also trigger the warning; only one case can be displayed at a time.
            if (Params.Input[1].VolatileDataCount > 1)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "More than one AxResultCase values are detected. Reduce to one result case, more result cases can not be displayed at once.");
                interrupt = true;
            }

            //Change result component's list depending on the selected result type if not matching
            string rtName = CamelCaseStringTools.GetWordWithoutPrefix(enumResultTypeDisplay);
            // When no result type name can be derived, the component-list lookup is skipped
            // entirely.
            if (rtName != null && rtName != "")
            {
                GHAxAbsResultComponent ax = GHAxAbsResultComponent.GetResultComponentInfo(enumResultTypeDisplay);
                if(ax == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, rtName + " result component list is not available or not valid.");
                    interrupt = true;
                }
            }

            // Each connected source whose name, with spaces removed, does not contain the result
            // type name is treated as a list for another result type. If it is a result-component
            // value list, it is pointed at the current result type and the current run is
            // abandoned. Sources of other kinds are left alone.
            if (Params.Input[5].SourceCount > 0)
            {
                IList<IGH_Param> sources = Params.Input[5].Sources;
                foreach (IGH_Param source in sources)
                {
                    string sourceName = source.Name.Replace(" ", "");
                    if (!sourceName.Contains(rtName))
                    {
                        GH_ENUM_DisplayResultCompExt_ValueList valueList = source as GH_ENUM_DisplayResultCompExt_ValueList;
                        if (valueList != null)
                        {
                            valueList.resultTypeDisplay = enumResultTypeDisplay;
                            // The document cannot be changed during a running solution, so
                            // reloading and expiring the list is deferred to a callback run before
                            // a new solution 1 ms later; if the component has no document, nothing
                            // is scheduled.
                            OnPingDocument()?.ScheduleSolution(1, d => { valueList.LoadResultCompData(); valueList.ExpireSolution(false); });
                            interrupt = true;
                        }
                    }
                }
            }

            if (interrupt)
            {
                return;
            }

            // Optional inputs that supply nothing keep the fresh objects created at the top of the
            // method. Each wrapper is still null-checked before its Value is taken, while the
            // result case's Value is passed directly.
            AxDisplaySettings axDisplaySettings = new AxDisplaySettings(
                axResultCase.Value,
                enumView == null ? null : enumView.Value,
                enumDisplay == null ? null : enumDisplay.Value,
                enumDisplayResultComponent == null ? null : enumDisplayResultComponent.Value,
                scale,
                enumDisplayMode == null ? null : enumDisplayMode.Value,
                deformedShape,
                axWritevaluesTo == null ? null : axWritevaluesTo.Value,
                autoScale,
                start,
                displayedEnvelopes == null ? null : displayedEnvelopes.Value,
                axColorLegend == null ? null : axColorLegend.Value
                );
            AxisVMApplication axApp = appData.axApp;
            AxisVMModels models = axApp.Models;
            AxisVMModel model = models[1];
            // The settings object is built and the model fetched on every uninterrupted run, but
            // they are only applied when Start is true.
            if (!lockByAll)
                return;

            string sResCompL = enumDisplayResultComponent.Value.ToString().ToLower();
            string sMinMaxL = axResultCase.Value.minMaxType.ToString().ToLower();
            // Only for envelope cases, the lower-cased result component name is compared with the
            // case's min/max type. For example, a component whose name contains "max" with a case
            // of type Min adds a note. The note goes into the error list and does not stop the
            // settings from being applied.
            if (axResultCase.Value.envelopeName != "")
            {
                if (((sResCompL.Contains("min") && !sMinMaxL.Equals("min")) ||
                    (sResCompL.Contains("max") && !sMinMaxL.Equals("max")) ||
                    (sResCompL.Contains("minmax") && !sMinMaxL.Equals("minmax"))))
                {
                    AddError(null, "", string.Format("Note: The result component '{0}' and the envelope MinMaxType ({1}) may do not match, therefore the envelope MinMaxType is not considered during display.",
                        CamelCaseStringTools.GetWordWithoutPrefix(enumDisplayResultComponent.Value), axResultCase.Value.minMaxType));
                }
            }

            // Errors from applying the settings come after any note added above.
            errors.AddRange(axDisplaySettings.Value.ApplyDisplaySettings(model));
            done = true;

            DA.SetDataList(0, errors);

            // The duration is given in seconds and converted to whole milliseconds, for example
            // 1.5 gives 1500. Zero or negative values skip the wait.
            int durationInMilliSec = Convert.ToInt32(duration * 1e3);
            if (durationInMilliSec > 0)
            {
                // The sleep runs on the solution thread, so Grasshopper stays blocked for the
                // whole delay.
                System.Threading.Thread.Sleep(durationInMilliSec);
            }
            // Overwrites the false value set at the start of the run, so downstream components see
            // Done = true only after the settings were applied and the delay has passed.
            DA.SetData(1, done);
            // A further half-second block follows on every run that applies settings, independent
            // of the Duration input.
            System.Threading.Thread.Sleep(500);
        }

        /// <summary>
        /// Routes errors reported through the base component into this component's list, so they
        /// appear on the Error output of the current solution.
        /// </summary>
        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            errors.Add(new Structs.AXISVMError(error, parameter, mainMessage, extMessage));
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary;
        protected override Bitmap Icon => Properties.Resource1.ir_ResultDisplay;
        public override Guid ComponentGuid => new Guid("{f552d8fa-f7e2-491e-b50f-4bc3d92cebd5}");
    }
}
