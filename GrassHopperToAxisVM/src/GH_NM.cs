/*
 * Pairs one AXISVM point with x, y and z masses and outputs a single AxNodalMass. Both inputs use
 * item access, so Grasshopper runs SolveInstance once for each point/mass pair.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Grasshopper.Kernel;

using AxisVM;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Structs;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;



namespace GrassHopperToAxisVM
{
    public class GH_NM : GH_Component
    {
        public GH_NM()
          : base("AXISVM Nodal Mass", "AxNM",
              "Component to define Nodal Masses",
              "AXISVM", "2. Loads")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisPointParameter(), "AxPoint", "AxP", "AXISVM point(s) to apply the nodal masses on.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            // A plain number or an XYZ component can be connected here, as the description
            // explains.
            pManager.AddParameter(new XYZParameter(), "Masses", "m", "Masses to be considered in x, y and z direction [kg]. Connect a number to consider the same mass in each direction. Connect an AXISVM XYZ component to define different masses in x, y, z direction.", GH_ParamAccess.item);
            pManager[1].Optional = false;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxNodalMassParameter(), "AXISVM Nodal Masses", "AxNM", "AXISVM Nodal Mass", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisPoint axPointIn = new AxisPoint();
            XYZ xyzIn = new XYZ();

            // Requests that the solution be aborted when no point is read.
            if (!DA.GetData(0, ref axPointIn)) { DA.AbortComponentSolution(); }
            // A missing mass input falls back to zero mass in each direction.
            if (!DA.GetData(1, ref xyzIn))
            {
                xyzIn.Value.x = 0;
                xyzIn.Value.y = 0;
                xyzIn.Value.z = 0;
            }
            // The unwrapped point and XYZ values are passed to the nodal-mass object.
            var loadObject = new AxNodalMass(axPointIn.Value, xyzIn.Value);
            DA.SetData(0, loadObject);
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.secondary | GH_Exposure.obscure;
            }
        }
        protected override Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxNodalMass;
            }
        }
        /// <summary>
        /// The fixed GUID lets Grasshopper match saved instances to this component.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("c383bfe0-03e7-4b25-87f7-1395659f237a"); }
        }
    }
}
