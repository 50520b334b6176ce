/*
 * Declares the Grasshopper parameter that stores Material items under the AXISVM tab, in its
 * Params group. A second constructor seeds the persistent data with one material. The prompt
 * methods give a default material or an empty list without asking the user.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using System.Drawing;
using System.Windows.Forms;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class MaterialParameter : GH_PersistentParam<Material>
    {
        #region Constructors
        public MaterialParameter()
            : base("AXISVM Material", "AxMat", @"AXISVM Material Parameter", "AXISVM", " Params") {
        }

        /// <summary>
        /// Stores the material as persistent data, which the parameter outputs when no input is
        /// wired.
        /// </summary>
        public MaterialParameter(Material mat)
            : base("AXISVM Material", "AxMat", @"AXISVM Material Parameter", "AXISVM", " Params") {
            SetPersistentData(mat);
        }
        #endregion

        #region Material Param Overrides
        /// <summary>
        /// Primary section plus obscure, which keeps the item off the ribbon unless obscure items
        /// are shown.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.primary | GH_Exposure.obscure;
            }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ip_AxMaterials;
            }
        }

        /// <summary>
        /// Type id stored in saved definitions to recreate this parameter, so it must not change.
        /// </summary>
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("0464fc40-3add-4272-9e9e-daf86407f656");
            }
        }

        /// <summary>
        /// The parameterless Material constructor gives Structs.Material.Default, with no user
        /// input.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref Material value)
        {
            value = new Material();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<Material> values)
        {
            values = new List<Material>();
            return GH_GetterResult.success;
        }
        #endregion

    }
}
