/*
 * Creates an elastic-foundation support, Winkler or Winkler-Pasternak, for a mesh surface or a
 * domain. SolveInstance reads the two placement inputs first and stops with a remark when neither
 * is wired. It then reads stiffnesses, shear stiffness, the nonlinearity flag, nonlinear types and
 * resistances. Every absent value keeps its preset default. Both the mesh and the domain values go
 * to the support constructor, so whichever placement is unwired is passed as a default-constructed
 * object's Value.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using System;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_SurfS_OBSOLETE_V5p0 : GH_Component
    {
        public GH_SurfS_OBSOLETE_V5p0()
            : base("AXISVM Surface Support_V5p0", "AxSurfS",
                "Component creating supports for domains and surface elements (Winkler or Winkler-Pasternak).",
                "AXISVM", "Elements")
        {
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Mesh and domain are each optional, but SolveInstance requires at least one of them
            // to be wired.
            pManager.AddParameter(new AxisMeshParameter_OBSOLETE_V5p0(), "AxMesh", "AxM", "AXISVM mesh parameter (mesh surface or mesh domain): the place of the support.", GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddParameter(new AxisDomainParameter_OBSOLETE_V5p0(), "AxDomain", "AxD", "AXISVM domain parameter: the place of the support.", GH_ParamAccess.item);
            pManager[1].Optional = true;

            pManager.AddParameter(new XYZParameter(), "Stiffnesses", "K", "Stiffnesses of the elastic foundation in local x,y,z direction of the surface [kN/m/m2]", GH_ParamAccess.item);
            pManager[2].Optional = false;
            // A default of 0 is registered, so this input supplies zero shear stiffness when
            // nothing is connected.
            pManager.AddNumberParameter("Shear Stiffness", "RG", "Shear Stiffness for Pasternaks [kN/m]", GH_ParamAccess.item, 0);
            pManager[3].Optional = true;
            // The registered default of false means this input always yields a value, even when
            // unconnected.
            pManager.AddBooleanParameter("Nonlinearity", "NL", "If true: nonlinear parameters are considered (in local x,y,z direction of the surface).", GH_ParamAccess.item, false);
            pManager[4].Optional = false;
            // Each XYZ component holds one of the codes 0, 1 or 2 from the description, one per
            // local axis.
            pManager.AddParameter(new XYZParameter(), "NonlinType", "NLT", "Nonlinear behaviour of the elastic foundation - 0=TensionAndCompression, 1=TensionOnly, 2=CompressionOnly, considered in local x,y,z direction of the surface.", GH_ParamAccess.item);
            pManager[5].Optional = true;
            pManager.AddParameter(new XYZParameter(), "Resistances", "R", "Resistances of the elastic foundation in local x,y,z direction of the surface [kN/m2]", GH_ParamAccess.item);
            pManager[6].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisSurfaceSupportParameter_OBSOLETE_V5p0(), "AXISVM Surface Support", "AxSurfS", "Support for mesh surfaces or domains (Winkler or Winkler-Pasternak).", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //Presetting Inputs
            AxisMesh_OBSOLETE_V5p0 axMesh = new AxisMesh_OBSOLETE_V5p0();
            AxisDomain_OBSOLETE_V5p0 axDomain = new AxisDomain_OBSOLETE_V5p0();
            XYZ KStiff = new XYZ();
            bool nonliner = false;
            XYZ nonlinType = new XYZ();
            XYZ Resistance = new XYZ();
            double shearStiff = 0;

            //Getting Inputs
            if (!DA.GetData(0, ref axMesh))
            {

            }
            if (!DA.GetData(1, ref axDomain))
            {

            }
            //Checking if at least one input is given
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0)
            {
                // Only wires are checked, so a wired input that carries no data passes. The return
                // keeps the later inputs from being read and leaves the output empty.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "AxMesh or AxDomain requires an input.");
                DA.AbortComponentSolution();
                return;
            }

            if (!DA.GetData(2, ref KStiff))
            {

            }

            if (!DA.GetData(3, ref shearStiff))
            {

            }

            if (!DA.GetData(4, ref nonliner))
            {

            }

            if (!DA.GetData(5, ref nonlinType))
            {

            }

            if (!DA.GetData(6, ref Resistance))
            {

            }
            // Arguments follow the constructor's order, not the input order: shear stiffness is
            // registered fourth but passed last.
            AxisSurfaceSupport_OBSOLETE_V5p0 axSurfaceSupport = new AxisSurfaceSupport_OBSOLETE_V5p0(axMesh.Value, axDomain.Value, KStiff.Value, nonliner, nonlinType.Value, Resistance.Value, shearStiff);
            DA.SetData(0, axSurfaceSupport);
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            //You can add image files to your project resources and access them like this:
            get { return Resource1.ic_AxSurfaceSupport; }
        }

        public override Guid ComponentGuid
        {
            // The GUID ties saved definitions to this class and must not change.
            get { return new Guid("6c490506-1799-446a-be9d-659b9e1e7d39"); }
        }
    }
}
