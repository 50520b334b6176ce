/*
 * Reads five numbers (position, vehicle gauge, load length, load width and axle force) and wraps
 * them in one AxMovingLoadOnDomainItem. Its output feeds the item-list input of the domain
 * moving-load component. No validation is done here, and an input that fails to read leaves its
 * value at 0.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;
using Rhino.Geometry;

using AxisVM;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Derives directly from GH_Component, so it does not use the necessity-list and relevance
    /// helpers that the load components call.
    /// </summary>
    public class GH_ML_Domain_Item : GH_Component
    {
        // Every new component has to have a unique GUID provided below
        public GH_ML_Domain_Item()
          : base("AXISVM Moving Load Item - Domain", "AxMLID",
              "Component to define Moving Load Items On Domains / Load Panels",
              "AXISVM", "2. Loads")
        {
        }

        // Defines input parameters
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddNumberParameter("Position", "Pos", "Position of the point where load is applied. Only the relative distance between positions of load items matters.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddNumberParameter("VehicleGauge", "u", "The 'u' distance [m] between the mid-points of the loaded, rectangular surfaces (representing the wheel-road contact surface pair).", GH_ParamAccess.item);
            pManager[1].Optional = false;
            pManager.AddNumberParameter("LoadLength", "a", "'a' - Length [m] of the loaded, rectangular surface.", GH_ParamAccess.item);
            pManager[2].Optional = false;
            pManager.AddNumberParameter("LoadWidth", "b", "'b' - Width [m] of the loaded, rectangular surface.", GH_ParamAccess.item);
            pManager[3].Optional = false;
            pManager.AddNumberParameter("Force", "F", "Axle load [kN]. This value is going to be distributed evenly on the two wheels.", GH_ParamAccess.item);
            pManager[4].Optional = false;
        }

        // Defines output parameters
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxMovingLoadOnDomainItemParameter(), "AXISVM ML Item - Domain", "AxMLID", "AXISVM Moving Load Item - Domain / Load Panel", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            double positionIn = 0;
            double vehicleGaugeIn = 0;
            double loadLengthIn = 0;
            double loadWidthIn = 0;
            double forceIn = 0;

            //Grasshopper handles input of the GH-component
            if (!DA.GetData(0, ref positionIn)) { }
            if (!DA.GetData(1, ref vehicleGaugeIn)) { }
            if (!DA.GetData(2, ref loadLengthIn)) { }
            if (!DA.GetData(3, ref loadWidthIn)) { }
            if (!DA.GetData(4, ref forceIn)) { }

            // The five values are passed in the same order they were read.
            var loadObject = new AxMovingLoadOnDomainItem(positionIn, vehicleGaugeIn, loadLengthIn, loadWidthIn, forceIn);
            DA.SetData(0, loadObject);
        }

        public override GH_Exposure Exposure
        {
            get
            {
                // Combines the quarternary group with the obscure flag.
                return GH_Exposure.quarternary | GH_Exposure.obscure;
            }
        }
        protected override Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxMovingLoadItemOnDomain;
            }
        }
        /// <summary>
        /// The fixed GUID lets Grasshopper match saved instances to this component.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("fac48ec4-bced-4ed1-a969-ee499a026784"); }
        }
    }
}
