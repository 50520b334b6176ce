/*
 * Builds an AXISVM domain eccentricity from a type, up to three reference points, eccentricity
 * values at those points and a group index. Which inputs are required depends on the type.
 * Unidirectional needs points 1 and 2, Bidirectional needs all three, every type except
 * NotDefined, SameDomains and RibDomain needs eccentricity values, and SameDomains and RibDomain
 * need a group id. Missing points are collected in a flag so that every missing-point warning is
 * shown before the method gives up. A missing eccentricity or group id is handled by an if/else
 * chain that warns and ends without output.
 */
#region Using directives

using System;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Windows.Forms;
using GrassHopperToAxisVM.Properties;
#endregion
namespace GrassHopperToAxisVM
{
    public class GH_DomainEccentricity : GH_Component
    {
        public GH_DomainEccentricity()
          : base("AXISVM Domain Eccentricity", "AxDE",
              "Defining custom domain eccentricities (constant or variable)",
              "AXISVM", "1. Elements")
        {
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Index 0 is the only required input, and its value decides which of the other inputs
            // are checked.
            pManager.AddParameter(new ENUM_DomainExcentricityTypeParameter(), "EccType", "EccT", "Domain eccentricity type.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddPointParameter("Point1", "P1", "Reference point 1. Required if eccentricity is changing in one or two directions.", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddPointParameter("Point2", "P2", "Reference point 2. Required if eccentricity is changing in one or two directions.", GH_ParamAccess.item);
            pManager[2].Optional = true;
            pManager.AddPointParameter("Point3", "P3", "Reference point 3. Required if eccentricity is changing in two directions.", GH_ParamAccess.item);
            pManager[3].Optional = true;
            pManager.AddParameter(new XYZParameter(),"Eccentricities", "Ecc", "Eccentricities [m] at each reference points.", GH_ParamAccess.item);
            pManager[4].Optional = true;
            // Index 5; it is read only when the eccentricity check at index 4 does not warn.
            pManager.AddIntegerParameter("EccGroupID", "GrID", "Index of the group with same eccentricity parameters. Group index starts with 1. The group member domains will be aligned with each other (top / bottom surface).", GH_ParamAccess.item);
            pManager[5].Optional = true;

        }

        /// <summary>
        /// Adds a context-menu entry through Converter.AddItem for input index 0, then the base
        /// class items.
        /// </summary>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            Converter.AddItem(0, new GH_ENUM_DomainExcentricityType_ValueList(), menu, "Domain eccentricity types", "domain eccentricity types");
            base.AppendAdditionalMenuItems(menu);
        }


        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDomainEccentricityParameter(), "AXISVM Domain Eccentricity", "AxDE","Defining domain eccentricities", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Unset marks a point that was not supplied; for types that need no points, these
            // Unset values reach AxDomainEccentricity as they are.
            Rhino.Geometry.Point3d point1 = Rhino.Geometry.Point3d.Unset ;
            Rhino.Geometry.Point3d point2 = Rhino.Geometry.Point3d.Unset ;
            Rhino.Geometry.Point3d point3 = Rhino.Geometry.Point3d.Unset ;
            XYZ ecc = new XYZ();
            ENUM_DomainExcentricityType eccType = new ENUM_DomainExcentricityType();
            int eccGroupId = 0;
            // Set by any missing required point, but tested only in the final branch, so every
            // point warning is issued first.
            bool shouldStop = false;

            if (!(DA.GetData(0, ref eccType))) { }
            // Example: Unidirectional with P1 missing warns here and sets the flag. Bidirectional
            // with only P1 and P2 wired passes this test and the next, and warns once, for point
            // 3.
            if (!(DA.GetData(1, ref point1)) && (eccType.Value.t == AxisVM.EDomainExcentricityType.DET_Unidirectional || eccType.Value.t == AxisVM.EDomainExcentricityType.DET_Bidirectional))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Point 1 input is required for this ecc. type.");
                shouldStop = true;
            }
            if (!(DA.GetData(2, ref point2)) && (eccType.Value.t == AxisVM.EDomainExcentricityType.DET_Unidirectional || eccType.Value.t == AxisVM.EDomainExcentricityType.DET_Bidirectional))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Point 2 input is required for this ecc. type.");
                shouldStop = true;
            }
            if (!(DA.GetData(3, ref point3)) && eccType.Value.t == AxisVM.EDomainExcentricityType.DET_Bidirectional)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Point 3 input is required for this ecc. type.");
                shouldStop = true;
            }
            // Index 5 is read only when this condition is false, so the group id is not read when
            // required eccentricity values are missing.
            if (!(DA.GetData(4, ref ecc)) && (eccType.Value.t != AxisVM.EDomainExcentricityType.DET_NotDefined && eccType.Value.t != AxisVM.EDomainExcentricityType.DET_SameDomains && eccType.Value.t != AxisVM.EDomainExcentricityType.DET_RibDomain))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Eccentricity values are required for this ecc. type.");
            }
            else if (!(DA.GetData(5, ref eccGroupId)) && (eccType.Value.t == AxisVM.EDomainExcentricityType.DET_SameDomains || eccType.Value.t == AxisVM.EDomainExcentricityType.DET_RibDomain))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "GroupID is required for this ecc. type.");
            }
            else
            {
                // Reached only when the eccentricity values and group id are satisfied; a missing
                // point still prevents output here, with no further warning.
                if (shouldStop) { return; }
                    
                // eccGroupId stays 0 when no id was read for a type that does not require one.
                AxDomainEccentricity domainEccentricity = new AxDomainEccentricity(point1, point2, point3, ecc.Value , eccType.Value , eccGroupId);
                DA.SetData(0, domainEccentricity);

            }           
        }


        /// <summary>
        /// Tertiary places this component in a later group of the panel than the two line
        /// components, which use secondary.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.tertiary | GH_Exposure.obscure; }
        }


        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                //You can add image files to your project resources and access them like this:
                return Resource1.ic_AxDomainVarEcc;
            }
        }

        /// <summary>
        /// Saved Grasshopper definitions locate this component by this id, so it must not change.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("5f903496-a7ee-8f1e-1431-dfa0e1d6a2b9"); }
        }
    }
}
