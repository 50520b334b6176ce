using System;
using System.Drawing;
using System.Linq;

using static GrassHopperToAxisVM.Structs;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    public class GH_AxIterationControl : AxGH_Component
    {
        /// <summary>
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        /// </summary>
        public GH_AxIterationControl()
          : base("AXISVM Nonlinear Static Iteration Control", "AxIC",
              "Component to set the iteration controls of nonlinear static analysis in AXISVM",
              "AXISVM", "5. FEA")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddBooleanParameter("StrainIncAutoConstr", "StrainConst", "Iteration control : automatic constraint for strain increments.", GH_ParamAccess.item, true); pManager[0].Optional = false;
            pManager.AddBooleanParameter("DisplIncConstraint", "DisplConst", "Iteration control : constraint for displacement increments.", GH_ParamAccess.item, false); pManager[1].Optional = false;
            pManager.AddNumberParameter("DIC_Displ", "Disp", "If displacement increment control is ON (true), the value of displacement increment [m].", GH_ParamAccess.item); pManager[2].Optional = true;
            pManager.AddNumberParameter("DIC_Rotation", "Rot", "If displacement increment control is ON (true), the value of rotation increment [rad].", GH_ParamAccess.item); pManager[3].Optional = true;
            InitialFillNecessityList();
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxIterationControlParameter(), "AXISVM Iteration Control", "AxIC", "Iteration control settings of the nonlinear static analysis in AXISVM.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //input parameters
            bool strainIncAutoConstr = false;
            bool displIncConstraint = false;
            double dIC_displ = 0;
            double dIC_rotation = 0;
            DA.GetData(0, ref strainIncAutoConstr);
            DA.GetData(1, ref displIncConstraint);
            // An empty optional increment leaves 0, which is packed unchanged into the settings.
            DA.GetData(2, ref dIC_displ);
            DA.GetData(3, ref dIC_rotation);


            //get rid of irrelevants
            SetToIrrelevantIf("DIC_Displ", !displIncConstraint);
            SetToIrrelevantIf("DIC_Rotation", !displIncConstraint);

            //pack the data from inputs into the iteration control settings
            AxIterationControl iterCont = new AxIterationControl(strainIncAutoConstr, displIncConstraint, dIC_displ, dIC_rotation);

            DA.SetData(0, iterCont);
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// You can add image files to your project resources and access them like this:
        /// return Resources.IconForThisComponent;
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.obscure | GH_Exposure.secondary; }
        }
        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_IterationControl;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("ba8cf429-96b8-4a62-aff5-d2149d74aef4"); }
        }
    }
}
