/*
 * Combines seven single-DOF releases (three translations, three rotations and warping) into one
 * beam-end release set. Each input is optional, and any input that is not connected keeps a
 * freshly constructed default release, so all seven values are always passed to the constructor.
 * Only the warping input gets a type check here. A flag tracks whether at least one usable input
 * arrived. Warnings for no input or an all-rigid set are shown, but the output is built and set on
 * every run.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using GrassHopperToAxisVM.Properties;
using System;
using System.Drawing;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public class GH_AxReleases_OBSOLETE_V5p0 : GH_Component
    {
        public GH_AxReleases_OBSOLETE_V5p0() : base(
            "AXISVM Beam End Releases_V5p0",
            "AxRs",
            "AXISVM Beam End Releases",
            "AXISVM", "Elements")
        { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Every input uses the single-release parameter type that GH_AxRelease_OBSOLETE_V5p0
            // outputs. Indices 0 to 6 give the order used by GetData and by the constructor below.
            pManager.AddParameter(new AxReleaseParameter_OBSOLETE_V5p0(), "X", "X", "Translational release along the x axis. Only Rigid and Hinged types are allowed.", GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddParameter(new AxReleaseParameter_OBSOLETE_V5p0(), "Y", "Y", "Translational release along the y axis. Only Rigid and Hinged types are allowed.", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddParameter(new AxReleaseParameter_OBSOLETE_V5p0(), "Z", "Z", "Translational release along the z axis. Only Rigid and Hinged types are allowed.", GH_ParamAccess.item);
            pManager[2].Optional = true;
            pManager.AddParameter(new AxReleaseParameter_OBSOLETE_V5p0(), "XX", "XX", "Rotational release about the x axis. Only Rigid and Hinged types are allowed.", GH_ParamAccess.item);
            pManager[3].Optional = true;
            pManager.AddParameter(new AxReleaseParameter_OBSOLETE_V5p0(), "YY", "YY", "Rotational release about the y axis. Only Rigid and Hinged types are allowed.", GH_ParamAccess.item);
            pManager[4].Optional = true;
            pManager.AddParameter(new AxReleaseParameter_OBSOLETE_V5p0(), "ZZ", "ZZ", "Rotational release about the z axis. Only Rigid and Hinged types are allowed.", GH_ParamAccess.item);
            pManager[5].Optional = true;
            pManager.AddParameter(new AxReleaseParameter_OBSOLETE_V5p0(), "WarpingRls(7DOF)", "7DOF", "Warping release, valid only for 7-DOF elements. For 7-DOF elements the valid types are: Rigid, Hinged, SemiRigid", GH_ParamAccess.item);
            pManager[6].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxReleasesParameter_OBSOLETE_V5p0(), "AXISVM Releases", "AxRs", "AXISVM Releases", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //set default input params
            AxRelease_OBSOLETE_V5p0 relX = new AxRelease_OBSOLETE_V5p0();
            AxRelease_OBSOLETE_V5p0 relY = new AxRelease_OBSOLETE_V5p0();
            AxRelease_OBSOLETE_V5p0 relZ = new AxRelease_OBSOLETE_V5p0();
            AxRelease_OBSOLETE_V5p0 relXX = new AxRelease_OBSOLETE_V5p0();
            AxRelease_OBSOLETE_V5p0 relYY = new AxRelease_OBSOLETE_V5p0();
            AxRelease_OBSOLETE_V5p0 relZZ = new AxRelease_OBSOLETE_V5p0();
            AxRelease_OBSOLETE_V5p0 relWarping = new AxRelease_OBSOLETE_V5p0();

            //get input params
            bool flagOneInput = false;
            // GetData replaces the default only when data arrives, and its return value only sets
            // the flag. The six DOF releases are taken as supplied, with no type check in this
            // method.
            if (!DA.GetData(0, ref relX)) { } else { flagOneInput = true; };
            if (!DA.GetData(1, ref relY)) { } else { flagOneInput = true; };
            if (!DA.GetData(2, ref relZ)) { } else { flagOneInput = true; };
            if (!DA.GetData(3, ref relXX)) { } else { flagOneInput = true; };
            if (!DA.GetData(4, ref relYY)) { } else { flagOneInput = true; };
            if (!DA.GetData(5, ref relZZ)) { } else { flagOneInput = true; };
            // Warping counts as input only when its type is rigid, hinged or semi-rigid. An
            // invalid type raises a warning and leaves the flag unset, but the value that was read
            // is still the one passed to the output.
            if (!DA.GetData(6, ref relWarping)) { }
            else
            {
                if (relWarping.Value.release.t != AxisVM.EReleaseType.ERT_RIGID && relWarping.Value.release.t != AxisVM.EReleaseType.ERT_HINGED && relWarping.Value.release.t != AxisVM.EReleaseType.ERT_SEMIRIGID)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Select a valid release type (rigid, hinged or semi-rigid) for the warping release.");
                else
                {
                    flagOneInput = true;
                }
            };

            // When nothing counted as input, this warning is raised, yet the seven values are
            // still packed and output below. For example, with only an invalid warping type
            // connected, both that warning and this one appear.
            if (!flagOneInput) AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Input data is required.");
            //warning messsage if all the releases are defined as rigid
            if (relX.Value.release.t == AxisVM.EReleaseType.ERT_RIGID && relY.Value.release.t == AxisVM.EReleaseType.ERT_RIGID && relZ.Value.release.t == AxisVM.EReleaseType.ERT_RIGID && relXX.Value.release.t == AxisVM.EReleaseType.ERT_RIGID && relYY.Value.release.t == AxisVM.EReleaseType.ERT_RIGID && relZZ.Value.release.t == AxisVM.EReleaseType.ERT_RIGID && relWarping.Value.release.t == AxisVM.EReleaseType.ERT_RIGID)
            {
                // The check compares all seven entries, defaults included, so whether unconnected
                // inputs trigger it depends on what a default release holds. A single non-rigid
                // entry, such as X hinged, stops the && chain, and no warning appears.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Every DOF has rigid release type.");
            }
            //create AxisRls components and set values
            AxReleases_OBSOLETE_V5p0 output =
                new AxReleases_OBSOLETE_V5p0(relX.Value, relY.Value, relZ.Value, relXX.Value, relYY.Value, relZZ.Value, relWarping.Value);

            //assign output
            DA.SetData(0, output);
        }
        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, while its Guid below still lets
        /// saved definitions load it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Resource1.ic_AxReleases;
        public override Guid ComponentGuid
        {
            get { return new Guid("60adb41a-3547-0eda-a60a-d4aa7b34becf"); }
        }
    }
}
