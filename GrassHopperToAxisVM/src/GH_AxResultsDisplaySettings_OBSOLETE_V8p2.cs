/*
 * Builds a result display setup for AXISVM from up to fifteen inputs and, when Start is true,
 * applies it to a model of the connected AXISVM application. Each solve first resets the shared
 * `errors` list and the Done output, then reads every input and runs validity checks. A failed
 * check adds a warning and ends the run before anything reaches AXISVM. Messages from the mismatch
 * check, `AddError` and `ApplyDisplaySettings` all gather in `errors` and are published as the
 * Error output. The Result components menu and the connected result component value list both
 * follow the value currently on the ResultType input, so that list is re-synchronised whenever the
 * two disagree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class GH_AxResultsDisplaySettings_OBSOLETE_V8p2 : AxGH_Component
    {
        #region Component
        /// <summary>
        /// Shared by `AddError` and `SolveInstance`; cleared at the start of each solve so that
        /// messages from one run never carry into the next.
        /// </summary>
        List<Structs.AXISVMError> errors = new List<Structs.AXISVMError>();
        bool done = false;
        public GH_AxResultsDisplaySettings_OBSOLETE_V8p2() : base("AXISVM Result Display Settings-V8p2", "AxRDS", "Component to define the display settings of AXISVM results", "AXISVM", "6. Results")
        {
        }

        public override void CreateAttributes()
        {
            // Swaps in custom attributes so that input labels can be drawn with their own font.
            m_attributes = new CustomInputParamFontAttributes(this);
        }
        /// <summary>
        /// Inputs are addressed by position elsewhere (menu items 2–11 and `GetData(0..14)`), so
        /// inserting or reordering a parameter here means renumbering those calls as well.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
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
            pManager.AddNumberParameter("Scale", "Sc", "Scale of value on display.", GH_ParamAccess.item, 1);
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
            // Given in seconds and converted to milliseconds in `SolveInstance`; while it runs,
            // the solve thread is blocked.
            pManager.AddNumberParameter("Duration", "D", "User may define a delay [sec] between displaying the given results and turning the Done output to True. Default: 0. User may use this feature if result display between two analyses is required to stay on the monitor for a given duration, before giving a Done = True sign to the downstream components.", GH_ParamAccess.item, 0);
            pManager[13].Optional = true;

            pManager.AddBooleanParameter("Start", "S", "If true, the above defined display settings are applied in AXISVM. Default: false.", GH_ParamAccess.item, false);
            pManager[14].Optional = false;

            // The mandatory flag for AxApp is set only after the necessity list has been filled,
            // so the fill cannot replace it.
            this.InitialFillNecessityList();
            this.inputNecessityList[0] = InputNecessity.mandatory;
        }
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The first argument of each `AddItem` is the index of the input the generated value
            // list is meant for.
            Converter.AddItem(2, new GH_ENUM_View_ValueList(), menu, "Views", "views");
            Converter.AddItem(3, new GH_ENUM_Display_ValueList(), menu, "Display types", "display types");
            Converter.AddItem(4, new GH_ENUM_ResultTypeDisplay_ValueList(), menu, "Result types", "result types");

            // Stays at its default when input 4 has no data; otherwise it takes the last item that
            // casts to a result type, because failed casts are swallowed and later items overwrite
            // earlier ones.
            ENUM_ResultTypeDisplay result = new ENUM_ResultTypeDisplay();
            var resultTrDatum = this.Params.Input[4].VolatileData;
            if (resultTrDatum.DataCount > 0)
            {
                var it = resultTrDatum.AllData(false);
                foreach (IGH_Goo item in it)
                {
                    try
                    {
                        result = (ENUM_ResultTypeDisplay)item;
                    }
                    catch (Exception) { }
                }

            }
            // The component list is built for the detected result type, so it offers only
            // components that belong to that type.
            Converter.AddItem(5, new GH_ENUM_DisplayResultCompExt_ValueList(result), menu, "Result components", "result components");

            Converter.AddItem(7, new GH_ENUM_DisplayMode_ValueList(), menu, "Display modes", "display modes");
            Converter.AddItem(11, new GH_ENUM_DisplayedEnvelopes_ValueList(), menu, "Displayed envelope types", "displayed envelope types");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Error", "Err", "If any error message occurs during the display process, user can read it inside a Panel component.", GH_ParamAccess.list);
            // False for the whole run and set to true only after the settings are applied and the
            // optional delay has passed, so downstream components can wait on it.
            pManager.AddBooleanParameter("Done", "Done", "True if the component finished working (regardless the success of the process), false otherwise.", GH_ParamAccess.item);
           
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxResultCase _axResultCase = new AxResultCase();
            ENUM_View _axView = new ENUM_View();
            ENUM_Display _axDisplay = new ENUM_Display();
            ENUM_ResultTypeDisplay _axResultType = new ENUM_ResultTypeDisplay();
            ENUM_DisplayResultComponent _axResultComponent = new ENUM_DisplayResultComponent();
            double _scale = 1.0;
            ENUM_DisplayMode _axDisplayMode = new ENUM_DisplayMode();
            bool _deformedShape = false;
            WriteValuesTo _writeValuesTo = null;
            bool _autoScale = true;
            // No input feeds this value, so it is always passed as false to the settings
            // constructor.
            bool _noValDisplay = false;
            ENUM_DisplayedEnvelopes _displayedENV = new ENUM_DisplayedEnvelopes();
            bool _start = false;
            double _duration = 0;
            AxColorLegend _axColorLegend = null;


            // Done is written as false right away, so every early return leaves the output false
            // instead of keeping a value from an earlier run.
            done = false;
            errors.Clear();
            DA.SetData(1, done);

            AxisAppData _axApp = null;
            DA.GetData(0, ref _axApp);
            bool abortRun = false;
            // The application is usable only when the wrapper, its value and the inner `axApp` are
            // all non-null; otherwise the remaining inputs are still read, but the run ends at the
            // abort check.
            if (_axApp != null && _axApp.Value != null && _axApp.Value.axApp != null)
            {
                appData = _axApp.Value;
            }
            else
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxApp input is null at the moment.");
                abortRun = true;
            }

            // The return values are ignored, so any input without data keeps the default set
            // above.
            if (!DA.GetData(1, ref _axResultCase))
            {
            }
            if (!DA.GetData(2, ref _axView))
            {
            }
            if (!DA.GetData(3, ref _axDisplay))
            {
            }
            if (!DA.GetData(4, ref _axResultType))
            {
            }

            if (!DA.GetData(5, ref _axResultComponent))
            {
            }
            if (!DA.GetData(6, ref _scale))
            {
            }

            if (!DA.GetData(7, ref _axDisplayMode))
            {
            }
            //Display settings
            if (!DA.GetData(8, ref _deformedShape))
            {
            }

            if (!DA.GetData(9, ref _writeValuesTo))
            {
            }

            if (!DA.GetData(10, ref _autoScale))
            {
            }
            if (!DA.GetData(11, ref _displayedENV))
            {
            }

            if (!DA.GetData(12, ref _axColorLegend))
            {
            }
            if (!DA.GetData(13, ref _duration))
            {
            }
            if (!DA.GetData(14, ref _start))
            {
            }

            //check max result cases number
            if (Params.Input[1].VolatileDataCount > 1)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "More than one AxResultCase values are detected. Reduce to one result case, more result cases can not be displayed at once.");
                abortRun = true;
            }

            //check the valid list in resultcomponent
            string rt = CamelCaseStringTools.GetWordWithoutPrefix(_axResultType);
            if (rt != null && rt != "")
            {
                GHAxAbsResultComponent rc = GHAxAbsResultComponent.GetResultComponentInfo(_axResultType);
                if (rc == null)
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, rt + " result component list is not available or not valid.");
                    abortRun = true;
                }

            }
            // Every source of input 5 whose space-free name lacks `rt` counts as out of date. A
            // `GH_ENUM_DisplayResultCompExt_ValueList` source gets the current result type, and a
            // new solution is scheduled 1 ms later to reload and expire it. This run is aborted,
            // and the next pass sees the updated list.
            if (Params.Input[5].SourceCount > 0)
            {
                var src = Params.Input[5].Sources;
                foreach (var param in src)
                {
                    string name = param.Name.Replace(" ", "");
                    if (!name.Contains(rt))
                    {
                        var p = param as GH_ENUM_DisplayResultCompExt_ValueList;
                        if (p != null)
                        {
                            p.resultTypeDisplay = _axResultType;
                            // The reload and expiry are deferred through `ScheduleSolution`
                            // because the list cannot be expired safely while the current solution
                            // is still running.
                            OnPingDocument()?.ScheduleSolution(1, d => { p.LoadResultCompData(); p.ExpireSolution(false); });

                            abortRun = true;
                        }
                    }
                }

            
            }
           
            if(abortRun)
            {
                return;
            }

            // The settings object is built on every run that passes the checks, even when Start is
            // false; it reaches the model only inside the Start branch.
            AxDisplaySettings_OBSOLETE_V8p2 _displaySettings = new AxDisplaySettings_OBSOLETE_V8p2(_axResultCase.Value, _axView?.Value, _axDisplay?.Value, _axResultComponent?.Value, _scale, _axDisplayMode?.Value, _deformedShape, _writeValuesTo?.Value, _autoScale, _noValDisplay, _displayedENV?.Value, _axColorLegend?.Value);

            var app = appData.axApp;
            var models = app.Models;

            // The settings are applied to the model at index 1 of the application's `Models`
            // collection.
            var model = models[1];
            // With Start false, nothing is applied, Done stays false and Error is left unset.
            if (_start)
            {
                string resultComponentName = _axResultComponent.Value.ToString().ToLower();
                string minMaxType = _axResultCase.Value.minMaxType.ToString().ToLower();
                bool minMaxMismatch = false;
                // The check runs only for result cases that have an envelope name. For example, if
                // the lower-cased component name contains "max" and the envelope type is "min",
                // `minMaxMismatch` becomes true; a note is added, but the settings are still
                // applied.
                if (_axResultCase.Value.envelopeName != "")
                {
                    minMaxMismatch = (resultComponentName.Contains("min") && !minMaxType.Equals("min"))
                        || (resultComponentName.Contains("max") && !minMaxType.Equals("max"))
                        || (resultComponentName.Contains("minmax") && !minMaxType.Equals("minmax"));
                }
                if (minMaxMismatch)
                {
                    AddError(null, "", string.Format("Note: The result component '{0}' and the envelope MinMaxType ({1}) may do not match, therefore the envelope MinMaxType is not considered during display.", CamelCaseStringTools.GetWordWithoutPrefix(_axResultComponent.Value), _axResultCase.Value.minMaxType), "");
                }

                // The messages returned by the apply call are appended after any mismatch note, so
                // Error lists them in that order.
                errors.AddRange(_displaySettings.Value.ApplyDisplaySettings(model));

                done = true;
                // Error is published before the delay, while Done stays false until the delay has
                // passed.
                DA.SetDataList(0, errors);
                //Duration
                int ms = Convert.ToInt32(_duration * 1000);
                if (ms > 0)
                {
                    System.Threading.Thread.Sleep(ms);
                }

                DA.SetData(1, done);
                // An extra fixed 500 ms block follows each applied run, whatever the Duration
                // input holds.
                System.Threading.Thread.Sleep(500);
            }
        }
        #endregion 
        /// <summary>
        /// Overridden so that messages raised through the base class go into `errors` and reach the
        /// Error output.
        /// </summary>
        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            errors.Add(new Structs.AXISVMError(error, parameter, mainMessage, extMessage));
        }
        /// <summary>
        /// Hidden exposure keeps the component out of the toolbar while existing definitions can
        /// still load it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ir_ResultDisplay;
        /// <summary>
        /// Grasshopper uses this GUID to match saved definitions to the component, so it must stay
        /// unchanged.
        /// </summary>
        public override Guid ComponentGuid => new Guid("abf64adc-1d3a-4026-b1b4-bb8f8f29b892");
    }
   
}
