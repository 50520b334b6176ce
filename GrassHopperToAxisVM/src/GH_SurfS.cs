/*
 * Creates one AXISVM surface support (Winkler or Winkler-Pasternak) placed on a mesh, a domain, or
 * both. At least one of the two must have a connected source, or the solution is aborted before
 * anything else is read. The stiffness, shear stiffness, nonlinearity flag, nonlinear types and
 * resistances are then read by index without further checks. All of them, including the Values of
 * any unconnected wrappers, go into a single AxisSurfaceSupport output.
 */
using Grasshopper.Kernel;
using System;
using Color = System.Drawing.Color;
using ToolStripMenuItem = System.Windows.Forms.ToolStripMenuItem;

namespace GrassHopperToAxisVM
{
    public class GH_SurfS : GH_Component
    {
        public GH_SurfS() : base("AXISVM Surface Support", "AxSurfS", "Component creating supports for domains and surface elements (Winkler or Winkler-Pasternak).", "AXISVM", "1. Elements")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Mesh and domain are both optional here because SolveInstance itself requires at
            // least one of them. Inputs 0 to 6 are read by index, so their order matters.
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh", "AxM", "AXISVM mesh parameter (mesh surface or mesh domain): the place of the support.", GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddParameter(new AxisDomainParameter(), "AxDomain", "AxD", "AXISVM domain parameter: the place of the support.", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddParameter(new XYZParameter(), "Stiffnesses", "K", "Stiffnesses of the elastic foundation in local x,y,z direction of the surface [kN/m/m2]", GH_ParamAccess.item);
            pManager[2].Optional = false;
            // With nothing connected the default of 0 is passed through as the shear stiffness.
            pManager.AddNumberParameter("Shear Stiffness", "RG", "Shear Stiffness for Pasternaks [kN/m]", GH_ParamAccess.item, 0);
            pManager[3].Optional = true;
            pManager.AddBooleanParameter("Nonlinearity", "NL", "If true: nonlinear parameters are considered (in local x,y,z direction of the surface).", GH_ParamAccess.item, false);
            pManager[4].Optional = false;
            pManager.AddParameter(new XYZParameter(), "NonlinType", "NLT", "Nonlinear behaviour of the elastic foundation - 0=TensionAndCompression, 1=TensionOnly, 2=CompressionOnly, considered in local x,y,z direction of the surface.", GH_ParamAccess.item);
            pManager[5].Optional = true;
            pManager.AddParameter(new XYZParameter(), "Resistances", "R", "Resistances of the elastic foundation in local x,y,z direction of the surface [kN/m2]", GH_ParamAccess.item);
            pManager[6].Optional = true;
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisSurfaceSupportParameter(), "AXISVM Surface Support", "AxSurfS", "Support for mesh surfaces or domains (Winkler or Winkler-Pasternak).", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisMesh axm = new AxisMesh();
            AxisDomain axd = new AxisDomain();
            XYZ stiffnesses = new XYZ();
            bool nonlinearity = false;
            XYZ nonlintype = new XYZ();
            XYZ resistances = new XYZ();
            double shearStiffness = 0;

            DA.GetData(0, ref axm);
            DA.GetData(1, ref axd);
            // The test uses connected sources, so a connected input with no data still passes. The
            // return is needed so that no output is set after the abort.
            if(Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxMesh or AxDomain requires an input.");
                DA.AbortComponentSolution();
                return;
            }
            // These reads are unchecked; an input that is not supplied leaves the default Value of
            // the freshly constructed wrapper.
            DA.GetData(2, ref stiffnesses);
            DA.GetData(3, ref shearStiffness);
            DA.GetData(4, ref nonlinearity);
            DA.GetData(5, ref nonlintype);
            DA.GetData(6, ref resistances);

            // Construction happens with defaults for any missing input.
            AxisSurfaceSupport surfacesupport  = new AxisSurfaceSupport(axm.Value, axd.Value, stiffnesses.Value, nonlinearity, nonlintype.Value, resistances.Value , shearStiffness);
            DA.SetData(0, surfacesupport);
        }

        public override GH_Exposure Exposure => GH_Exposure.quarternary | GH_Exposure.obscure; //obscure, because we phasing out with GH_Support



        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxSurfaceSupport;
            }
        }
        /// <summary>
        /// Saved definitions refer to the component by this GUID.
        /// </summary>
        public override Guid ComponentGuid => new Guid("e331609d-1d96-43ac-a7bc-e557f5640e72");
    }
}
