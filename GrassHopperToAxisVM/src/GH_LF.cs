/*
 * Builds a fault-in-length load on a truss or beam line from a line and a length delta in metres.
 * SolveInstance rejects any other line type with an error and no output. Otherwise it wraps the
 * line and magnitude in an AxLineFaultOrTC, the same type the tension-compression component
 * produces.
 */
using System;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_LF : GH_Component
    {
        public GH_LF()
          : base("AXISVM Line Fault In Length", "AxLF",
              "Component to define Line Fault In Length (manufacturing error)",
              "AXISVM", "2. Loads")
        {
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter(), "AxLine", "AxL", "AXISVM lines to apply the fault in length load on. Only truss and beam elements are accepted.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            // The sign is kept through to the built load; no range or zero check is made on this
            // value.
            pManager.AddNumberParameter("Fault", "dL", "Fault in length (fabrication error) [m]. Positive dL means that the truss or beam is longer by dL and there is pressure in the connected nodes.", GH_ParamAccess.item);
            pManager[1].Optional = false;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxLineFaultOrTCParameter(), "AXISVM Fault In Length", "AxLF", "AXISVM Fault In Length", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisLine axLine = new AxisLine();
            double dFaultInLengthMagnitude = 0;

            DA.GetData(0, ref axLine);
            DA.GetData(1, ref dFaultInLengthMagnitude);

            // Only a non-null line value is type-checked, so a null value goes on to the else
            // branch and is passed as null.
            if (axLine?.Value != null && (axLine.Value.lineType.t != AxisVM.ELineType.LT_TRUSS && axLine.Value.lineType.t != AxisVM.ELineType.LT_BEAM))
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid line type. This load can be applied on trusses or beams only.");
                return;
            }
            else
            {
                // The last argument is true here and false in the tension-compression component,
                // which builds the same type, so it is what tells the two loads apart.
                AxLineFaultOrTC axLF = new AxLineFaultOrTC(axLine?.Value, dFaultInLengthMagnitude, true);
                DA.SetData(0, axLF);
            }
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary | GH_Exposure.obscure; } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resource1.ic_AxLoadFault; } }

        /// <summary>
        /// This GUID identifies the component in saved definitions and must stay the same.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("e51d8c63-d29a-4ef4-89ef-a46e07a7834a"); } }
    }
}
