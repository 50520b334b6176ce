/*
 * Groups seven beam end releases, one per degree of freedom plus warping, into one AxReleases
 * object. Every input is optional. SolveInstance reads each input by index into a
 * default-constructed AxRelease and records whether anything was supplied. It checks the type of
 * the warping entry and adds a message when nothing was given or when all seven entries are rigid.
 * It then packs the seven values in X, Y, Z, XX, YY, ZZ, warping order.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public class GH_AxReleases : GH_Component
    {
        /// <summary>
        /// Initializes a new instance of the GH_AxReleases class.
        /// </summary>
        public GH_AxReleases()
            : base("AXISVM Beam End Releases", "AxRs",
            "AXISVM Beam End Releases",
            "AXISVM", "1. Elements")
        {
        }


        // Register Inputs ------------------------------ 
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // SolveInstance reads these inputs by position, 0 to 5 for translations and rotations
            // and 6 for warping. Their order must therefore match the argument order of the
            // AxReleases constructor.
            pManager.AddParameter(new AxReleaseParameter(), "X", "X", "Translational release along the x axis. Only Rigid and Hinged types are allowed.", GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddParameter(new AxReleaseParameter(), "Y", "Y", "Translational release along the y axis. Only Rigid and Hinged types are allowed.", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddParameter(new AxReleaseParameter(), "Z", "Z", "Translational release along the z axis. Only Rigid and Hinged types are allowed.", GH_ParamAccess.item);
            pManager[2].Optional = true;
            pManager.AddParameter(new AxReleaseParameter(), "XX", "XX", "Rotational release about the x axis. Only Rigid and Hinged types are allowed.", GH_ParamAccess.item);
            pManager[3].Optional = true;
            pManager.AddParameter(new AxReleaseParameter(), "YY", "YY", "Rotational release about the y axis. Only Rigid and Hinged types are allowed.", GH_ParamAccess.item);
            pManager[4].Optional = true;
            pManager.AddParameter(new AxReleaseParameter(), "ZZ", "ZZ", "Rotational release about the z axis. Only Rigid and Hinged types are allowed.", GH_ParamAccess.item);
            pManager[5].Optional = true;
            pManager.AddParameter(new AxReleaseParameter(), "WarpingRls(7DOF)", "7DOF", "Warping release, valid only for 7-DOF elements. For 7-DOF elements the valid types are: Rigid, Hinged, SemiRigid", GH_ParamAccess.item);
            pManager[6].Optional = true;
        }

        // Register Outputs ------------------------------ 
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxReleasesParameter(), "AXISVM Releases", "AxRs", "AXISVM Releases", GH_ParamAccess.item);
        }

        // Solve Instance -------------------
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Each entry starts default-constructed, so an unconnected input still supplies a
            // value to the constructor at the end.
            AxRelease r_x = new AxRelease();
            AxRelease r_y = new AxRelease();
            AxRelease r_z = new AxRelease();
            AxRelease r_xx = new AxRelease();
            AxRelease r_yy = new AxRelease();
            AxRelease r_zz = new AxRelease();
            AxRelease r_ww = new AxRelease();

            // Becomes true when at least one input yields data; for the warping input, only when
            // its type is also valid.
            bool flag = false;

            if (!DA.GetData(0, ref r_x)) { }
            else { flag = true; }
            if (!DA.GetData(1, ref r_y)) { }
            else { flag = true; }
            if (!DA.GetData(2, ref r_z)) { }
            else { flag = true; }
            if (!DA.GetData(3, ref r_xx)) { }
            else { flag = true; }
            if (!DA.GetData(4, ref r_yy)) { }
            else { flag = true; }
            if (!DA.GetData(5, ref r_zz)) { }
            else { flag = true; }

            // Only the warping entry has its type checked here. An invalid type adds an error and
            // leaves flag unchanged, but the entry is still passed on.
            if (!DA.GetData(6, ref r_ww)) { }
            else
            {
                if (r_ww.Value.release.t == AxisVM.EReleaseType.ERT_RIGID ||
                    r_ww.Value.release.t == AxisVM.EReleaseType.ERT_HINGED ||
                    r_ww.Value.release.t == AxisVM.EReleaseType.ERT_SEMIRIGID)
                { flag = true; }
                else { this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Select a valid release type (rigid, hinged or semi-rigid) for the warping release."); }
            }

            // With no usable input the error is reported, but the component still outputs an
            // AxReleases built from the default entries.
            if (!flag)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input data is required.");
            }


            // Compares all seven entries, supplied or default, so a single non-rigid entry
            // suppresses the note. For example, X set to hinged with everything else unconnected
            // never reaches the note.
            if (r_x.Value.release.t == AxisVM.EReleaseType.ERT_RIGID &&
                r_y.Value.release.t == AxisVM.EReleaseType.ERT_RIGID &&
                r_z.Value.release.t == AxisVM.EReleaseType.ERT_RIGID &&
                r_xx.Value.release.t == AxisVM.EReleaseType.ERT_RIGID &&
                r_yy.Value.release.t == AxisVM.EReleaseType.ERT_RIGID &&
                r_zz.Value.release.t == AxisVM.EReleaseType.ERT_RIGID &&
                r_ww.Value.release.t == AxisVM.EReleaseType.ERT_RIGID)
            {
                // The Blank level attaches a remark without raising a warning or an error.
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Blank, "Every DOF has rigid release type. This is the default setting. Component may be deleted, if it is not part of a complex, parametric beam end release pattern.");
            }

            AxReleases Rs = new AxReleases(r_x.Value, r_y.Value, r_z.Value, r_xx.Value, r_yy.Value, r_zz.Value, r_ww.Value);
            DA.SetData(0, Rs);
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxReleases;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("c45d8f9f-af8a-4e5d-814b-348a626205a6"); }
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;
    }
}
