/*
 * Builds one AxisDomain_OBSOLETE_V5p0 whose stiffness is supplied directly as the A, B, D and S
 * matrices. SolveInstance checks for a closed polyline outline and rejects only the unknown
 * surface type. It then works out which matrices that surface type needs and reports every missing
 * one before returning. Colour overrides become integer codes and hole curves become polylines,
 * and the result is set on output 0. The input indices fixed in RegisterInputParams are read by
 * position in SolveInstance, and index 1 is also used by the menu extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Axis Domain with custom stiffness matrix module.
    /// </summary>
    public class GH_AxDomainStiff_OBSOLETE_V5p0 : GH_Component
    {
        /// <summary>
        /// Constructor for the class.
        /// </summary>
        public GH_AxDomainStiff_OBSOLETE_V5p0() : base("AXISVM Domain - Custom Stiffness Matrix_V5p0", "AxD_CSM", "AXISVM Domain with custom stiffness matrix", "AXISVM", "Elements") { }

        /// <summary>
        /// Input parameter registration method.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter("Polyline", "PL", "Polyline for AXISVM Domain. Must be closed. Vertices must be in-plane.", GH_ParamAccess.item);
            // Each pManager[n] flags the parameter added just before it, so n must match
            // registration order and the indices read in SolveInstance.
            pManager[0].Optional = false;

            pManager.AddParameter(new ENUM_SurfaceTypeParameter(), "SurfaceType", "ST",
            "Element type of the surface: membrane, plate or shell.", GH_ParamAccess.item);
            pManager[1].Optional = false;

            // The default thickness is taken from the shared AxDomainThickness default, so an
            // unconnected thickness input still supplies a value.
            pManager.AddNumberParameter("ConstThickness", "T", "Constant thickness [m] of the domain", GH_ParamAccess.item, Structs.AxDomainThickness.Default.thicknesses.x);
            pManager[2].Optional = false;

            pManager.AddParameter(new MaterialParameter_OBSOLETE_V5p0(new Material_OBSOLETE_V5p0()), "Material", "Mat", "Material of the domain", GH_ParamAccess.item);
            pManager[3].Optional = false;

            // No default is registered here, so when this input is unconnected constantEcc keeps
            // its initial 0.0.
            pManager.AddNumberParameter("ConstEcc", "Ecc", "Constant eccentricity of the domain [m].", GH_ParamAccess.item);
            pManager[4].Optional = true;

            pManager.AddCurveParameter("Holes", "H", "Holes of the domains. Polyline List. Must fit in the domain.", GH_ParamAccess.list);
            pManager[5].Optional = true;

            // All four matrices are optional at registration. SolveInstance decides from the
            // surface type which ones are actually required.
            pManager.AddMatrixParameter("A", "A", "Membrane stiffness matrix (3x3) [kN/m]", GH_ParamAccess.item);
            pManager[6].Optional = true;

            pManager.AddMatrixParameter("B", "B", "Coupling stiffness matrix (3x3), eccentric effects [kNm/m]", GH_ParamAccess.item);
            pManager[7].Optional = true;

            pManager.AddMatrixParameter("D", "D", "Plate flexural (bending) stiffness matrix (3x3) [kNm]", GH_ParamAccess.item);
            pManager[8].Optional = true;

            pManager.AddMatrixParameter("S", "S", "Adjusted shear stiffness matrix (2x2) [kN/m]", GH_ParamAccess.item);
            pManager[9].Optional = true;

            pManager.AddColourParameter("MaterialColor", "MC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[10].Optional = true;

            pManager.AddColourParameter("ContourColor", "CC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[11].Optional = true;
        }

        /// <summary>
        /// Context menu extension
        /// </summary>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Index 1 is the surface type input and must stay in step with RegisterInputParams.
            Converter.AddItem(1, new GH_ENUM_SurfaceType_ValueList(), menu, "Surface types", "surface element types");
            base.AppendAdditionalMenuItems(menu);
        }

        /// <summary>
        /// Output parameter registration method.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // This is the single output, at index 0, set only after all checks pass.
            pManager.AddParameter(new AxisDomainParameter_OBSOLETE_V5p0(),
                "AXISVM Domain - Custom Stiffness Matrix", "AxD_CSM",
                "AXISVM Domain with custom stiffness matrix",
                GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            Curve polyline = null;
            List<Curve> holes = new List<Curve>();
            // The surface type defaults to ST_SHELL, so if no type is supplied all four matrices
            // are required.
            ENUM_SurfaceType surfaceType = new ENUM_SurfaceType(AxisVM.ESurfaceType.ST_SHELL);
            double surfaceThickness = 0.0;
            double constantEcc = 0.0;
            // The material is pre-built so that material.Value below always has an object to read
            // when input 3 yields nothing.
            Material_OBSOLETE_V5p0 material = new Material_OBSOLETE_V5p0();
            // The matrices are pre-sized to the expected shapes (3x3, 3x3, 3x3, 2x2). An optional
            // matrix that is not supplied, such as B for a plate, is passed on in this initial
            // form.
            Matrix A = new Matrix(3, 3);
            Matrix B = new Matrix(3, 3);
            Matrix D = new Matrix(3, 3);
            Matrix S = new Matrix(2, 2);

            System.Drawing.Color MaterialColor = new System.Drawing.Color();
            System.Drawing.Color ContourColor = new System.Drawing.Color();


            // get inputs
            if ((!DA.GetData(0, ref polyline)) || (!polyline.TryGetPolyline(out var plPoly)) || !plPoly.IsClosed)
            {
                // This branch is reached when the outline is missing, is not a polyline, or is
                // open. Short-circuiting keeps TryGetPolyline off a null curve, and no output is
                // set.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Polyline: input is missing / not closed / not a polyline.");
            }
            else
            {
                // Only the unknown type is rejected; the membranes, plate and shell are all allowed
                // here.
                if (DA.GetData(1, ref surfaceType) && surfaceType.Value.t == AxisVM.ESurfaceType.ST_Unknown)
                {
                    // For example, an ST_PLATE, ST_MembraneStrain or ST_MembraneStress input gets
                    // past this check. Only ST_Unknown ends the solve here.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Surface element type is invalid for this domain type.");
                    return;
                }

                // The return values are ignored, so a failed read leaves the initial value in
                // place.
                DA.GetData(2, ref surfaceThickness);

                DA.GetData(3, ref material);

                DA.GetData(4, ref constantEcc);

                DA.GetDataList(5, holes);

                // The flag lets all four matrix checks run, so every missing matrix is reported in
                // one pass before the solve returns.
                bool hasErrorInMatrixInput = false;

                // A is required for the membrane and shell types; B only for shell; D and S for
                // plate and shell.
                if (!DA.GetData(6, ref A) && (surfaceType.Value.t == AxisVM.ESurfaceType.ST_MembraneStrain || surfaceType.Value.t == AxisVM.ESurfaceType.ST_MembraneStress || surfaceType.Value.t == AxisVM.ESurfaceType.ST_SHELL))
                {
                    // GetData runs first in each condition, so a connected matrix is read even
                    // when the type does not need it. For example, ST_PLATE with only D and S
                    // connected fails the A and B reads but raises no error, because a plate
                    // requires neither.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Matrix A input is required for this surface element type.");
                    hasErrorInMatrixInput = true;
                }

                if (!DA.GetData(7, ref B) && surfaceType.Value.t == AxisVM.ESurfaceType.ST_SHELL)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Matrix B input is required for this surface element type.");
                    hasErrorInMatrixInput = true;
                }

                if (!DA.GetData(8, ref D) && (surfaceType.Value.t == AxisVM.ESurfaceType.ST_PLATE || surfaceType.Value.t == AxisVM.ESurfaceType.ST_SHELL))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Matrix D input is required for this surface element type.");
                    hasErrorInMatrixInput = true;
                }

                if (!DA.GetData(9, ref S) && (surfaceType.Value.t == AxisVM.ESurfaceType.ST_PLATE || surfaceType.Value.t == AxisVM.ESurfaceType.ST_SHELL))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Matrix S input is required for this surface element type.");
                    hasErrorInMatrixInput = true;
                }

                // A single missing required matrix is enough to leave output 0 unset.
                if (hasErrorInMatrixInput)
                    return;

                // A missing colour becomes opaque white, which is then mapped to the no-override
                // code.
                if (!DA.GetData(10, ref MaterialColor))
                    MaterialColor = System.Drawing.Color.FromArgb(255, 255, 255, 255); //Do not use if not colored

                if (!DA.GetData(11, ref ContourColor))
                    ContourColor = System.Drawing.Color.FromArgb(255, 255, 255, 255); //Do not use if not colored

                // ToWin32 drops alpha and packs the colour as 0x00BBGGRR, so white gives 16777215
                // and is replaced by -1. A connected pure white colour therefore counts as no
                // override.
                int MaterialColorU = System.Drawing.ColorTranslator.ToWin32(MaterialColor);

                if (MaterialColorU == 16777215)
                    MaterialColorU = -1;

                int ContourColorU = System.Drawing.ColorTranslator.ToWin32(ContourColor);

                if (ContourColorU == 16777215)
                    ContourColorU = -1;

                // The array has one slot per hole, and an empty list means no holes. A null entry
                // or a non-polyline curve ends the solve with no output.
                var holesPolylines = new Polyline[holes.Count];

                for (int i = 0; i < holes.Count; i++)
                {
                    if (holes[i] == null)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Holes input received an empty curve parameter.");
                        return;
                    }

                    // A curve that is not a polyline aborts the whole solve, like a null entry.
                    if (!holes[i].TryGetPolyline(out holesPolylines[i]))
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Holes: input is not a polyline.");
                        return;
                    }
                }

                // The arguments are positional: outline, type, thickness, material, eccentricity,
                // holes, then A, B, D, S and the two colours. The -1 colour codes become
                // 0xFFFFFFFF after the unchecked uint cast.
                var axisDomain = new AxisDomain_OBSOLETE_V5p0(
                    plPoly,
                    surfaceType.Value,
                    surfaceThickness,
                    material.Value,
                    constantEcc,
                    holesPolylines.ToList(),
                    A,
                    B,
                    D,
                    S,
                    (uint)MaterialColorU,
                    (uint)ContourColorU);

                DA.SetData(0, axisDomain);
            }
        }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, while saved definitions that use it
        /// still load.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxMatrix;

        /// <summary>
        /// Unique component ID.
        /// </summary>
        public override Guid ComponentGuid
        {
            // This GUID is how saved definitions find the component, so it must not change.
            get { return new Guid("9fb15cc5-03b4-2989-9694-2d070e732453"); }
        }
    }
}
