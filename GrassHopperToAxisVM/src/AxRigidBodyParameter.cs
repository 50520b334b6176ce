/*
 * Declares the Grasshopper parameter that stores and previews AxRigidBody items, listed as a rigid
 * element under the AXISVM tab. Asked to set values, it returns one default rigid body or an empty
 * list and never prompts the user. Preview bounds and wires come from the base parameter's
 * helpers, and visibility sits in a local flag exposed through Hidden.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class AxRigidBodyParameter : GH_PersistentParam<AxRigidBody>,IGH_PreviewObject
    {
        /// <summary>
        /// Backs Hidden; it starts false, so the preview counts as visible until something sets it.
        /// </summary>
        private bool m_hidden = false;
        #region Constructors
        public AxRigidBodyParameter()
            : base("AXISVM Rigid Element", "AxRE", @"AXISVM Rigid Element Parameter", "AXISVM", " Params")
        {
        }
        #endregion

        #region AxisRigidBodyParameter Param Overrides
        /// <summary>
        /// Listed in the primary section but flagged obscure, which Grasshopper uses to leave it
        /// off the ribbon unless obscure items are shown.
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
                return global::GrassHopperToAxisVM.Properties.Resource1.ip_AxRigid;
            }
        }

        /// <summary>
        /// Persistent type id that saved definitions use to find this parameter again, so it must
        /// not change.
        /// </summary>
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("2a078076-bb67-44bf-9f98-b691d5f27923");
            }
        }

        /// <summary>
        /// Fills in a new default rigid body without user input.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxRigidBody value)
        {
            value = new AxRigidBody();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Gives an empty list, so a plural set-value request adds no items.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxRigidBody> values)
        {
            values = new List<AxRigidBody>();
            return GH_GetterResult.success;
        }
        #endregion


        #region Extra implementations
        /// <summary>
        /// Shadows the base property with new, and the base helper recomputes the box each time it
        /// is read.
        /// </summary>
        public new BoundingBox ClippingBox
        {
            get
            {
                return Preview_ComputeClippingBox();
            }
        }

        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
        }

        /// <summary>
        /// Uses the base helper that draws each stored item's wires.
        /// </summary>
        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            base.Preview_DrawWires(args);
        }

        /// <summary>
        /// Declared with new, so it is seen only through this type or the preview interface and not
        /// through the base class.
        /// </summary>
        public new bool Hidden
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
        #endregion
    }
}
