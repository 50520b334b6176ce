/*
 * Grasshopper component that builds one AxisDomain whose stiffness is given directly as matrices
 * A, B, D and S instead of rib data, together with contour, hole, thickness, material,
 * eccentricity, reference and color inputs. Its fourteen inputs are registered in a fixed order
 * and read back by those indices in SolveInstance. After the surface-type check, SolveInstance
 * reads every matrix and reports each one the chosen surface type needs but lacks. It stops only
 * after all four checks, so every missing matrix is listed together. Contour, hole and color
 * handling then follow the same steps as the composite rib component before the domain is output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using AxisVM;
using GrassHopperToAxisVM.Properties;


namespace GrassHopperToAxisVM
{
    public class GH_AxDomainStiff : GH_Component
    {
        public GH_AxDomainStiff()
          : base("AXISVM Domain - Custom Stiffness Matrix", "AxD_CSM", "AXISVM Domain with custom stiffness matrix", "AXISVM", "1. Elements")
        {

        }

        /// <summary>
        /// Each pManager[n] is the slot just registered. The matrices sit at 6 to 9 with references
        /// and colors after them, matching the reads in SolveInstance.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter("Contour", "C", "Contour of the AXISVM Domain, must be closed, may contain arcs as well. For more domains, use Graft modifier (each domain contour must have a separate data tree branch). Vertices must be in-plane.", GH_ParamAccess.list);
            pManager[0].Optional = false;

            pManager.AddParameter(new ENUM_SurfaceTypeParameter(), "SurfaceType", "ST", "Element type of the surface: membrane, plate or shell.", GH_ParamAccess.item);
            pManager[1].Optional = false;

            pManager.AddNumberParameter("ConstThickness", "T", "Constant thickness [m] of the domain", GH_ParamAccess.item, Structs.AxDomainThickness.Default.thicknesses.x); 
            pManager[2].Optional = false;

            pManager.AddParameter(new MaterialParameter(new Material()), "Material", "Mat", "Material of the domain", GH_ParamAccess.item);
            pManager[3].Optional = false;

            // No default is given here, so an empty input leaves eccConst at its initial 0.
            pManager.AddNumberParameter("ConstEcc", "Ecc", "Constant eccentricity of the domain [m].", GH_ParamAccess.item);
            pManager[4].Optional = true;

            pManager.AddCurveParameter("Holes", "H", "Hole contours of the domain as data list. Each hole contour consists of one or more curves and may contain arcs as well. Holes must fit in the domain. For more domains, use Graft modifier (match the main branches to the first input, may create sub-branches for each hole contour of a given domain, if any of the hole countours contains more than one piece of curve).", GH_ParamAccess.list);
            pManager[5].Optional = true;

            pManager.AddMatrixParameter("A", "A", "Membrane stiffness matrix (3x3) [kN/m]", GH_ParamAccess.item);
            pManager[6].Optional = true;

            pManager.AddMatrixParameter("B", "B", "Coupling stiffness matrix (3x3), eccentric effects [kNm/m]", GH_ParamAccess.item);
            pManager[7].Optional = true;

            pManager.AddMatrixParameter("D", "D", "Plate flexural (bending) stiffness matrix (3x3) [kNm]", GH_ParamAccess.item);
            pManager[8].Optional = true;

            pManager.AddMatrixParameter("S", "S", "Adjusted shear stiffness matrix (2x2) [kN/m]", GH_ParamAccess.item);
            pManager[9].Optional = true;

            pManager.AddParameter(new AxReferenceParameter(), "ReferenceX", "RefX", "Reference for the local X direction. Automatic, if no input or zero value is provided.", GH_ParamAccess.item);
            pManager[10].Optional = true;

            pManager.AddParameter(new AxReferenceParameter(), "ReferenceZ", "RefZ", "Reference for the local Z direction. Automatic, if no input or zero value is provided.", GH_ParamAccess.item);
            pManager[11].Optional = true;

            pManager.AddColourParameter("MaterialColor", "MC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[12].Optional = true;

            pManager.AddColourParameter("ContourColor", "CC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[13].Optional = true;

        }

        /// <summary>
        /// Only the surface-type input (index 1) gets a value-list menu entry.
        /// </summary>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            Converter.AddItem(1, new GH_ENUM_SurfaceType_ValueList(), menu, "Surface types", "surface element types");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisDomainParameter(), "AXISVM Domain - Custom Stiffness Matrix", "AxD_CSM", "AXISVM Domain with custom stiffness matrix", GH_ParamAccess.item);
        }

        /// <summary>
        /// surfaceType starts as shell and each matrix starts as a newly built 3x3 or 2x2 Matrix. A
        /// matrix that is neither connected nor required is still passed to AxisDomain in that
        /// state.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<GH_Curve> gh_contour = new List<GH_Curve>();
            List<GH_Curve> gh_holes = new List<GH_Curve>();
            ENUM_SurfaceType surfaceType = new ENUM_SurfaceType(AxisVM.ESurfaceType.ST_SHELL);
            double thickConst = 0;
            double eccConst = 0;
            Material material = new Material();

            Matrix A = new Matrix(3, 3);
            Matrix B = new Matrix(3, 3);
            Matrix D = new Matrix(3, 3);
            Matrix S = new Matrix(2, 2);
            AxReference refX = new AxReference();
            AxReference refZ = new AxReference();

            bool matrixMissing = false;

            Color _materialColor = new Color();
            Color _contourColor = new Color();

            DA.GetDataList(0, gh_contour);
            // Only the unknown type is rejected here. Membrane types are allowed because, by the
            // checks below, they need only matrix A.
            if (DA.GetData(1, ref surfaceType) && surfaceType.Value.t == AxisVM.ESurfaceType.ST_Unknown)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Surface element type is invalid for this domain type.");
                return;
            }
            DA.GetData(2, ref thickConst);
            DA.GetData(3, ref material);
            DA.GetData(4, ref eccConst);
            DA.GetDataList(5, gh_holes);
            // The required matrices by surface type are A for membrane strain, membrane stress and
            // shell, B for shell only, and D and S for plate and shell. For example, a plate needs
            // D and S, so an empty A or B raises nothing. GetData runs before the type test in
            // every check, so a connected matrix is read even when it is not required.
            if (!DA.GetData(6, ref A) 
                && (surfaceType.Value.t == AxisVM.ESurfaceType.ST_MembraneStrain 
                || surfaceType.Value.t == AxisVM.ESurfaceType.ST_MembraneStress 
                || surfaceType.Value.t == AxisVM.ESurfaceType.ST_SHELL)
                )
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Matrix A input is required for this surface element type.");
                // Setting a flag instead of returning lets the later checks run, so all missing
                // matrices are reported in one pass.
                matrixMissing = true;
            }
            if (!DA.GetData(7, ref B)
                && surfaceType.Value.t == AxisVM.ESurfaceType.ST_SHELL
                )
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Matrix B input is required for this surface element type.");
                matrixMissing = true;
            }
            if (!DA.GetData(8, ref D)
                && (surfaceType.Value.t == AxisVM.ESurfaceType.ST_PLATE 
                || surfaceType.Value.t == AxisVM.ESurfaceType.ST_SHELL)
                )
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Matrix D input is required for this surface element type.");
                matrixMissing = true;
            }
            if (!DA.GetData(9, ref S) 
                && (surfaceType.Value.t == AxisVM.ESurfaceType.ST_PLATE 
                || surfaceType.Value.t == AxisVM.ESurfaceType.ST_SHELL)
                )
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Matrix S input is required for this surface element type.");
                matrixMissing = true;
            }
            // Stops before the contour is handled, so no output is set while a required matrix is
            // missing.
            if (matrixMissing)
                return;
            DA.GetData(10, ref refX);
            DA.GetData(11, ref refZ);
            // The same color rule applies here: unset means white, and white (0xFFFFFF = 16777215
            // in ToWin32's 0x00BBGGRR form) becomes -1, meaning no override. Any other color keeps
            // its Win32 value.
            if (!DA.GetData<Color>(12, ref _materialColor))
                _materialColor = Color.FromArgb(255, 255, 255, 255);
            if (!DA.GetData<Color>(13, ref _contourColor))
                _contourColor = Color.FromArgb(255, 255, 255, 255);

            int materialColor = ColorTranslator.ToWin32(_materialColor) == 16777215 ? -1 : ColorTranslator.ToWin32(_materialColor);
            int contourColor = ColorTranslator.ToWin32(_contourColor) == 16777215 ? -1 : ColorTranslator.ToWin32(_contourColor);

            // Null items stay as null entries, and a contour that fails
            // Converter.IsClosedCurveList ends the solve with no output.
            List<Curve> contour = new List<Curve>();
            foreach (GH_Curve c in gh_contour)
                contour.Add(c?.Value);
            contour = Converter.ExplodePolylinesInCurveList(contour, false);
            if (!Converter.IsClosedCurveList(contour))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Polyline: input is missing / not closed.");
                return;
            }
            // The bounding box of all contour pieces serves only as a coarse containment test for
            // holes.
            BoundingBox domainBB = BoundingBox.Empty;
            foreach (Curve c in contour)
            {
                domainBB.Union(c.GetBoundingBox(true));
            }
            List<Curve> holes = new List<Curve>();
            foreach (GH_Curve c in gh_holes)
                holes.Add(c?.Value);

            holes = Converter.ExplodePolylinesInCurveList(holes, false);
            List<PolyCurve> holesPolyCurves = new List<PolyCurve>();
            PolyCurve tempPC = new PolyCurve();
            bool outOfDomainError = false;
            // Hole pieces build up until the running PolyCurve closes, and the closed group is
            // kept if its box fits in the domain box. Trailing pieces that never close are
            // dropped.
            foreach (Curve c in holes)
            {
                tempPC.Append(c);
                if (tempPC.IsClosed)
                {
                    if (domainBB.Contains(tempPC.GetBoundingBox(true)))
                    {
                        holesPolyCurves.Add(tempPC);
                    }
                    else
                    {
                        // Only the first out-of-domain hole produces a message, and each rejected
                        // hole is simply left out.
                        if (!outOfDomainError)
                        {
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Hole is out of domain contour in one or more cases. The reason may be the mismatch of the contour and hole data tree structures (e.g. different branch count). Cross-check the input data structure and/or geometry.");
                            outOfDomainError = true;
                        }
                    }
                    tempPC = new PolyCurve(); // Reset tempPC for the next closed polycurve
                }
            }
            // Raised only when Holes had items, none of them null, no closed group formed and no
            // out-of-domain error was reported. The domain is still produced.
            if (gh_holes.Count > 0//Ensure the input exists
                && (gh_holes.TrueForAll(x => x != null)//Ensure all items in the wrapper/component are not null
                && holesPolyCurves.Count == 0// Ensure no closed hole
                && !outOfDomainError)// Ensure the error is not raised by the previous validation
                   )
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There is no closed hole contour detected. Review the Holes input.");

            // This AxisDomain constructor takes the four matrices in place of rib data. The color
            // ints become uint, which turns -1 into 0xFFFFFFFF under default unchecked arithmetic.
            AxisDomain axD = new AxisDomain(contour, surfaceType.Value, thickConst, material.Value, eccConst, holesPolyCurves, A, B, D, S, (uint)materialColor, (uint)contourColor, refX.Value, refZ.Value);
            DA.SetData(0, axD);
        }

        public override GH_Exposure Exposure => GH_Exposure.tertiary | GH_Exposure.obscure;

        protected override Bitmap Icon => Properties.Resource1.ic_AxMatrix;

        /// <summary>
        /// Saved Grasshopper definitions find this component by this GUID, so it must stay
        /// unchanged.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("60c1031d-5c4b-44d1-b7cf-4205103ad21e"); }
        }
    }
}
