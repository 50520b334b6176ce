/*
 * Builds an AxisVM trapezoidal steel deck domain from Grasshopper inputs: a closed outline,
 * optional hole polylines, a surface type, two materials, a grid origin and direction, and the
 * profile dimensions. RegisterInputParams fixes each input's index. SolveInstance and the
 * right-click menu then read the inputs by those same indices. SolveInstance checks the outline,
 * the surface type and the holes, and converts the two colors to Win32 values. It then passes
 * everything to a single AxisDomain_OBSOLETE_V5p0 constructor, whose result is the only output.
 * Every check that fails adds an error message and sets no output.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Exposure is hidden, so Grasshopper keeps the component off the toolbar panel. Its fixed
    /// ComponentGuid still identifies it in saved definitions.
    /// </summary>
    public class GH_AxDomainTrapezoid_OBSOLETE_V5p0 : GH_Component
    {
        /// <summary>
        /// Initializes a new instance of the GH_AxDomainTrapezoid_OBSOLETE_V5p0 class.
        /// </summary>
        public GH_AxDomainTrapezoid_OBSOLETE_V5p0()
          : base("AXISVM Domain - Trapezoid_V5p0", "AxD_T",
              "AXISVM Domain - Trapezoidal steel deck",
              "AXISVM", "Elements")
        {
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The order of these registrations sets indices 0 to 17, which SolveInstance and
            // AppendAdditionalMenuItems use as literals. Inserting or reordering an input shifts
            // every later index, and those literals must change with it.
            pManager.AddCurveParameter("Polyline", "PL", "Polyline for AXISVM Domain. Must be closed. Vertices must be in-plane.", GH_ParamAccess.item);
            pManager[0].Optional = false;

            pManager.AddParameter(new ENUM_SurfaceTypeParameter(), "SurfaceType", "ST", "Element type of the surface: plate or shell.", GH_ParamAccess.item);
            pManager[1].Optional = false;

            pManager.AddParameter(new MaterialParameter_OBSOLETE_V5p0(), "InfillMaterial", "InMat", "Concrete material for filling", GH_ParamAccess.item);
            pManager[2].Optional = true;

            // PlateMaterial gets a default-constructed material as its default, so this required
            // input has data even when nothing is connected.
            pManager.AddParameter(new MaterialParameter_OBSOLETE_V5p0(new Material_OBSOLETE_V5p0()), "PlateMaterial", "PMat", "Steel material for plate", GH_ParamAccess.item);
            pManager[3].Optional = false;

            // With no connection, the default of 0 reaches SolveInstance, so the domain gets no
            // eccentricity.
            pManager.AddNumberParameter("ConstEcc", "Ecc", "Constant eccentricity of the domain [m]", GH_ParamAccess.item, 0);
            pManager[4].Optional = true;

            pManager.AddCurveParameter("Holes", "H", "Holes of the domains. Polyline List. Must fit in the domain.", GH_ParamAccess.list);
            pManager[5].Optional = true;

            pManager.AddPointParameter("Origin","O", "Origin of grid", GH_ParamAccess.item, Point3d.Origin);
            pManager[6].Optional = false;

            pManager.AddParameter(new ENUM_XYDirectionParameter(), "Direction", "Dir", "Trapeziodal axis direction", GH_ParamAccess.item);
            pManager[7].Optional = false;

            // The dimension defaults give a 0.200 m slab on a 0.040 m deck of 0.005 m plate.
            // Ridges are 0.200 m apart, with a top width of 0.140 m and a bottom width of 0.070 m.
            pManager.AddNumberParameter("h", "h", "Total height of the slab [m]. (Check the plug-in manual for the figure explaining the dimensions of trapeziodal profile.)",GH_ParamAccess.item, 0.200);
            pManager[8].Optional = false;

            pManager.AddNumberParameter("t", "t", "Height of the trapezoidal steel plate [m]. (Check the plug-in manual for the figure explaining the dimensions of trapeziodal profile.)",GH_ParamAccess.item, 0.040);
            pManager[9].Optional = false;

            pManager.AddNumberParameter("v", "v", "Thickness of the trapezoidal steel plate [m]. (Check the plug-in manual for the figure explaining the dimensions of trapeziodal profile.)",GH_ParamAccess.item, 0.005);
            pManager[10].Optional = false;

            pManager.AddNumberParameter("d", "d", "Distance between ridges [m]. (Check the plug-in manual for the figure explaining the dimensions of trapeziodal profile.)",GH_ParamAccess.item, 0.200);
            pManager[11].Optional = false;

            pManager.AddNumberParameter("b", "b", "Top width of the trapezoidal steel plate [m]. (Check the plug-in manual for the figure explaining the dimensions of trapeziodal profile.)",GH_ParamAccess.item, 0.140);
            pManager[12].Optional = false;

            pManager.AddNumberParameter("w", "w", "Bottom width of the trapezoidal steel plate [m]. (Check the plug-in manual for the figure explaining the dimensions of trapeziodal profile.)",GH_ParamAccess.item, 0.070);
            pManager[13].Optional = false;

            pManager.AddNumberParameter("p", "p", "Width of the rolled mechanical embossments [m]. (Check the plug-in manual for the figure explaining the dimensions of trapeziodal profile.)", GH_ParamAccess.item, 0);
            pManager[14].Optional = false;

            pManager.AddNumberParameter("eta", "eta", "Effectiveness of shear connection [-]", GH_ParamAccess.item, 1);
            pManager[15].Optional = false;

            // Neither color input has a default. SolveInstance substitutes white when one is
            // empty, and that white then maps to the no-override value.
            pManager.AddColourParameter("MaterialColor", "MC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[16].Optional = true;

            pManager.AddColourParameter("ContourColor", "CC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[17].Optional = true;
        }

        /// <summary>
        /// Appends additional items to right-click menu,eg if we would like to disable input's right-click menu, but still desire to display a GH_ValueList drop-down list containing all the possible values to select, we could do something like this. Instead of GH_ValueList we can use: GH_Plane, Gh_Box, GH_Boolean, GH_Colour,GH_XmlType
        /// </summary>
        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // Indices 1 and 7 are the SurfaceType and Direction inputs, so their value lists
            // appear in the menu under those inputs.
            Converter.AddItem(1, new GH_ENUM_SurfaceType_ValueList(), menu, "Surface types", "surface element types");
            Converter.AddItem(7, new GH_ENUM_XYDirection_ValueList(), menu, "Directions", "XY directions");
            base.AppendAdditionalMenuItems(menu);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // This is the only output, index 0, which SolveInstance fills with the finished
            // domain.
            pManager.AddParameter(new AxisDomainParameter_OBSOLETE_V5p0(), "AXISVM Domain - Trapezoid", "AxD_T", "AXISVM Domain - Trapezoidal steel deck",GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            Curve Polyline = null;
            List<Curve> holes = new List<Curve>();
            ENUM_SurfaceType surType = new ENUM_SurfaceType();
            double stuffEc = 0.0;
            Point3d origin = Point3d.Unset;
            ENUM_XYDirection dir = new ENUM_XYDirection();
            // fillMat starts as a constructed material, so fillMat.Value can be read even if input
            // 3 gives nothing. sheetMat starts as null, and stays null when input 2 is not
            // connected.
            Material_OBSOLETE_V5p0 fillMat = new Material_OBSOLETE_V5p0();
            Material_OBSOLETE_V5p0 sheetMat = null;
            double H = 0.0;
            double h = 0.0;
            double v = 0.0;
            double d = 0.0;
            double b = 0.0;
            double w = 0.0;
            double p = 0.0;
            double eta = 0.0;
            System.Drawing.Color contourColor = new System.Drawing.Color();
            System.Drawing.Color materialColor = new System.Drawing.Color();

            Polyline pLine;


            // If GetData fails, the OR short-circuits and IsClosed is never read on an unassigned
            // polyline. An open polyline, or a curve that is not a polyline, also ends here.
            if (!(DA.GetData(0, ref Polyline) && Polyline.TryGetPolyline(out pLine)) || !pLine.IsClosed)
            { 
             AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Polyline: input is missing / not closed / not a polyline.");
            }
            else
            {
                // When the surface type cannot be read, the check is skipped and the
                // default-constructed surType goes on to the domain. Membrane strain, membrane
                // stress and unknown types are rejected, and the solve stops before the other
                // inputs are read.
                if (!DA.GetData(1, ref surType)) { }
                else if (!(surType.Value.t != AxisVM.ESurfaceType.ST_MembraneStrain && surType.Value.t != AxisVM.ESurfaceType.ST_MembraneStress) || surType.Value.t == AxisVM.ESurfaceType.ST_Unknown)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Surface element type is invalid for this domain type.");
                    return;
                }

                // Input 2 goes to sheetMat and input 3 goes to fillMat. A missing input 2
                // therefore reaches the domain constructor as a null material.
                if (!DA.GetData(2, ref sheetMat)) { }
                if (!DA.GetData(3, ref fillMat)) { } 
                if (!DA.GetData(4, ref stuffEc)) { }
                if (!DA.GetDataList(5, holes)) { }
                if (!DA.GetData(6, ref origin)) { }
                if (!DA.GetData(7, ref dir)) { }
                // Input h (total slab height) is read into H, and input t (plate height) into h.
                // The lowercase h passed to the domain is therefore the plate height.
                if (!DA.GetData(8, ref H)) { }
                if (!DA.GetData(9, ref h)) { }
                if (!DA.GetData(10, ref v)) { }
                if (!DA.GetData(11, ref d)) { }
                if (!DA.GetData(12, ref b)) { }
                if (!DA.GetData(13, ref w)) { }
                if (!DA.GetData(14, ref p)) { }
                if (!DA.GetData(15, ref eta)) { }
                // Input 16 is read into contourColor and input 17 into materialColor. Each falls
                // back to opaque white when empty.
                if (!DA.GetData(16, ref contourColor))
                {
                    contourColor = System.Drawing.Color.FromArgb(255, 255, 255, 255);
                }
                if (!DA.GetData(17, ref materialColor))
                {
                    materialColor = System.Drawing.Color.FromArgb(255, 255, 255, 255);
                }
                // ToWin32 drops alpha and packs the color as blue-green-red, so white gives
                // 16777215 and is replaced by uint.MaxValue, the bit pattern of -1. Any other
                // color passes through. Pure red (255,0,0), for example, becomes 255.
                uint materialColorWin32 = (uint)System.Drawing.ColorTranslator.ToWin32(materialColor) == 16777215 ? uint.MaxValue : (uint)(System.Drawing.ColorTranslator.ToWin32(materialColor));
                uint contourColorWin32 = (uint)System.Drawing.ColorTranslator.ToWin32(contourColor) == 16777215 ? uint.MaxValue : (uint)(System.Drawing.ColorTranslator.ToWin32(contourColor));

                // An empty or unconnected Holes input gives a zero-length array, and the domain is
                // built with no holes.
                Polyline[] holePolyLineList = new Polyline[holes.Count];
                for (int i = 0; i < holes.Count; i++)
                {
                    // A null entry ends the solve at the first one found, so a later valid hole
                    // does not produce partial output.
                    if (holes[i] == null)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Holes input received an empty curve parameter.");
                        return;
                    }
                    // A hole that is not a polyline aborts the whole solve, like a null entry.
                    if (!holes[i].TryGetPolyline(out holePolyLineList[i]))
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Holes: input is not a polyline.");
                        return;
                    }
                }

                // holePolyLineList holds one polyline per input hole, in input order.
                AxisDomain_OBSOLETE_V5p0 dom = new AxisDomain_OBSOLETE_V5p0(pLine, surType.Value, sheetMat == null ? null : sheetMat.Value, fillMat.Value, stuffEc, holePolyLineList.ToList(), origin, dir.Value, H, h, v, d, b, w, p, eta, contourColorWin32, materialColorWin32);
                // The domain is set only after every hole has converted, so an error above leaves
                // the output without data.
                DA.SetData(0, dom);
            }
        }

        /// <summary>
        /// Gets the exposure.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        #region Icon and Guid
        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxDomainTrap;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid => new Guid("5f0cdfcd-55b4-3dc4-2feb-1acf8377e525");
        #endregion
    }
}
