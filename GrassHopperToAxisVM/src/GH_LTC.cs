/*
 * Builds an initial axial force load, tension or compression, on a truss or beam line from a line
 * and a force in kN. The flow mirrors the fault-in-length component. A wrong line type gives an
 * error and no output. Anything else is wrapped in an AxLineFaultOrTC, here with the flag set to
 * false.
 */
using System;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_LTC : GH_Component
    {
        public GH_LTC()
          : base("AXISVM Line Tension-Compression", "AxLTC",
              "Component to define Line Tension-Compression Loads (initial axial internal force)",
              "AXISVM", "2. Loads")
        {
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter(), "AxLine", "AxL", "AXISVM lines to apply the tensile or compressive load on. Only truss and beam elements are accepted.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            // Positive means tension and negative compression; the value is passed on as read,
            // sign included, and zero is not rejected.
            pManager.AddNumberParameter("Force", "P", "Magnitude of the initial axial internal (tensile or compressive) force [kN]. Positive value means tension, negative value means compression force in the connected nodes.", GH_ParamAccess.item);
            pManager[1].Optional = false;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxLineFaultOrTCParameter(), "AXISVM Line Tension-Compression", "AxLTC", "AXISVM Line Tension-Compression", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisLine axLine = new AxisLine();
            double dFupEllenMagnitude = 0;

            DA.GetData(0, ref axLine);
            DA.GetData(1, ref dFupEllenMagnitude);

            // Only a non-null line value is type-checked, so a null value reaches the constructor
            // as null.
            if (axLine?.Value != null && (axLine.Value.lineType.t != AxisVM.ELineType.LT_TRUSS && axLine.Value.lineType.t != AxisVM.ELineType.LT_BEAM))
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid line type. This load can be applied on trusses or beams only.");
                return;
            }
            else
            {
                // False separates this load from the fault-in-length one, which uses the same
                // AxLineFaultOrTC type with true.
                AxLineFaultOrTC axLTC = new AxLineFaultOrTC(axLine?.Value, dFupEllenMagnitude, false);
                DA.SetData(0, axLTC);
            }
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary | GH_Exposure.obscure; } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resource1.ic_AxLoadTC; } }

        /// <summary>
        /// This GUID identifies the component in saved definitions and must stay the same.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("ab7fce7e-d968-4837-88fb-b5246b895134"); } }
    }
}
