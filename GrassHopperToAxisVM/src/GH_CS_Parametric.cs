/*
 * Grasshopper component that outputs one AxisVM parametric cross-section per solve, with its shape
 * picked from a drop-down menu and its other inputs provided by the chosen shape. A menu click
 * looks up the shape handler, creates a fresh ParametricCS, lets it rebuild the input parameters
 * and expires the solution. SolveInstance then reads each input after Name by its type name into
 * the matching entry of CSParameterList and wraps the result in a CrossSection. The serialize flag
 * links Read and SolveInstance: after a file load, the first solve emits a clone of the stored
 * section and skips reading inputs. csName, csShape, keepSources, useFullNames and the process
 * value are written with the document and read back.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using Grasshopper.GUI;
using static GrassHopperToAxisVM.Structs;
using System.Windows.Forms;
using GH_IO.Serialization;

namespace GrassHopperToAxisVM
{
    public partial class GH_CS_Parametric : GH_Component
    {
        /// <summary>
        /// Typed handle to the custom attributes, set in CreateAttributes. The menu and solve code
        /// read and write the button text through it, so it stays null until the attributes are
        /// created.
        /// </summary>
        public Attributes_Custom currentAttributes;

        public override void CreateAttributes()
        {
            m_attributes = new Attributes_Custom(this);
            currentAttributes = (Attributes_Custom)m_attributes;
        }

        /// <summary>
        /// Canvas full-names state that the input and output names currently match.
        /// CanvasFullNamesChangedHandler compares the canvas setting against it to decide whether a
        /// swap is due, and it is saved with the file.
        /// </summary>
        public bool useFullNames;

        public GH_CS_Parametric() : base("AXISVM Cross-Section - Parametric", "AxCS_Par", "Component to define parametric cross-sections", "AXISVM", "1. Elements")
        {
            // Starts hidden, so DrawViewportWires draws nothing and the view handling treats a new
            // component as not shown until preview is turned on.
            Hidden = true;
            Grasshopper.CentralSettings.CanvasFullNamesChanged += CanvasFullNamesChangedHandler;
            ObjectChanged += GH_CS_Parametric_ObjectChanged;
            // Subscribes to the event of the initial placeholder section; each section built in
            // SolveInstance gets its own subscription to the same handler.
            crs.Value.PolygonsGotFromDatabase += PolygonsGotFromDatabaseEventHandler;
            // Field initializers have already run, so _parametricCS is null and initialize is true
            // here, and a new component starts with a ParametricCS_I instance.
            if (_parametricCS == null && initialize) _parametricCS = new ParametricCS_I();
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Only the Name input is registered here and it sits at index 0, which is why
            // SolveInstance and the name swapping start at index 1 and CSParameterList is indexed
            // with i - 1.
            pManager.AddTextParameter("Name", "N", "User-defined name of the parametric cross-section.", GH_ParamAccess.item);
            pManager[0].Optional = false;
        }


        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new CrossSectionParameter(), outName, outNickName, outName, GH_ParamAccess.item);
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The process parameter is found by its default name in the current shape's parameter
            // list; both lookups give null when no shape is set or the shape has no process
            // parameter.
            var processNickName = ParametricCS?.CSParameterList.Find(x => x.DefaultName == CSParam.process)?.Nickname;
            var processName = ParametricCS?.CSParameterList.Find(x => x.DefaultName == CSParam.process)?.Name;
            int processIndex = 0;
            // IndexOfInputParam gives -1 for a miss, so Math.Max picks whichever of the name or
            // nickname is currently on the input; index 0 is Name, so only a positive index means
            // a process input exists.
            if (processName != null) processIndex = Math.Max(Params.IndexOfInputParam(processName), Params.IndexOfInputParam(processNickName));

            if (processIndex > 0)
            {
                Converter.AddItem(
                processIndex,
                new GH_ENUM_CrossSectionProcess_ValueList(),
                menu,
                "Cross-section processes",
                "cross-section manufacturing processes");
                base.AppendAdditionalMenuItems(menu);
            }
            // The toggle is shown checked according to the current keepSources value, and
            // ClickEventHandler flips it.
            var switchItem = GH_DocumentObject.Menu_AppendItem(menu, "Keep sources", ClickEventHandler, true, keepSources);
            switchItem.ToolTipText = "ON: keep connected sources of input parameters if the selected parametric cross-section shape is changed. " +
                "OFF: lose connected sources on the change of selected CS shape.";
        }

        public void ClickEventHandler(object sender, EventArgs e)
        {
            ToolStripMenuItem clickedItem = sender as ToolStripMenuItem;
            // The new check state is derived from keepSources rather than from the item, so the
            // field and the menu stay in step: keepSources true gives Checked false and then
            // keepSources false.
            clickedItem.Checked = !keepSources;
            keepSources = clickedItem.Checked;
        }

        public void SetUpParamCSMenu()
        {
            // Rebuilds the shape menu from scratch, with one item for each ECrossSectionShapeEx
            // name except the eight excluded shapes.
            Menu = new ToolStripDropDownMenu();
            string[] names = System.Enum.GetNames(typeof(ECrossSectionShapeEx));
            List<string> excludedItems = new List<string> {
            ECrossSectionShapeEx.TrapezoidalDuctTubeWith2CorrugatedWeb.ToString(),
            ECrossSectionShapeEx.TrapezoidalDuctTubeWith3CorrugatedWeb.ToString(),
            ECrossSectionShapeEx.IshapedRectJoint.ToString(),
            ECrossSectionShapeEx.CylinderEx.ToString(),
            ECrossSectionShapeEx.TrapezisheetOpen.ToString(),
            ECrossSectionShapeEx.TrapezisheetClosed.ToString(),
            ECrossSectionShapeEx.TrapezisheetOpenClosed.ToString(),
            ECrossSectionShapeEx.cseUSER_DEFINED.ToString()
            };

            int itemIndex = 0;
            foreach (string name in names)
            {
                if (!excludedItems.Contains(name))
                {
                    // The prefix of the enum name ("css", "ECSS_", "ICST_") is left out of the
                    // menu text, and the full enum name is kept as the item Name so the click
                    // handler can parse it back.
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(
                        name.StartsWith("ECSS_") || name.StartsWith("ICST_") ? name.Substring(5) : CamelCaseStringTools.GetWordWithoutPrefix(name),
                        null,
                        MenuItemClickedEventHandler,
                        name);
                    Menu.Items.Add(menuItem);
                    itemIndex += 1;
                }
            }
        }

        public void SetSelectedParamCS()
        {
            // Items are matched by display text, so csShape must hold the prefix-stripped text, as
            // stored from ButtonText or from the clicked item's Text.
            foreach (ToolStripMenuItem item in Menu.Items)
            {
                if (item.Text == csShape)
                {
                    // PerformClick runs MenuItemClickedEventHandler while initialize is still
                    // true, so the handler builds a new ParametricCS and new inputs for the
                    // restored shape; initialize is cleared only afterwards.
                    item.PerformClick();
                    currentAttributes.ImageButtonText = currentAttributes.showImageText;
                    initialize = false;
                }
            }
        }

        private ParametricCS _parametricCS = null;
        /// <summary>
        /// Grid settings of the preview view's construction plane, captured on first use in
        /// GH_CS_Parametric_ObjectChanged; 0 means they have not been captured yet.
        /// </summary>
        public double defaultCPGridSpacing = 0;
        public int defaultGridLineCount = 0;
        public void MenuItemClickedEventHandler(object sender, EventArgs e)
        {
            // No undo record is made while serialize is true, which is the state Read leaves until
            // the next solve or the next new shape selection.
            if (Grasshopper.Instances.ActiveCanvas.Document != null && !serialize)
            {
                RecordUndoEvent("ParamCS changed");
            }
            var menuItem = sender as ToolStripMenuItem;
            foreach (ToolStripMenuItem item in Menu.Items)
            {
                // Keeps the selection single: each other checked item is cleared.
                if (item.Checked && item.Text != menuItem.Text)
                    item.Checked = false;
            }
            currentAttributes.ButtonText = menuItem.Text;
            menuItem.Select();
            menuItem.Checked = true;

            // The item Name holds the full enum name, so it parses back to ECrossSectionShapeEx;
            // GetByShape gives null for a shape without a handler.
            var existingType = ParametricCSHandler.GetByShape(((ECrossSectionShapeEx)Enum.Parse(typeof(ECrossSectionShapeEx), menuItem.Name)));
            bool isNewType = true;
            if (existingType == null)
            {
                // With no handler the section is dropped and the inputs are left as they are; the
                // next solve then warns "Not implemented cross-section."
                _parametricCS = null;
            }
            else
            if (_parametricCS != null && existingType.Shape == _parametricCS.Shape && !initialize)
            {
                // Re-selecting the current shape after start-up keeps the existing instance and
                // leaves the inputs untouched.
                isNewType = false;
            }
            else
            {
                _parametricCS = existingType.CreateNewInstance();
            }
            if (_parametricCS != null && isNewType)
            {
                // serialize is cleared before the inputs are rebuilt, so the next solve reads the
                // new inputs instead of emitting the stored section. csShape is updated only in
                // this branch.
                serialize = false;
                ParametricCS.UpdateInputParams(this);
                csShape = menuItem.Text;
            }
            // The solution is expired in every branch, including the branch where the shape is
            // unchanged.
            ExpireSolution(true);
        }

        /// <summary>
        /// Stays true until SetSelectedParamCS has restored a shape, and forces the click handler
        /// to create a new instance.
        /// </summary>
        public bool initialize = true;
        // serialized bool to recreate cross-section on start
        public bool serialize = true;

        /// <summary>
        /// Sections produced in the current solution, one per SolveInstance call. The list is
        /// cleared in BeforeSolveInstance and read by the preview and clipping code.
        /// </summary>
        public List<CrossSection> crsList = new List<CrossSection>();

        /// <summary>
        /// Latest section built; the constructor subscribes to the event of this initial instance.
        /// </summary>
        public CrossSection crs = new CrossSection();

        public string csName = "";

        /// <summary>
        /// Display text of the selected shape menu item, "I" by default; SetSelectedParamCS matches
        /// it against item Text.
        /// </summary>
        public string csShape = "I";

        public bool keepSources = true;

        /// <summary>
        /// Process chosen on the process input, kept as an integer enum value. It is saved by
        /// Write, and it is written back into the input by Read, and by SolveInstance when that
        /// input is empty.
        /// </summary>
        public int csProcessEnumValue = 0;

        protected override void BeforeSolveInstance()
        {
            base.BeforeSolveInstance();
            crsList.Clear();
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // First solve after Read: outputs a copy of the stored section without reading inputs
            // and without adding to crsList, so this solve has no preview. Clearing serialize
            // makes later solves read the inputs.
            if (serialize && _parametricCS != null)
            {
                DA.SetData(0, new CrossSection(string.Copy(csName), _parametricCS.Clone()));
                serialize = false;
                return;
            }

            string name = "";
            if (_parametricCS == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Not implemented cross-section.");
                return;
            }

            // needed for all parameters, because each component instance has the same object data if created new
            _parametricCS = _parametricCS.CreateNewInstance();

            // A missing name is not an error; the name stays empty.
            if (!DA.GetData<string>(0, ref name)) { }

            // Input i maps to CSParameterList[i - 1] because input 0 is Name, and the input's
            // TypeName selects which value field is filled.
            for (int i = 1; i < Params.Input.Count(); i++)
            {
                // remove special parameter index from index
                if (Params.Input[i].TypeName == "Boolean")
                {
                    bool b = false;
                    // A missing Boolean leaves the parameter's current BoolValue unchanged.
                    if (!DA.GetData<bool>(i, ref b)) { continue; }
                    _parametricCS.CSParameterList[i - 1].BoolValue = b;
                } else
                if (Params.Input[i].TypeName == "Number")
                {
                    double d = -1;
                    if (!DA.GetData<double>(i, ref d))
                    {
                        // not an error because height / depth maybe isn't used
                        _parametricCS.CSParameterList[i - 1].DoubleValue = 0;
                    }
                    else _parametricCS.CSParameterList[i - 1].DoubleValue = d;
                } else
                if (Params.Input[i].TypeName == "AxCSProc")
                {
                    var csProcessDefaultValue = _parametricCS.CSParameterList[i - 1].CSProcessValue;
                    var processEnumValue = new ENUM_CrossSectionProcess(csProcessDefaultValue);
                    // The input is read first. With no value, no source connected and a process that
                    // differs from the shape default, the stored process is written into the input
                    // as volatile data and applied to the parameter for this solve.
                    if (DA.GetData(i, ref processEnumValue))
                    {
                        _parametricCS.CSParameterList[i - 1].CSProcessValue = processEnumValue.Value.t;
                        // Stores the explicit choice so Write saves it and an empty input can be
                        // refilled with it later.
                        csProcessEnumValue = (int)processEnumValue.Value.t;
                    } else
                    if (Params.Input[i].SourceCount == 0 && !(csProcessEnumValue == ((int)csProcessDefaultValue)))
                    {
                        var storedProcess = new Structs.ENUM_CrossSectionProcess(csProcessEnumValue);
                        _parametricCS.CSParameterList[i - 1].CSProcessValue = storedProcess.t;
                        Params.Input[i].AddVolatileData(new GH_Path(0), 0, storedProcess);
                    }
                } else
                if (Params.Input[i].TypeName == "AxMaterial")
                {
                    var matEnum = new Material();
                    if (!DA.GetData(i, ref matEnum))
                    {
                        // A missing material clears both the value and the index.
                        _parametricCS.CSParameterList[i - 1].MaterialValue = null;
                        _parametricCS.CSParameterList[i - 1].MaterialIndex = 0;
                    } else _parametricCS.CSParameterList[i - 1].MaterialValue = matEnum.Value;
                } else
                if (Params.Input[i].TypeName == "AxCrossSection")
                {
                    var csEnum = new CrossSection();
                    if (!DA.GetData(i, ref csEnum))
                    {
                        _parametricCS.CSParameterList[i - 1].CSValue = null;
                        _parametricCS.CSParameterList[i - 1].CSIndex = 0;
                    } else _parametricCS.CSParameterList[i - 1].CSValue = csEnum.Value;
                } else
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, string.Format("Input type of input #{0} is not handled.", i));
                }
                // if TypeName is otherwise it's not handled...add warning
            }
            csName = name;
            // csShape follows the button text, so the shape selected in the menu is what Write
            // stores.
            csShape = currentAttributes.ButtonText;
            serialize = false;
            crs = new CrossSection(name, _parametricCS);
            // Each new section's PolygonsGotFromDatabase event updates the shared bounding-box
            // dictionary and refreshes the preview view.
            crs.Value.PolygonsGotFromDatabase += PolygonsGotFromDatabaseEventHandler;
            crsList.Add(crs);
            DA.SetData(0, crs);

            // Marks the preview as expired without an immediate redraw.
            ExpirePreview(false);
        }

        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();
        }

        private void CanvasFullNamesChangedHandler()
        {
            // Runs only when the canvas setting differs from the state the names are in, so a
            // repeated event does not swap the names back.
            if (Grasshopper.CentralSettings.CanvasFullNames == useFullNames) return;

            // swap input nicknames/names
            for (int i = 1; i < Params.Input.Count; i++)
            {
                var p = Params.Input[i];
                var name = p.Name;
                p.Name = p.NickName;
                p.NickName = name;
            }

            var outputParameter = Params.Output[0];

            // The output names are assigned outright instead of swapped: with full names on, Name
            // gets the short name and NickName the full one, and with them off it is the other way
            // round.
            if (Grasshopper.CentralSettings.CanvasFullNames)
            {
                outputParameter.Name = outNickName;
                outputParameter.NickName = outName;
            }
            else
            {
                outputParameter.Name = outName;
                outputParameter.NickName = outNickName;
            }

            useFullNames = Grasshopper.CentralSettings.CanvasFullNames;
        }

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                //You can add image files to your project resources and access them like this:
                return Properties.Resource1.ic_AxParametricXS;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("91711397-4aad-4099-9ef1-48fa01fefc5b"); }
        }

        public override bool Write(GH_IWriter writer)
        {
            // Writes the restore state before the base data; Read reads the same keys, and a
            // missing key leaves the current field value in place.
            writer.SetString("csName", csName);
            writer.SetString("csShape", csShape);
            writer.SetBoolean("keepSources", keepSources);
            writer.SetBoolean("serialize", serialize);
            writer.SetBoolean("useFullNames", useFullNames);
            writer.SetInt32("processEnumMember", csProcessEnumValue);
            return base.Write(writer);
        }

        public override bool Read(GH_IReader reader)
        {
            // Set first so the first solve after loading emits the stored section and the shape
            // restore makes no undo record.
            serialize = true;
            reader.TryGetString("csName", ref csName);
            reader.TryGetString("csShape", ref csShape);
            reader.TryGetBoolean("useFullNames", ref useFullNames);
            reader.TryGetBoolean("keepSources", ref keepSources);
            reader.TryGetInt32("processEnumMember", ref csProcessEnumValue);
            currentAttributes.ExpireLayout();
            currentAttributes?.PerformLayout();
            bool res = base.Read(reader);

            // set again because of changing ENUMs to CrossSectionProcess type...
            var processIndexName = Params.IndexOfInputParam("Process");
            // A nickname match wins over a full-name match; index 0 is Name, so only positive
            // indices count.
            var processIndexNickname = Params.IndexOfInputParam("Proc");
            int processIndex = 0;

            if (processIndexNickname > 0) processIndex = processIndexNickname;
            else if (processIndexName > 0) processIndex = processIndexName;

            if (processIndex > 0)
            {
                // The process input's saved persistent data is replaced by one item built from
                // csProcessEnumValue, so the stored integer decides the process on load.
                var paramCSProcess = Params.Input[processIndex] as GH_PersistentParam<ENUM_CrossSectionProcess>;
                paramCSProcess.PersistentData.get_DataList(0).Clear();
                paramCSProcess.PersistentData.get_DataList(0).Add(new ENUM_CrossSectionProcess()
                {
                    Value = new Structs.ENUM_CrossSectionProcess(csProcessEnumValue)
                });
                // Raises ObjectChanged, which the constructor wired to
                // GH_CS_Parametric_ObjectChanged.
                OnObjectChanged(GH_ObjectEventType.Attributes);
            }

            return res;
        }
    }
}
