/*
 * Hidden Grasshopper persistent parameter that stores domain variable-thickness values and
 * previews their wires in the viewport. Prompting for one or many values returns a default
 * instance or an empty list without asking the user. The preview bounds and wires come from the
 * base class helpers, and the Hidden flag is held in a field that Grasshopper reads and writes.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public class AxDomainThicknessParameter : GH_PersistentParam<AxDomainThickness>, IGH_PreviewObject
    {
        /// <summary>
        /// Starts false, so a new parameter's preview is shown.
        /// </summary>
        private bool m_hidden = false;

        public AxDomainThicknessParameter()
            : base("AXISVM Domain Variable Thickness", "AxDVarThick", "AXISVM Domain Variable Thickness Parameter", "AXISVM", " Params")
        { }
        public AxDomainThicknessParameter(AxDomainThickness thickness)
           : base("AXISVM Domain Variable Thickness", "AxDVarThick", "AXISVM Domain Variable Thickness Parameter", "AXISVM", " Params")
        {
            // Seeds the persistent data with the given value, so this parameter outputs it when
            // nothing is wired in.
            this.SetPersistentData(thickness);
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ip_DomainVarTh;
    
        /// <summary>
        /// Saved definitions locate this parameter by this fixed GUID, so changing it stops
        /// existing files from loading it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("a8608557-4f9f-4eea-a464-ccbbbb6eeaa6");

        protected override GH_GetterResult Prompt_Singular(ref AxDomainThickness value)
        {
            // No interactive picking: a default-valued thickness is returned at once.
            value = new AxDomainThickness();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxDomainThickness> values)
        {
            values = new List<AxDomainThickness>();
            return GH_GetterResult.success;
        }

        public BoundingBox ClippingBox
        {
            get
            {
                // The base helper builds the box from the stored data items.
                return Preview_ComputeClippingBox();
            }
        }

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
            // Always true, so Grasshopper offers the preview toggle for this parameter.
            get
            {
                return true;
            }
        }
    }




}
