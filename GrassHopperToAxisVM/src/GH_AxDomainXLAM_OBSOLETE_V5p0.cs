using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using AxisVM;

namespace GrassHopperToAxisVM
{

    public class GH_AxDomainXLAM_OBSOLETE_V5p0 : GH_Component
    {
        /// <summary>
        /// Initializes a new instance of the GH_AxDomain class.
        /// No need to change this constructor.
        /// </summary>
        public GH_AxDomainXLAM_OBSOLETE_V5p0()
          : base("AXISVM Domain - XLAM_V5p0", "AxD_XLAM",
              "AXISVM XLAM Domain",
              "AXISVM", "Elements")
        {
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter("Polyline", "PL", "Polyline for AXISVM Domain. Must be closed. Vertices must be in-plane.", GH_ParamAccess.item);
            pManager[0].Optional = false;

            pManager.AddParameter(new ENUM_SurfaceTypeParameter(), "SurfaceType", "ST", "Element type of the surface: membrane, plate or shell.", GH_ParamAccess.item);
            pManager[1].Optional = false;

            pManager.AddParameter(new MaterialParameter_OBSOLETE_V5p0(), "Material", "Mat", "Material of the domain", GH_ParamAccess.item);
            pManager[2].Optional = false;

            pManager.AddNumberParameter("ConstEcc", "Ecc", "Constant eccentricity of the domain [m]", GH_ParamAccess.item, 0.0);
            pManager[3].Optional = true;

            pManager.AddCurveParameter("Holes", "H", "Holes of the domains. Polyline List. Must fit in the domain.", GH_ParamAccess.list);
            pManager[4].Optional = true;

            pManager.AddIntegerParameter("XLAM_Index", "ID", "XLAM panel ID in AXISVM library. Note: XLAM panels need to be created in AXISVM GUI. (Indexing starts with 1.)", GH_ParamAccess.item);
            pManager[5].Optional = false;

            pManager.AddParameter(new ENUM_XLAMTopLayerDirectionParameter(), "TopLayerDirection", "TLD", "Top layer direction relative to the local system of the domain", GH_ParamAccess.item);
            pManager[6].Optional = false;

            pManager.AddParameter(new ENUM_XLAMServiceClassParameter(), "MoistureContent", "MoC", "Moisture content (service class) of timber. Valid values are: Class 1, 2.", GH_ParamAccess.item);
            pManager[7].Optional = false;

            // The default of 0.8 applies only when nothing is connected; SolveInstance overrides
            // it to 1 for service class 1 when no value is read.
            pManager.AddNumberParameter("k_def", "k_def", "Deformation factor; value from the interval [0;1]", GH_ParamAccess.item, 0.8);
            pManager[8].Optional = false;

            pManager.AddBooleanParameter("k_sys", "k_sys", "If true: system strength factor is taken into account", GH_ParamAccess.item, false);
            pManager[9].Optional = false;

            pManager.AddBooleanParameter("k_fin", "k_fin", "If true: flexural strength is taken into account", GH_ParamAccess.item, false);
            pManager[10].Optional = false;

            // The registration order fixes the indices 0 to 12 that SolveInstance reads with
            // DA.GetData, so inputs must not be reordered or inserted without updating those
            // indices.
            pManager.AddColourParameter("MaterialColor", "MC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[11].Optional = true;

            pManager.AddColourParameter("ContourColor", "CC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[12].Optional = true;
        }

        /// <summary>
        /// Creates the right click menu.
        /// </summary>
        /// <param name="menu"></param>
        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // The first argument of each AddItem call is the input index it serves (1 surface
            // type, 6 top layer direction, 7 service class), so these calls must follow any
            // reordering of RegisterInputParams.
            Converter.AddItem(1, new GH_ENUM_SurfaceType_ValueList(), menu, "Surface types", "surface element types");
            Converter.AddItem(6, new GH_ENUM_XLAMTopLayerDirection_ValueList(), menu, "XLAM top layer directions", "XLAM top layer directions");
            Converter.AddItem(7, new GH_ENUM_XLAMServiceClass_ValueList(), menu, "XLAM moisture contents", "XLAM moisture contents (service classes)");
            base.AppendAdditionalMenuItems(menu);
        }




        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisDomainParameter_OBSOLETE_V5p0(), "AXISVM Domain - XLAM", "AxD_XLAM", "AXISVM XLAM Domain", GH_ParamAccess.item);

        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            Curve gh_Curve = null;
            List<Curve> gh_Holes = new List<Curve>();
            ENUM_SurfaceType surftype = new ENUM_SurfaceType();
            Material_OBSOLETE_V5p0 material = null;
            int ID = 0;
            double eccentricity = 0;
            ENUM_XLAMTopLayerDirection layerDir = new ENUM_XLAMTopLayerDirection();
            ENUM_XLAMServiceClass wetCond = new ENUM_XLAMServiceClass();

            double k_def = 0;
            bool k_sys = false;
            bool k_fin = false;
            System.Drawing.Color bg = default(System.Drawing.Color);
            System.Drawing.Color cc = default(System.Drawing.Color);


            // The polyline is required: a missing curve, one that is not a polyline, or one that
            // is not closed stops the solve with an error and no output. The check relies on &&
            // and || short-circuiting, so IsClosed is read only after TryGetPolyline has assigned
            // gh_Poly.
            if (!(DA.GetData(0, ref gh_Curve) && gh_Curve.TryGetPolyline(out Polyline gh_Poly)) || !gh_Poly.IsClosed)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Polyline: input is missing / not closed / not a polyline.");
                return;
            }

            DA.GetData(1, ref surftype);
            DA.GetData(2, ref material);
            DA.GetData(3, ref eccentricity);
            DA.GetDataList(4, gh_Holes);
            DA.GetData(5, ref ID);
            DA.GetData(6, ref layerDir);
            DA.GetData(7, ref wetCond);
            // k_def is replaced with 1 only when the input supplies no value and the service class
            // is xsc_1; otherwise the registered default of 0.8 or the supplied value stands.
            if (!DA.GetData(8, ref k_def) && wetCond.Value.t == EXLAMServiceClass.xsc_1) { k_def = 1; } // Default value of 1 for class 1
            DA.GetData(9, ref k_sys);
            DA.GetData(10, ref k_fin);
            // With no input, the colour falls back to opaque white, which the conversion below
            // maps to -1, meaning no override.
            if (!DA.GetData(11, ref bg)) { bg = System.Drawing.Color.FromArgb(255, 255, 255, 255); } // Set background color (white means no override)
            if (!DA.GetData(12, ref cc)) { cc = System.Drawing.Color.FromArgb(255, 255, 255, 255); } // Set line color (white means no override)

            // Convert colors & check if the user wants to override the with white (which conflicts with IAnyColor.Transparent)
            int bgAxColor = System.Drawing.ColorTranslator.ToWin32(bg) == 0xFFFFFF ? -1 : System.Drawing.ColorTranslator.ToWin32(bg);
            // ToWin32 packs the colour as 0x00BBGGRR, so white gives 0xFFFFFF and is replaced by
            // -1, because white would clash with the transparent value. A colour override of pure
            // white therefore cannot be set; it always becomes "no override".
            int ccAxColor = System.Drawing.ColorTranslator.ToWin32(cc) == 0xFFFFFF ? -1 : System.Drawing.ColorTranslator.ToWin32(cc);

            // The array matches the hole list one to one, so the index of a hole is kept.
            Polyline[] gh_HolesP = new Polyline[gh_Holes.Count];
            for (int i = 0; i < gh_Holes.Count; i++)
            {
                // A null entry in the hole list aborts the whole solve, not just that hole, and no
                // output is set.
                if (gh_Holes[i] == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Holes input received an empty curve parameter.");
                    return;
                }
                // A hole that is not a polyline aborts the whole solve, like a null entry.
                if (!gh_Holes[i].TryGetPolyline(out gh_HolesP[i]))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Holes: input is not a polyline.");
                    return;
                }
            }

            // The -1 sentinel is reinterpreted as uint 0xFFFFFFFF through unchecked, and real
            // colours keep their 0x00BBGGRR bits. For example, red (255,0,0) becomes 0x000000FF.
            // material.Value is read without a null check, and surftype, layerDir and wetCond keep
            // their default-constructed values if their inputs fail.
            AxisDomain_OBSOLETE_V5p0 outVal = new AxisDomain_OBSOLETE_V5p0(gh_Poly, surftype.Value, material.Value, eccentricity, gh_HolesP.ToList(), ID, layerDir.Value, wetCond.Value, k_def, k_sys, k_fin, unchecked((uint)bgAxColor), unchecked((uint)ccAxColor));
            DA.SetData(0, outVal);
        }

        /// <summary>
        /// Obsolete.
        /// </summary>
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// You can add image files to your project resources and access them like this:
        /// return Resources.IconForThisComponent;
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return GrassHopperToAxisVM.Properties.Resource1.ic_AxDomainXLAM;
            }
        }

        /// <summary>
        /// Each component must have a unique Guid to identify it. 
        /// It is vital this Guid doesn't change otherwise old ghx files 
        /// that use the old ID will partially fail during loading.
        /// </summary>
        public override Guid ComponentGuid
        {
            // This Guid must stay constant so that saved definitions still resolve to this
            // component.
            get { return new Guid("f478001e-88b3-8405-e763-3cb28180a253"); }
        }
    }
}
