/*
 * Builds an AxConvergenceCriteria object from three inputs and passes it on as one output item: an
 * iteration limit, an eigenvalue tolerance and an eigenvector tolerance for vibration or buckling
 * analysis in AXISVM. The inputs are registered in the order 0 to 2. SolveInstance reads them back
 * by those same indexes and hands them to the constructor in that order, so reordering the
 * registration would silently swap the values.
 */
using System;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Drawing;
using AxisVM;
using Grasshopper.Kernel.Parameters;
using System.Runtime.InteropServices;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Rhino.Display;
using Rhino;
using Grasshopper;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    public class GH_AxConvergenceCriteria_VB : AxGH_Component
    {
        public GH_AxConvergenceCriteria_VB()
          : base("AXISVM Convergence Criteria (vibration, buckling)", "AxCC", "Component to set the convergence criteria of vibration or buckling analysis in AXISVM", "AXISVM", "5. FEA")
        {

        }
        public override void CreateAttributes()
        {
            // Replaces the attributes Grasshopper would otherwise create with a
            // CustomInputParamFontAttributes bound to this component.
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Each input is marked required but also carries a default (20 iterations, 1e-10,
            // 1e-5), so the component solves even with nothing wired in. The pManager indexes must
            // follow the order of the Add calls.
            pManager.AddIntegerParameter("Iterations", "I", "Maximum number of iterations.", GH_ParamAccess.item, 20); pManager[0].Optional = false;
            pManager.AddNumberParameter("EigenvalueConvCrit", "EvaC", "Eigenvalue convergence criterion.", GH_ParamAccess.item, 1e-10); pManager[1].Optional = false;
            pManager.AddNumberParameter("EigenvectorCrit", "EveC", "Eigenvector convergence criterion.", GH_ParamAccess.item, 1e-5); pManager[2].Optional = false;

            InitialFillNecessityList();
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxConvergenceCriteriaParameter(), "AXISVM Convergence Criteria", "AxCC", "Convergence criteria of vibration or buckling analysis in AXISVM.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            int Iterations = 0;
            double EigenvalueConvCrit = 0.0;
            double EigenvectorCrit = 0.0;

            // If an input yields no value, its local keeps the zero set above, and that zero goes
            // into the criteria object unchanged.
            DA.GetData(0, ref Iterations);
            DA.GetData(1, ref EigenvalueConvCrit);
            DA.GetData(2, ref EigenvectorCrit);

            AxConvergenceCriteria CC = new AxConvergenceCriteria(Iterations, EigenvalueConvCrit, EigenvectorCrit);
            DA.SetData(0, CC);
        }
        public override GH_Exposure Exposure => GH_Exposure.tertiary | GH_Exposure.obscure;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AnalysisConvergence;
        /// <summary>
        /// This GUID identifies the component in saved definitions; changing it stops existing
        /// files from finding it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("d97e1ceb-608f-40a7-80c2-aeed325fbb3d");
    }
}
