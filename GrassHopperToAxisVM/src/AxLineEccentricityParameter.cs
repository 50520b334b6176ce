/*
 * Provides the hidden Grasshopper parameter for AxLineEccentricity goo. Each item holds start and
 * end eccentricities, reference lines and eccentricity releases. Preview runs through the base
 * helpers, which collect every stored item's clipping box and call its DrawViewportWires. What
 * appears is whatever the underlying struct draws, and the goo skips null values.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;


namespace GrassHopperToAxisVM
{
    public class AxLineEccentricityParameter : GH_PersistentParam<AxLineEccentricity>, IGH_PreviewObject
    {

        /// <summary>
        /// Backs Hidden; preview starts switched on.
        /// </summary>
        bool m_hidden = false;

        public AxLineEccentricityParameter() : base("AXISVM Line Eccentricity", "AxLEcc", "AXISVM Line Eccentricity Parameter", "AXISVM", " Params")
        {

        }

        public override GH_Exposure Exposure
        {
            get
            {
                // Hidden keeps the parameter off the toolbar, but component inputs and outputs
                // still use it.
                return GH_Exposure.hidden;
            }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ip_AxBeamEcc;
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("75d958d5-2b12-4aae-9505-00707254d016");
            }
        }

        /// <summary>
        /// Gives a default line eccentricity without prompting the user.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxLineEccentricity value)
        {
            value = new AxLineEccentricity();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxLineEccentricity> values)
        {
            values = new List<AxLineEccentricity>();
            return GH_GetterResult.success;
        }

        public Rhino.Geometry.BoundingBox ClippingBox
        {
            get
            {
                return Preview_ComputeClippingBox();
            }
        }

        /// <summary>
        /// Empty because the goo's mesh drawing is empty too.
        /// </summary>
        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {

        }

        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            Preview_DrawWires(args);
        }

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
