using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AxisVM;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Passes mesh settings through unchanged except for the startMeshing flag, which is set to the
    /// same value on every item.
    /// </summary>
    public class GH_AxisMeshControl : AxGH_Component
    {
        #region constructor
        /// <summary>
        /// Component to set whether or not the mesh generation should be performed.
        /// </summary>
        public GH_AxisMeshControl()
            : base("AXISVM Mesh Control", "AxMC", "Component to set whether or not the mesh generation should be performed.", "AXISVM", "3. Mesh")
        { }
        #endregion

        #region append menu items
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            //0 // GETTING INPUT: ONE OR MORE MESH SETTINGS
            pManager.AddParameter(new AxMeshSettingsParameter(), "AxMeshSettings", "AxMS", "Mesh settings of members and/or domains.", GH_ParamAccess.list);
            pManager[0].Optional = false;
            // Defaults to false, so by default data is sent without generating a mesh.
            pManager.AddBooleanParameter("StartMeshing", "St", "Set to true to generate mesh, set to false (default) to send data without mesh generation.", GH_ParamAccess.item, false);
            pManager[1].Optional = false;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)

            => pManager.AddParameter(new AxMeshSettingsParameter(), "AXISVM Mesh Settings", "AxMS", "AXISVM settings to generate mesh onto structural members and/or domains.", GH_ParamAccess.list);
        #endregion

        #region solve instance
        /// <summary>
        /// The wrappers in the input list are copied before the flag is set on them, so the
        /// upstream AxMeshSettings objects, and any other component reading them, keep their own
        /// flag.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {

            List<AxMeshSettings> myAxMeshSettingsInput = new List<AxMeshSettings>();
            bool startMeshing = false;


            /* GRASSHOPPER GET INPUT  */
            if (!DA.GetDataList(0, myAxMeshSettingsInput))
            {
            }
            // If the boolean cannot be read, startMeshing keeps its initial value of false.
            if (!DA.GetData(1, ref startMeshing))
            {
            }
            /* END GET */

            
            //if there is no input to work with, exit
            if(myAxMeshSettingsInput.Count == 0)
            {
                // With an empty list nothing is set on output 0, so downstream components receive
                // no data.
                return;
            }

            //if there is input, then modify every element for startMeshing
            myAxMeshSettingsInput = myAxMeshSettingsInput.ConvertAll(item => item == null ? null : (AxMeshSettings)item.Duplicate());
            foreach (AxMeshSettings item in myAxMeshSettingsInput)
            {
                // Null entries are left untouched but stay in the list, which keeps the output
                // aligned index for index with the input.
                if (item != null)
                {
                    item.Value.startMeshing = startMeshing;
                }
            }

            /* PUT TO OUTPUT PORT IN THE SAME ORDER AS THEY CAME IN */
            DA.SetDataList(0, myAxMeshSettingsInput);
            
        }
        #endregion

        /// <summary>
        /// Places the component in the secondary group of the "3. Mesh" panel.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxMeshControl;

        public override Guid ComponentGuid => new Guid("ff6c2dbd-2a35-4db5-82d0-d356483b10ef");
    }
}
