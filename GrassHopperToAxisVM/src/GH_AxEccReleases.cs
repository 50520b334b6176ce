/*
 * Builds one eccentricity-release object for an AXISVM line from six per-axis release types plus a
 * release-position type and a position. SolveInstance reads each degree of freedom in turn. It
 * substitutes Rigid for any input that delivers nothing, and warns when a supplied type is neither
 * Rigid nor Hinged, though it still passes that value on. If all six end up Rigid, the method
 * returns with a warning and sets no output. Otherwise it settles the position type and position,
 * then packs everything into an AxExcReleases, which is the type taken by the release inputs of
 * GH_AxLineExcentricity.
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
    /// <summary>
    /// Grasshopper component with no fields, so each solution depends only on the inputs read in
    /// SolveInstance.
    /// </summary>
    public class GH_AxEccReleases : GH_Component
    {       

        public GH_AxEccReleases()
          : base("AXISVM Line Eccentricity Releases", "AxEccRs",
              "AXISVM Eccentricity Releases for AXISVM Lines",
              "AXISVM", "1. Elements")
        {
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The six DOF inputs occupy indices 0 to 5 in the order X, Y, Z, XX, YY, ZZ, and
            // SolveInstance reads them by those indices, so inserting or reordering inputs here
            // shifts what each read gets.
            pManager.AddParameter(new ENUM_ReleaseTypeParameter(), "Type_X", "X", "Type of translational release along the x axis. Only Rigid and Hinged types are allowed.", GH_ParamAccess.item);                   
            // Optional, so an unconnected DOF falls back to Rigid in SolveInstance instead of
            // blocking the solution.
            pManager[0].Optional = true;

            pManager.AddParameter(new ENUM_ReleaseTypeParameter(), "Type_Y", "Y", "Type of translational release along the y axis. Only Rigid and Hinged types are allowed.", GH_ParamAccess.item);                   
            pManager[1].Optional = true;

            pManager.AddParameter(new ENUM_ReleaseTypeParameter(), "Type_Z", "Z", "Type of translational release along the z axis. Only Rigid and Hinged types are allowed.", GH_ParamAccess.item);                   
            pManager[2].Optional = true;

            pManager.AddParameter(new ENUM_ReleaseTypeParameter(), "Type_XX", "XX", "Type of rotational release about the x axis. Only Rigid and Hinged types are allowed.", GH_ParamAccess.item);                   
            pManager[3].Optional = true;

            pManager.AddParameter(new ENUM_ReleaseTypeParameter(), "Type_YY", "YY", "Type of rotational release about the y axis. Only Rigid and Hinged types are allowed.", GH_ParamAccess.item);                   
            pManager[4].Optional = true;

            pManager.AddParameter(new ENUM_ReleaseTypeParameter(), "Type_ZZ", "ZZ", "Type of rotational release about the z axis. Only Rigid and Hinged types are allowed.", GH_ParamAccess.item);                   
            pManager[5].Optional = true;

            // Index 6; when nothing is wired here, SolveInstance forces the Ratio position type.
            pManager.AddParameter(new ENUM_ReleasePosTypeParameter(), "Position Type", "PT", "Position type of the release interface (link element). Type Auto can be used only in case of Ref eccentricity type.", GH_ParamAccess.item);
            pManager[6].Optional = true;

            // Index 7, read into a plain double and passed to AxExcReleases as read.
            pManager.AddNumberParameter("Position", "P", "Position of the release interface, required only for Ratio or Length. For ratio, it is a value between [0..1]. For length, it is a value in [m].", GH_ParamAccess.item);
            pManager[7].Optional = true;

        }

        /// <summary>
        /// Adds context-menu entries through Converter.AddItem for the DOF type input (index 0) and
        /// the position type input (index 6), then lets the base class add its standard items.
        /// </summary>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            Converter.AddItem(0, new GH_ENUM_ReleaseType_ValueList(), menu, "Release types", "translational and rotational release types. (Only rigid and hinged is allowed.)");
            Converter.AddItem(6, new GH_ENUM_ReleasePosType_ValueList(), menu, "Release position types", "release interface position types");
            base.AppendAdditionalMenuItems(menu);
        }


        /// <summary>
        /// Single item output at index 0, written by SolveInstance only when at least one DOF is
        /// not Rigid.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxExcReleasesParameter(), "AXISVM Eccentricity Releases", "AxEccRs", "AXISVM Eccentricity Releases", GH_ParamAccess.item);
        }
        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Each wrapper is created up front so GetData has a target; its Value.t is then taken
            // from the input or set to the Rigid default below.
            ENUM_ReleaseType typeX = new ENUM_ReleaseType();
            ENUM_ReleaseType typeY = new ENUM_ReleaseType();
            ENUM_ReleaseType typeZ = new ENUM_ReleaseType();
            ENUM_ReleaseType typeXX = new ENUM_ReleaseType();
            ENUM_ReleaseType typeYY = new ENUM_ReleaseType();
            ENUM_ReleaseType typeZZ = new ENUM_ReleaseType();
            ENUM_ReleasePosType posType= new ENUM_ReleasePosType();
            // Stays 0 when no position is supplied, and that 0 is what reaches AxExcReleases.
            double pos = 0;

            // GetData returns false when the input has no data, and that case is treated as Rigid
            // rather than as an error. A supplied value other than Rigid or Hinged only raises a
            // warning and is still used.
            if(!(DA.GetData(0, ref typeX)))
            {
                typeX.Value.t = AxisVM.EReleaseType.ERT_RIGID;
            }
            else if (typeX.Value.t != AxisVM.EReleaseType.ERT_RIGID && typeX.Value.t != AxisVM.EReleaseType.ERT_HINGED)
                 AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid x release type. Select Rigid or Hinged.");

            if (!(DA.GetData(1, ref typeY)))
            {
                typeY.Value.t = AxisVM.EReleaseType.ERT_RIGID;
            }
            else if (typeY.Value.t != AxisVM.EReleaseType.ERT_RIGID && typeY.Value.t != AxisVM.EReleaseType.ERT_HINGED)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid y release type. Select Rigid or Hinged.");

            if (!(DA.GetData(2, ref typeZ)))
            {
                typeZ.Value.t = AxisVM.EReleaseType.ERT_RIGID;
            }
            else if (typeZ.Value.t != AxisVM.EReleaseType.ERT_RIGID && typeZ.Value.t != AxisVM.EReleaseType.ERT_HINGED)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid z release type. Select Rigid or Hinged.");

            if (!(DA.GetData(3, ref typeXX)))
            {
                typeXX.Value.t = AxisVM.EReleaseType.ERT_RIGID;
            }
            else if (typeXX.Value.t != AxisVM.EReleaseType.ERT_RIGID && typeXX.Value.t != AxisVM.EReleaseType.ERT_HINGED)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid xx release type. Select Rigid or Hinged.");

            if (!(DA.GetData(4, ref typeYY)))
            {
                typeYY.Value.t = AxisVM.EReleaseType.ERT_RIGID;
            }
            else if (typeYY.Value.t != AxisVM.EReleaseType.ERT_RIGID && typeYY.Value.t != AxisVM.EReleaseType.ERT_HINGED)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid yy release type. Select Rigid or Hinged.");

            if (!(DA.GetData(5, ref typeZZ)))
            {
                typeZZ.Value.t = AxisVM.EReleaseType.ERT_RIGID;
            }
            else if (typeZZ.Value.t != AxisVM.EReleaseType.ERT_RIGID && typeZZ.Value.t != AxisVM.EReleaseType.ERT_HINGED)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid zz release type. Select Rigid or Hinged.");

            // Example: X set to Hinged with the other five inputs empty gives five Rigid defaults
            // plus one Hinged, so this test fails and solving continues. With all six inputs
            // empty, every DOF becomes Rigid and this branch is taken.
            if (typeX.Value.t == AxisVM.EReleaseType.ERT_RIGID && typeY.Value.t == AxisVM.EReleaseType.ERT_RIGID && typeZ.Value.t == AxisVM.EReleaseType.ERT_RIGID && typeXX.Value.t == AxisVM.EReleaseType.ERT_RIGID && typeYY.Value.t == AxisVM.EReleaseType.ERT_RIGID && typeZZ.Value.t == AxisVM.EReleaseType.ERT_RIGID)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Every DOF has rigid release type.");
                // Returning here leaves the output empty, so downstream components receive no
                // release object for an all-rigid setup.
                return;
            }
                
            // Because of the SourceCount test, the position type becomes Ratio whenever no wire is
            // attached, even if GetData produced a value from the input's own stored data.
            if (!(DA.GetData(6, ref posType)) || Params.Input[6].SourceCount == 0)
            {
                posType.Value.t = AxisVM.EReleasePosType.RPT_Ratio;
            }

            // Auto needs no position, so the warning appears only for other position types. In
            // that case pos stays 0 and the object is still built.
            if (!(DA.GetData(7, ref pos)) && posType.Value.t != AxisVM.EReleasePosType.RPT_Auto)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Define the position of the link element (valid for hinged releases).");
            }

            // Only the Value of each wrapper is passed on, and the warnings raised above do not
            // stop construction.
            AxExcReleases axExcReleases = new AxExcReleases(typeX.Value, typeY.Value,typeZ.Value, typeXX.Value, typeYY.Value, typeZZ.Value,posType.Value ,pos);
            DA.SetData(0, axExcReleases);

            }


        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary | GH_Exposure.obscure; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                //You can add image files to your project resources and access them like this:
                return Resource1.ic_AxEccRelease;
            }
        }

        /// <summary>
        /// Saved Grasshopper definitions locate this component by this id, so it must stay constant
        /// for existing files to load it.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("058499ed-126a-6e76-19f1-2337fdd43b23"); }
        }
    }
}
