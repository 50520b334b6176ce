/*
 * Builds one snow load for a single AXISVM load panel from fourteen Grasshopper inputs. The inputs
 * are registered in a fixed index order, and SolveInstance reads them back by those same indices
 * into locals. It then unwraps the panel wrapper into its inner struct and hands everything to the
 * AxSnowLoad constructor, whose result goes to the single output port. Optional inputs that are
 * left unconnected and have no default keep their local's initial value, 0 or null, and that value
 * is passed on unchanged.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Rhino;

namespace GrassHopperToAxisVM
{
    public class GH_SnowLoad : AxGH_Component
    {
        #region constructor
        /// <summary>
        /// Component to define Snow Load on Load Panels.
        /// </summary>
        public GH_SnowLoad()

            : base("AXISVM Snow Load", "AxSL", "Component to define Snow Loads on Load Panels", "AXISVM", "2. Loads")
        { }
        #endregion

        #region append menu items
        /// <summary>
        /// Replaces the component's default attributes with a CustomInputParamFontAttributes
        /// instance bound to this component.
        /// </summary>
        public override void CreateAttributes()

            => m_attributes = new CustomInputParamFontAttributes(this);

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            //2 //PREFIX
            pManager.AddTextParameter("Prefix", "Pr", "Prefix to be applied for snow loadcases and loads.", GH_ParamAccess.item);
            // pManager[i] addresses parameters by registration order, so each index set here is
            // the same index SolveInstance passes to DA.GetData; inserting or reordering an input
            // shifts every later index in both methods.
            pManager[0].Optional = false;

            //2 // AXSURFACE
            pManager.AddParameter(new AxLoadPanelParameter(), "AxLoadPanel", "AxLP", "AXISVM Load Panel to apply the load on.", GH_ParamAccess.item);
            pManager[1].Optional = false;

            //1 // ENUM_ROOF 
            pManager.AddParameter(new ENUM_RoofTypeParameter(), "RoofType", "RT", "Type of the loaded roof (flat, hip, monopitch, duopitch, barrel).", GH_ParamAccess.item);
            pManager[2].Optional = false;

            //2 // ALTITUDE
            pManager.AddNumberParameter("Altitude", "A|h0", "Altitude above sea level or Reference height (SIA) [m]. Parameter is not used for EC_FIN. (User input is not considered in case of EC, default value of 200 m is used instead.)", GH_ParamAccess.item, 200);
            pManager[3].Optional = false;

            //2 // ExpCoeff
            pManager.AddNumberParameter("ExpCoeff", "C_e", "Exposure coefficient [-]. (User input is not considered in case of EC, default value of 1 is used instead.)", GH_ParamAccess.item, 1);
            pManager[4].Optional = false;

            //2 // ThermalCoeff
            pManager.AddNumberParameter("ThermalCoeff", "C_t", "Thermal coefficient [-]. (User input is not considered in case of EC, default value of 1 is used instead.)", GH_ParamAccess.item, 1);
            pManager[5].Optional = false;

            // 2 // ExcCoeff
            pManager.AddNumberParameter("ExcCoeff", "C_esl", "Coefficient for exceptional snow loads [-]. Not required for e.g. national design codes SIA, EC, EC_GER, EC_A and Italian.", GH_ParamAccess.item, 2);
            // Because this input has a default of 2, leaving it unconnected still yields 2. The
            // optional inputs 10 to 12 have no default, so their locals stay at 0.
            pManager[6].Optional = true;

            //2 // PROBABILITY
            pManager.AddNumberParameter("AnnualProb", "Pn", "Annual probability of exceedence [].", GH_ParamAccess.item);
            pManager[7].Optional = false;

            //2 // VARCOEFF
            pManager.AddNumberParameter("VarCoeff", "V", "Coefficient of variation [].", GH_ParamAccess.item);
            pManager[8].Optional = false;

            //2 // CHARVAL
            pManager.AddNumberParameter("CharValue", "s_k", "Characteristic value of snow load on the ground [kN/m^2].", GH_ParamAccess.item);
            pManager[9].Optional = false;

            //2 // EXCVAL
            pManager.AddNumberParameter("DesignExcValue", "s_Ad", "Design value of exceptional snow load on the ground [kN/m^2]. Not required for e.g. national design codes SIA, EC, EC_A, EC_NL, EC_FIN.", GH_ParamAccess.item);
            pManager[10].Optional = true;

            //2 // SHAPECOEFF
            pManager.AddNumberParameter("Mu1 (0°)", "Mu1", "Base value of the load shape coefficient []. Influences the snow load in case of flat and monopitch roofs. Not required for SIA.", GH_ParamAccess.item);
            pManager[11].Optional = true;

            //1 // ZONE
            pManager.AddIntegerParameter("Zone", "Z", "In countries where the characteristic snow load depends on the geographical location the national annex divides the country into zones. (Available only in some NDCs. Not required for e.g. SIA, EC, EC_GER, EC_NL.)", GH_ParamAccess.item);
            pManager[12].Optional = true;

            //2 // EXTRA PARAMS
            pManager.AddParameter(new AxSnowLoadExtraParamsParameter(), "NDC_Spec", "Spec", "NDC specific settings of snow load (for EC_RO, EC_NO, SIA standards).", GH_ParamAccess.item);
            pManager[13].Optional = true;

            // Called after the last input (index 13) is registered, so all fourteen parameters
            // exist when it runs.
            InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // The first argument, 2, is the index of the RoofType input, so it must follow that
            // input if the registration order changes.
            Converter.AddItem(2, new GH_ENUM_RoofType_ValueList(), menu, "Roof types", "roof types (flat, hip, monopitch, duopitch, barrel)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // There is one item-access output, so each solve produces a single AxSnowLoad.
            pManager.AddParameter(new AxSnowLoadParameter(), "AXISVM Snow Load", "AxSL", "Snow Load on AXISVM Load Panels", GH_ParamAccess.item);
        }
        #endregion

        /// <summary>
        /// Reads the inputs by index, wraps the one panel as a list, drops it if null, and builds
        /// the snow load. The roof and extra parameters are dereferenced with ?., so a missing
        /// NDC_Spec input reaches the constructor as null rather than throwing.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //PREFIX
            string prefix = "";

            //AXSURFACE
            List<AxLoadPanel> axSurface = new List<AxLoadPanel>();

            //ENUM_ROOF
            ENUM_RoofType roof = new ENUM_RoofType();

            //ALTITUDE 
            double alt = 0;

            //EXPCOEFF
            double expCoeff = 0;

            //THERMALCOEFF
            double thermalCoeff = 0;
            
            //EXCCOEFF
            double excCoeff = 0;

            //PROBABILITY
            double probability = 0;

            //VARCOEFF
            double varCoeff = 0;

            // CHARVAL
            double charVal = 0;

            //EXCVAL
            double excVal = 0;

            //SHAPECOEFF
            double shapeCoeff = 0;

            //ZONE
            int zone = 0;

            //EXTRA PARAMS
            AxSnowLoadExtraParams extraParams = null;


            /* GRASSHOPPER GET INPUT  */
            //PREFIX
            if (!DA.GetData(0, ref prefix))
            {
            }

            //AXSURFACE
            AxLoadPanel axPanel = null;
            // If no panel arrives, GetData returns false and axPanel stays null.
            if (!DA.GetData(1, ref axPanel))
            {
            }
            // The single panel is put into a list because the constructor takes a list of panels.
            axSurface.Add(axPanel);

            //ENUM_ROOF
            if (!DA.GetData(2, ref roof))
            {
            }

            //ALTITUDE
            if (!DA.GetData(3, ref alt))
            {
            }

            //EXPCOEFF
            if (!DA.GetData(4, ref expCoeff))
            {
            }

            //THERMALCOEFF
            if (!DA.GetData(5, ref thermalCoeff))
            {
            }

            //EXCCOEFF
            if (!DA.GetData(6, ref excCoeff))
            {
            }

            //PROBABILITY
            if (!DA.GetData(7, ref probability))
            {
            }
            
            //VARCOEFF
            if (!DA.GetData(8, ref varCoeff))
            {
            }

            //CHARVAL
            if (!DA.GetData(9, ref charVal))
            {
            }

            //EXCVAL
            if (!DA.GetData(10, ref excVal))
            {
            }

            //SHAPECOEFF
            if (!DA.GetData(11, ref shapeCoeff))
            {
            }

            //ZONE
            if (!DA.GetData(12, ref zone))
            {
            }

            //NDC SPEC
            if(!DA.GetData(13, ref extraParams))
            {
            }
            /* END INPUT */



            /* GET VALUES OUT OF WRAPPER */
            //AXSURFACE - this is needed to be done in here
            List<Structs.AxLoadPanel> axLoadPaneInput = new List<Structs.AxLoadPanel>();
            // The null check below turns a missing panel into an empty list instead of a list
            // holding a null entry.
            foreach (AxLoadPanel MyAxElem in axSurface)
            {
                if (MyAxElem != null)
                {
                    // Only the inner Value struct is passed on, not the Grasshopper wrapper.
                    axLoadPaneInput.Add(MyAxElem.Value);
                }
            }
            /* END GET */





            /* CREATE OBJECT - construction happens here*/
            AxSnowLoad axSnowLoad = new AxSnowLoad(prefix, axLoadPaneInput, roof?.Value, alt, expCoeff, thermalCoeff, excCoeff, charVal, excVal, probability, varCoeff, shapeCoeff, zone, extraParams?.Value);
            /* END CONSTRUCT */




            /* GRASSHOPPER SET TO OUTPUT */
            DA.SetData(0, axSnowLoad); 
        }

        /// <summary>
        /// Places the component in the fifth exposure group of its panel in the Grasshopper
        /// toolbar.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quinary;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxLoadSnow;

        /// <summary>
        /// Grasshopper identifies saved components by this GUID, so changing it would break
        /// existing definitions that use this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("128acee6-7b38-479b-aff6-d795c5981d00");
    }
    

}
