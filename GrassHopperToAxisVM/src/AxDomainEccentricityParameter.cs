/*
 * Provides the hidden Grasshopper parameter for AxDomainEccentricity goo. Incoming values are
 * converted by the goo's CastFrom, so a plain number such as 0.05 becomes an eccentricity with X =
 * 0.05 and the constant type. An input of 0 gives the type built from 0 instead. Preview uses the
 * base helpers, which ask each stored item for its clipping box and wires.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;


namespace GrassHopperToAxisVM
{
    public class AxDomainEccentricityParameter : GH_PersistentParam<AxDomainEccentricity>, IGH_PreviewObject
    {

        bool m_hidden = false;

        public AxDomainEccentricityParameter() : base("AXISVM Domain Eccentricity", "AxDEcc", "AXISVM Domain Eccentricity Parameter", "AXISVM", " Params")
        {

        }

        /// <summary>
        /// Hidden keeps the parameter off the toolbar, but components can still use it as an input
        /// or output.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ip_AxDomainEcc;
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                // Saved definitions find this parameter by its GUID, so it must not change.
                return new Guid("4bc7cf65-6409-2c76-f22d-50ad997ffaca");
            }
        }

        protected override GH_GetterResult Prompt_Singular(ref AxDomainEccentricity value)
        {
            value = new AxDomainEccentricity();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxDomainEccentricity> values)
        {
            values = new List<AxDomainEccentricity>();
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
        /// Empty because the goo draws only wires.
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
