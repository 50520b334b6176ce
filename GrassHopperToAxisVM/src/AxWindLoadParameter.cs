/*
 * Registers a Grasshopper parameter that stores AxWindLoad goo under the AXISVM category, so wind
 * load settings can be kept in the definition and passed between components. The right-click
 * prompts create a default value or an empty list without asking anything. Viewport preview is
 * forwarded to the base persistent-parameter helpers, which draw the stored goo.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Grasshopper.Kernel;
using System.Drawing;
using Parameters = Grasshopper.Kernel.Parameters;
using Structs = GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class AxWindLoadParameter : GH_PersistentParam<AxWindLoad>, IGH_PreviewObject
    {
        #region Constructors

        /// <summary>
        /// The arguments are name, nickname, description, category and subcategory; the subcategory
        /// text begins with a space.
        /// </summary>
        public AxWindLoadParameter() : base("AXISVM Wind Load Parameters", "AxWL", "AXISVM Wind Load Parameters", "AXISVM" ," Params")
        {
        }

        #endregion Constructors

        #region Override Methods
        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxLoadWind;
        /// <summary>
        /// Grasshopper finds this parameter type in saved definitions by this GUID, so it must stay
        /// the same.
        /// </summary>
        public override Guid ComponentGuid => new Guid("7cf838a0-b494-49cf-ae60-d75686d40415");
        protected override GH_GetterResult Prompt_Singular(ref AxWindLoad value) 
        { 
            // Setting one value stores a default AxWindLoad at once, without any user input.
            value = new AxWindLoad(); 
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxWindLoad> values) 
        {
            // Setting multiple values stores an empty list and still reports success.
            values = new List<AxWindLoad>();
            return GH_GetterResult.success;
        }
        #endregion Override Methods

        #region IGH_PreviewObject
        public BoundingBox ClippingBox
        {
            get
            {
                // The box comes from the stored goo, each of which supplies its own ClippingBox.
                return base.Preview_ComputeClippingBox();
            }
        }

        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
        }

        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            base.Preview_DrawWires(args);
        }

        /// <summary>
        /// Backs Hidden; the parameter starts with its preview visible.
        /// </summary>
        private bool m_hidden = false;
        public bool Hidden
        {
            get { return m_hidden; }
            set { m_hidden = value; }
        }

        public bool IsPreviewCapable
        {
            get { return true; }
        }
        #endregion IGH_PreviewObject
    }

}
