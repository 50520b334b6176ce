using Grasshopper;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Graphs;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_Mat_Custom : AxGH_Component
    {
        #region ctor
        public GH_Mat_Custom() : base("AXISVM Material - Custom", "AxMat_Custom", "Component to custom materials", "AXISVM", "1. Elements")
        {
            CentralSettings.CanvasFullNamesChanged += CanvasFullNamesChangedHandler;
            // The constructor already gives a new component a steel material. CustomMat is then
            // never null when the menu is first built.
            if (_customMat == null && initialize) _customMat = new AxMatProps_Steel(); // Hack und pfusch. Wegen Fehlermeldung beim Hinzufügen des Bauteils.
        }
        #endregion ctor
        #region Member

        public Mat_Attributes_Custom currentAttributes;
        private const string outName = "AXISVM Material";
        private const string outNickName = "AxMat";
        public ToolStripDropDownMenu Menu { get; set; } = null;
        /// <summary>
        /// temp class member that holds the information of the currently selected material type. The AxisMatProps class is only containing the material information without reference to
        /// the input or output parameter of this component.
        /// </summary>
        private AxMatProps _customMat = null;
        public AxMatProps CustomMat
        {
            get { return _customMat; }
        }
        // To initialize steel by default for the new instance of material.
        public bool initialize = true;
        public bool serialize = true;
        public List<Material> matList = new List<Material>();
        public Material mat = new Material();
        public string matName = "";
        public string designCode = "ndcEuroCode"; // to serialize - serialize only the name of the enum member
        public string matType = "Steel"; // to serialize - 
        public bool keepSources = true; // ask to delete sources on material type change
        public int fixInputCount; // count of fix input parameters
        public bool useFullNames; // Canvas - for renaming of nicknames

        // for custom materials, some national design codes are temporarily excluded, because material properties are not defined for them, e.g.: Timber, aluminium, finn, french, etc.
        private List<AxisVM.ENationalDesignCode> invalidDesignCodes = new List<AxisVM.ENationalDesignCode>() { AxisVM.ENationalDesignCode.ndcTimber, AxisVM.ENationalDesignCode.ndcFinn, AxisVM.ENationalDesignCode.ndcFrench, AxisVM.ENationalDesignCode.ndcSlovenia, AxisVM.ENationalDesignCode.ndcAlu };
        // for Timber materials that have more then 1 linear interpolation property, they are added as Input Parameters of the component if the selected material type is AXISVM.TimberLong:
        // Parameter Nicknames (Capital first letters):
        //f_c90kz, f_vky, s

        public int timberTypeEnumValue = 0;
        #endregion Member
        #region Methods
        // CREATE ATTRIBUTES
        public override void CreateAttributes()
        {
            m_attributes = new Mat_Attributes_Custom(this);
            currentAttributes = (Mat_Attributes_Custom)m_attributes;
        }
        // CUSTOMIZE PARAMETER REGISTRATION
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // MATERIAL NAME
            pManager.AddTextParameter(
                name: "MaterialName",
                nickname: "N",
                description: "User-defined name of the custom material. The material is going to be added to the AXISVM model, but not to the AXISVM Material Library.",
                access: GH_ParamAccess.item);
            pManager[0].Optional = false;
            // NATIONAL DESIGN CODE
            ENUM_NationalDesignCodeParameter tempNdcEnumParam = new ENUM_NationalDesignCodeParameter();
            tempNdcEnumParam.CreateEnumDefinition(Constants.ndc_custom);
            pManager.AddParameter(
                tempNdcEnumParam,
                "NationalDesignCode",
                "NDC",
                description: "National design code of the custom material.",
                access: GH_ParamAccess.item
            );
            pManager[1].Optional = false;
            // TEXT PARAM NAME FOR THE MaterialDesignName
            pManager.AddTextParameter(
                name: "MatDesignName",
                nickname: "MDN",
                description: "Name of the material code, that will appear in the Materials table. For example “EN 206”.",
                access: GH_ParamAccess.item);
            pManager[2].Optional = true;
            // This records the count of inputs that every material type shares (name, design code,
            // design name). Inputs from this index on are the type-specific parameters.
            fixInputCount = Params.Input.Count;
        }
        // FROM SOLID CONVERSION TO PRIMITIVE TO AXISVM ELEMENT NURBS CURVE 3D
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new MaterialParameter(), outName, outNickName, "AXISVM Custom Material", GH_ParamAccess.item);
        }
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Add National Design Code ValueList as additional menu item
            Converter.AddItem(1, new GH_ENUM_NationalDesignCode_ValueList(), menu, "National design codes", "national design codes.");
            // Get position of material type input
            AxMatParameter tempMatParam = CustomMat?.MatParameterList.Find(x => x.DefaultName == MatParam.timberType);
            string nicknameTimberParam = tempMatParam?.Nickname;
            string nameTimberParam = tempMatParam?.Name;
            int timberTypeParameterIndex = 0;
            // Add Timber Type as additional menu item, if there is a TimberType parameter needed.
            if (nameTimberParam != null)
                // 2 searches are performed, one with the full name one with the nickname of the parameter. Whichever has the bigger index is used to find out the position of this Timber Type
                timberTypeParameterIndex = Math.Max(Params.IndexOfInputParam(nameTimberParam), Params.IndexOfInputParam(nicknameTimberParam));
            // Index 0 is the material name, so a timber type input always lies above 0.
            if (timberTypeParameterIndex > 0)
            {
                Converter.AddItem(timberTypeParameterIndex, new GH_ENUM_TimberType_ValueList(), menu, "Timber types", "timber types");
            }
            base.AppendAdditionalMenuItems(menu);
            // Custor MenuItem to Keepeding of Source input parameters at material type change
            ToolStripMenuItem menuItemDeleteSources = Menu_AppendItem(menu, "Keep sources", ClickEventHandler, enabled: true, keepSources);
            menuItemDeleteSources.ToolTipText = "ON: keep connected sources of input parameters if the selected material type is changed. OFF: lose connected sources on the change of material type.";
        }
        public void ClickEventHandler(object sender, EventArgs e)
        {
            // Cast the sender object into the proper type //
            var menuItem = sender as ToolStripMenuItem;
            // Toggle Check property
            menuItem.Checked = !keepSources;
            // The checked state and the flag are kept equal, so the "Keep sources" menu entry
            // mirrors the stored setting.
            keepSources = menuItem.Checked;
        }
        public void SetUpCustomMatMenu()
        {
            Menu = new ToolStripDropDownMenu();
            #region Regular Materials
            // REGULAR MATERIALS ENUM MENU ITEMS: Get all the AXISVM Materials
            var regularMatValues = Enum.GetNames(typeof(AxisVM.EMaterialType));
            // some enum properties are excluded from the custom materials
            List<String> tempMatExcludes = new List<String>() { AxisVM.EMaterialType.mtNone.ToString(), AxisVM.EMaterialType.mtSteelZ.ToString() };
            // nonExcluded only counts the items added. It is not used afterwards.
            int nonExcluded = 0;
            foreach (string regularMatValue in regularMatValues)
            {
                // mtNone and mtSteelZ are left out of the menu of custom material types.
                if (!tempMatExcludes.Contains(regularMatValue))
                {
                    var regMatMenuItem = new ToolStripMenuItem(CamelCaseStringTools.GetWordWithoutPrefix(regularMatValue), null, MenuItemClickedEventHandler, regularMatValue);
                    Menu.Items.Add(regMatMenuItem);
                    nonExcluded++;
                }
            }
            #endregion Regular Materials
        }
        /// <summary>
        /// Used for the setup at the very beginning
        /// </summary>
        public void SetSelectedMatType()
        {
            // The loop matches on the item Text, the form without the prefix, because that is what
            // matType stores. Clicking replays the normal selection path.
            foreach (ToolStripMenuItem item in Menu.Items)
            {
                if (item.Text == matType)
                {
                    item.PerformClick();
                    // Once the stored type has been applied, later clicks on the same type no
                    // longer create a fresh instance.
                    initialize = false; // To make the switch in the menu to initialize new instance for a new material
                }
            }
        }
        public void MenuItemClickedEventHandler(object sender, EventArgs e)
        {
            // No undo record is made while serialize is set, which covers the setup replay of the
            // stored selection after loading.
            if (Instances.ActiveCanvas.Document != null && !serialize)
            {
                RecordUndoEvent("Custom Material changed");
            }
            // Cast the sender object into the proper type
            var menuItemClicked = sender as ToolStripMenuItem;
            // Uncheck previously selected one - only one instance possible per component!
            foreach (ToolStripMenuItem menuItem in Menu.Items)
            {
                // The menu acts as a single-choice list. Only one material type can be checked per
                // component.
                if (menuItem.Checked && menuItem.Text != menuItemClicked.Text)
                    menuItem.Checked = false;
            }
            currentAttributes.ButtonText = menuItemClicked.Text;
            menuItemClicked.Select();
            menuItemClicked.Checked = true;
            // The item's Name holds the full enum member name; its Text is the form without the
            // prefix. Only the Name parses back to EMaterialType.
            AxMatProps tempMat = AxMatPropHandler.GetByType((AxisVM.EMaterialType)Enum.Parse(typeof(AxisVM.EMaterialType), menuItemClicked.Name));
            bool toCreateNewInstance = true;
            if (tempMat == null)
            {
                _customMat = null;
            }
            else
            {
                // if MatType is the same is option initialize is not active, do not CreateNewInstance.
                if (_customMat != null && tempMat.MatType == _customMat.MatType && !initialize)
                    toCreateNewInstance = false;
                else
                {
                    _customMat = tempMat.CreateNewInstance("");
                }
            }
            // The inputs are only rebuilt when a new instance was created. Clearing serialize here
            // makes the next solve read the new inputs instead of the restored state.
            if (_customMat != null && toCreateNewInstance)
            {
                serialize = false;
                CustomMat.UpdateInputParams(this);
                matType = menuItemClicked.Text;
            }
            ExpireSolution(true);
        }
        protected override void BeforeSolveInstance()
        {
            base.BeforeSolveInstance();
            // The list is cleared before each solve so it holds only the materials built in this
            // run.
            matList.Clear();
        }
        // GET DATA
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (serialize & _customMat != null) //this is very client specific so I take user input only from the context action menu
            {
                // Right after a read, the output is built from the restored name, design code and
                // a clone of the held material, not from the inputs. The flag is then cleared so
                // later solves read the inputs.
                DA.SetData(0, new Material(string.Copy(designCode), string.Copy(matName), _customMat?.Clone()));
                serialize = false;
            }
            else
            {
                if (_customMat == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Not implemented material type.");
                }
                else
                {
                    string tempMatName = "";
                    ENUM_NationalDesignCode inputNationalDesignCode = null;
                    string tempMatDesignName = "";
                    // Get standard inputs and assign to script variable
                    if (!DA.GetData(0, ref tempMatName)) { }
                    if (!DA.GetData(1, ref inputNationalDesignCode)) { }
                    // Custom materials based on timber form factor is also not available at the moment as it is unclear if mat properties defn. need a national design code distinction.
                    if (inputNationalDesignCode.Value is null || invalidDesignCodes.Contains(inputNationalDesignCode.Value.t))
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This national design code is null or can not be used to create custom materials.");
                        return;
                    }
                    // SpecialCase one double parameter relevancy change //
                    // //Alpha_CC diapears if concrete and NDC_SIA_261_2003
                    string matTypeToString = matType;
                    string alphaCcNickname = new AxMatParameter_alpha_cc().Nickname;
                    // Alpha_cc is irrelevant only for concrete under the NDC_SIA_261_2003 design code. It is
                    // relevant again in every other case.
                    bool toSetAlphaToIrrelevantToTrue = matTypeToString == "Concrete" && inputNationalDesignCode.Value?.t == AxisVM.ENationalDesignCode.NDC_SIA_261_2003;
                    SetToIrrelevantIf(alphaCcNickname, toSetAlphaToIrrelevantToTrue);
                    // Set solution properties
                    designCode = inputNationalDesignCode.Value.t.ToString();
                    if (!DA.GetData(2, ref tempMatDesignName)) { }
                    // The material is rebuilt on every solve with the design name from input 2.
                    // Every typed parameter value below is therefore written onto a fresh
                    // instance.
                    _customMat = _customMat.CreateNewInstance(tempMatDesignName);
                    // SET CUSTOM MAT PROPS
                    for (int counter = fixInputCount; counter < Params.Input.Count(); counter++)
                    {
                        // Note that only all the doubles are set with a loop over all params. When the Timber Type changes, parameters are added or deleted. That will not work if someone changes TimberType on canvas.
                        // NUMBER
                        if (Params.Input[counter].TypeName == "Number")
                        {
                            // if the Timber Type is no longer irrelevant, set it to 0
                            double tempDouble = -1;
                            // A missing or empty number input sets the value to 0, not -1. The -1
                            // start value never reaches the material.
                            if (!DA.GetData<double>(counter, ref tempDouble))
                            {
                                (_customMat.MatParameterList[counter - fixInputCount]).DoubleValue = 0;
                                continue;
                            }
                            else (_customMat.MatParameterList[counter - fixInputCount]).DoubleValue = tempDouble;
                        }
                        // TIMBER TYPE
                        else if (Params.Input[counter].TypeName == "AxTimberType")
                        {
                            // Get Timber Type from App //
                            var timberTypeFromApp = _customMat.MatParameterList[counter - fixInputCount].TimberType;
                            ENUM_TimberType tempEnumHolder = new ENUM_TimberType(timberTypeFromApp);
                            // Set Timber Type // 
                            // The input is read first: a connected Timber Type or the input's own value. With no
                            // value, no source connected and a stored type that differs from the fresh material's
                            // default, the stored type is written into the input and applied to the material.
                            if (DA.GetData(counter, ref tempEnumHolder))
                            {
                                _customMat.MatParameterList[counter - fixInputCount].TimberType = tempEnumHolder.Value.t;
                                timberTypeEnumValue = (int)tempEnumHolder.Value.t;
                            }
                            else if (Params.Input[counter].SourceCount == 0 && !(timberTypeEnumValue == (int)timberTypeFromApp))
                            {
                                var storedTimberType = new Structs.ENUM_TimberType(timberTypeEnumValue);
                                _customMat.MatParameterList[counter - fixInputCount].TimberType = storedTimberType.t;
                                Params.Input[counter].AddVolatileData(new Grasshopper.Kernel.Data.GH_Path(0), 0, storedTimberType);
                            }
                            // Special Case - Nonlinear Material *** Change if more nonlinear input param are added
                            bool toSetToIrrelevant = !(timberTypeEnumValue == (int)AxisVM.ETimberType.ttTimberLong);
                            var sigmaSNickname = new AxMatParameter_s().Nickname;
                            var fc90kZNickname = new AxMatParameter_f_c90kz().Nickname;
                            var fvkyNickname = new AxMatParameter_f_vky().Nickname;
                            SetToIrrelevantIf(sigmaSNickname, toSetToIrrelevant);
                            SetToIrrelevantIf(fc90kZNickname, toSetToIrrelevant);
                            SetToIrrelevantIf(fvkyNickname, toSetToIrrelevant);
                        }
                        else
                        {
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Input type of input #{counter} is not handled.");
                        }
                    }
                    matName = tempMatName;
                    // The type is read back from the button caption. This keeps the stored type
                    // equal to what the component shows.
                    matType = currentAttributes.ButtonText;
                    serialize = false;
                    mat = new Material(designCode, tempMatName, _customMat);
                    matList.Add(mat);
                    DA.SetData(0, mat);
                    ExpirePreview(false);
                }
            }
        }
        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();
        }
        private void CanvasFullNamesChangedHandler()
        {
            // Names are only swapped when the canvas setting actually changes. Without this guard
            // a repeated event would swap them back.
            if (CentralSettings.CanvasFullNames == useFullNames)
                return;
            int i; // InputParameters
            // The loop starts at 1, so input 0 is never swapped. Every other input swaps its name
            // and nickname.
            for (i = 1; i < Params.Input.Count; i++)
            {
                var inputParam = Params.Input[i];
                var name = inputParam.Name;
                inputParam.Name = inputParam.NickName;
                inputParam.NickName = name;
            }
            var outputParam = Params.Output[0]; // Just one output
            if (CentralSettings.CanvasFullNames)
            {
                // When full names are on, the short name goes into Name and the long one into
                // NickName. This matches the swap done for the inputs.
                outputParam.Name = outNickName;
                outputParam.NickName = outName;
            }
            else
            {
                outputParam.Name = outName;
                outputParam.NickName = outNickName;
            }
            useFullNames = CentralSettings.CanvasFullNames;
        }
        #endregion Methods
        #region Properties
        public override GH_Exposure Exposure => GH_Exposure.primary;
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxParametricMaterials;
            }
        }
        public override Guid ComponentGuid => new Guid("cc459263-4d9e-4d1c-9a8a-c7a59ffa5c39");
        #endregion Properties
        #region (De)serialisation
        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            writer.SetString("matName", matName);
            writer.SetString("matType", matType);
            writer.SetBoolean("keepSources", keepSources);
            writer.SetBoolean("serialize", serialize);
            writer.SetBoolean("useFullNames", useFullNames);
            // The key name differs from the field name. Read uses the same key, so both must
            // change together.
            writer.SetInt32("timberTypeEnumMember", timberTypeEnumValue);
            return base.Write(writer);
        }
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            // Sets serialize back to true - For the time being to change National Design Code for MatEN1992 Mat. Later only for Materials with national design code specific properties necessary.
            serialize = true;
            // deserialize the new custom object
            if (reader.TryGetString("matName", ref matName)) { }
            if (reader.TryGetString("matType", ref matType)) { }
            if (reader.TryGetBoolean("useFullNames", ref useFullNames)) { }
            if (reader.TryGetBoolean("keepSources", ref keepSources)) { }
            if (reader.TryGetInt32("timberTypeEnumMember", ref timberTypeEnumValue)) { }
            // ATTRIBUTE RELOAD
            currentAttributes.ExpireLayout();
            // ExpireLayout is called before this null check, so the check does not guard that
            // call.
            if (currentAttributes != null)
                currentAttributes.PerformLayout();
            bool result = base.Read(reader);
            // The timber type input is found under either "Type" or "TimberType", whichever name
            // the canvas used when saving. "Type" wins if both are present.
            int indexTimberType = Params.IndexOfInputParam("TimberType");
            int indexType = Params.IndexOfInputParam("Type");
            int indexInInputParams = 0;
            if (indexType > 0)
                indexInInputParams = indexType;
            else if (indexTimberType > 0)
                indexInInputParams = indexTimberType;
            if (indexInInputParams > 0)
            {
                var iparam = Params.Input[indexInInputParams];
                var gh_param = iparam as GH_PersistentParam<ENUM_TimberType>;
                // The stored persistent value is replaced by the saved enum member. The menu
                // choice then survives reload until SolveInstance matches it to the material.
                gh_param.PersistentData.get_DataList(0).Clear();
                gh_param.PersistentData.get_DataList(0).Add(new ENUM_TimberType() { Value = new Structs.ENUM_TimberType(timberTypeEnumValue) });
                // Actual enum value selection happens in SolveInstance as matType and there for _CustomMat (Member in this component) is known.
                OnObjectChanged(GH_ObjectEventType.Input);
            }
            return result;
        }
        #endregion (De)serialisation
    }
}
