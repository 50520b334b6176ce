/*
 * Exposes AxDesignMember values as a persistent Grasshopper parameter in the AXISVM tab's Params
 * panel, with its own icon and identifier. Its prompts hand back a default member or an empty list
 * without asking the user. Its preview members delegate to the GH_Param helpers, which reach each
 * stored AxDesignMember's ClippingBox and DrawViewportWires.
 */
using AxisVM;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;

using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class AxDesignMemberParameter : GH_PersistentParam<AxDesignMember>, IGH_PreviewObject
    {
        // *****section for initializing ghcomponent*****
        public AxDesignMemberParameter() : base("AXISVM Design Member", "AxDM", "AXISVM Design Member (steel or timber)", "AXISVM", " Params")
        {
        }

        /// <summary>
        /// Places it in the sixth toolbar section; obscure keeps it in the panel's overflow
        /// dropdown.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.senary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxDesignMember;
        /// <summary>
        /// Grasshopper stores this identifier in saved definitions, so it has to stay the same for
        /// existing files to load this parameter.
        /// </summary>
        public override Guid ComponentGuid => new Guid("d51ca851-cf2f-4a64-ac8a-7135359a9733");

        /// <summary>
        /// Answers "Set one" with a default-constructed member and reports success, so no
        /// interactive input is gathered.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxDesignMember value)
        {
            value = new AxDesignMember();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxDesignMember> values)
        {
            values = new List<AxDesignMember>();
            return GH_GetterResult.success;
        }

        // ****** interface section ******

        public Rhino.Geometry.BoundingBox ClippingBox
        {
            get
            {
                return this.Preview_ComputeClippingBox();
            }
        }

        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
        }

        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            this.Preview_DrawWires(args);
        }

        /// <summary>
        /// Backing field for Hidden; false means the preview is drawn until the user hides it.
        /// </summary>
        bool m_hidden = false;
        // *******implementing IGH_PreviewObject *************
        public bool Hidden
        {
            get
            {
                return m_hidden;
            }
            set
            {
                m_hidden = value;
            }
        }

        public bool IsPreviewCapable
        {
            get
            {
                return true;
            }
        }
    }
}
