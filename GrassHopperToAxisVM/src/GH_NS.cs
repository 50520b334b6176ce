using System;
using System.Linq;
using Grasshopper.Kernel;
using AxisVM;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Produces a nodal support from an AxisPoint and six stiffness values. The stiffnesses are
    /// named by their XYZXXYYZZ type.
    /// </summary>
    public class GH_NS : GH_Component
    {
        // ============================================================
        //                    INITIALIZATION
        // ============================================================
        
        /// <summary>
        /// Initializes a new instance of the GH_NS class.
        /// </summary>
        public GH_NS()
          : base("AXISVM Nodal Support", "AxNS",
              "Simple component for Nodal Supports",
              "AXISVM", "1. Elements")
        {
        }


        // ============================================================
        //                  IMPLEMENTATION OF ABSTRACT METHODS
        // ============================================================


        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The point input has no Optional setting, so Grasshopper treats it as required by
            // default.
            pManager.AddParameter(new AxisPointParameter(), "AxPoint", "AxP", "The AxisPoint which will be supported", GH_ParamAccess.item);
            pManager.AddParameter(new XYZXXYYZZParameter(), "Stiffnesses","S","Stiffnesses of the nodal support", GH_ParamAccess.item);
            // Stiffnesses are required, so the component does not solve without them.
            pManager[1].Optional = false;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Outputs one support per solve. With item access, Grasshopper iterates when points or
            // stiffnesses come as lists.
            pManager.AddParameter(new AxisNodalSupportParameter(), "AXISVM Nodal Support", "AxNS", "Nodal Supports for AXISVM", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // declaration
            AxisPoint point = new AxisPoint();
            // These default instances remain if GetData finds no data. Their Value is then what
            // the support is built from.
            XYZXXYYZZ stiffnesses = new XYZXXYYZZ();


            // recall data
            DA.GetData(0, ref point);
            // Return values are ignored, and point.Value and stiffnesses.Value are used directly
            // to construct the support.
            DA.GetData(1, ref stiffnesses);


            // after solving

            AxisNodalSupport nodalSupport = new AxisNodalSupport(point.Value, stiffnesses.Value);
            // Assign data to output parameter.
            DA.SetData(0, nodalSupport);
        }



        // ============================================================
        //                   INHERITED FIELD REALIZATION
        // ============================================================

        /// <summary>
        /// Provides an Exposure enumeration which tells Grasshopper where the component should show up in the UI. 
        /// This is usually a combination of PrimaryRibbon, SecondaryRibbon, Toolbar or VolatileEditor
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quarternary;

        /// <summary>
        /// The icon which should be visible in the Grasshopper component toolbar. 
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_FixedSupport;

        /// <summary>
        /// Each component must have a unique Guid to identify it. 
        /// It is vital this Guid doesn't change otherwise old ghx files 
        /// that use the old Guid will not be able to find this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("e36ea504-6beb-41dc-895f-35d0c43de0da");
    }
}
