/*
 * Builds one AxisDomain_OBSOLETE_V5p0 for a plate or shell domain with ribs laid out on a grid,
 * from eighteen inputs. RegisterInputParams fixes the input indices. SolveInstance reads those
 * indices by position and AppendAdditionalMenuItems refers to them, so all three must stay in
 * step. SolveInstance first requires a closed polyline outline and then rejects membrane and
 * unknown surface types. It then reads the remaining inputs, turns the colour overrides into
 * integer codes and the hole curves into polylines, and sets the domain on output 0. Every
 * rejection adds an error message and returns without setting the output.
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
    /// Axis Domain with composite ribs module.
    /// </summary>
    public class GH_AxDomainCompositeRib_OBSOLETE_V5p0 : GH_Component
    {
        /// <summary>
        /// Constructor for the class.
        /// </summary>
        public GH_AxDomainCompositeRib_OBSOLETE_V5p0() : base("AXISVM Domain - Composite Rib_V5p0", "AxD_CR", "AXISVM Domain with composite ribs", "AXISVM", "Elements") { }

        /// <summary>
        /// Input parameter registration method.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Each pManager[n] line flags the parameter added just before it, so n must equal that
            // input's position in registration order. SolveInstance reads the same indices.
            pManager.AddCurveParameter("Polyline", "PL", "Polyline for AXISVM Domain. Must be closed. Vertices must be in-plane.", GH_ParamAccess.item);
            pManager[0].Optional = false;

            pManager.AddParameter(new ENUM_SurfaceTypeParameter(), "SurfaceType", "ST",
            "Element type of the surface: plate or shell.", GH_ParamAccess.item);
            pManager[1].Optional = false;

            // The default thickness comes from the shared AxDomainThickness default, so an
            // unconnected thickness input still supplies a value.
            pManager.AddNumberParameter("ConstThickness", "T", "Constant thickness [m] of the domain", GH_ParamAccess.item, Structs.AxDomainThickness.Default.thicknesses.x);
            pManager[2].Optional = false;

            pManager.AddParameter(new MaterialParameter_OBSOLETE_V5p0(), "Material", "Mat", "Material of the domain", GH_ParamAccess.item);
            pManager[3].Optional = false;

            pManager.AddNumberParameter("DomConstEcc", "DEcc", "Constant eccentricity of the domain [m]", GH_ParamAccess.item, 0.0);
            pManager[4].Optional = true;

            pManager.AddCurveParameter("Holes", "H", "Holes of the domains. Polyline List. Must fit in the domain.", GH_ParamAccess.list);
            pManager[5].Optional = true;

            pManager.AddPointParameter("Origin", "O", "Origin of the grid (coordinates in [m])", GH_ParamAccess.item, Point3d.Origin);
            pManager[6].Optional = false;

            pManager.AddParameter(new ENUM_XYDirectionParameter(), "Directions", "Dir", "Axis direction", GH_ParamAccess.item);
            pManager[7].Optional = false;

            pManager.AddNumberParameter("Distance", "D", "Distance between ribs [m]", GH_ParamAccess.item);
            pManager[8].Optional = false;

            pManager.AddParameter(new MaterialParameter_OBSOLETE_V5p0(new Material_OBSOLETE_V5p0()), "RibMaterial", "RMat", "Material of the rib", GH_ParamAccess.item);
            pManager[9].Optional = false;

            pManager.AddParameter(new CrossSectionParameter_OBSOLETE_V5p0(), "RibCrossSection", "RCS", "Cross-section of the rib", GH_ParamAccess.item);
            pManager[10].Optional = false;

            pManager.AddParameter(new ENUM_DomainCompRibEccTypeParameter(), "RibEccType", "REccT", "Type of the rib eccentricity", GH_ParamAccess.item);
            pManager[11].Optional = false;

            pManager.AddNumberParameter("RibConstEcc", "REcc", "Constant eccentricity for ribs [m]", GH_ParamAccess.item, 0.0);
            pManager[12].Optional = true;

            // ActualRibs defaults to false, which means virtual ribs. HasCustomShear and
            // CustomShear are still read and passed to the domain whatever this flag holds, and no
            // check here links them to it.
            pManager.AddBooleanParameter("ActualRibs", "AR", "If True, actual rib elements will be created, otherwise virtual ribs are considered.", GH_ParamAccess.item, false);
            pManager[13].Optional = true;

            pManager.AddBooleanParameter("HasCustomShear", "HCSh", "Has custom Shear (considered only if Actual Ribs = True)", GH_ParamAccess.item, false);
            pManager[14].Optional = true;

            pManager.AddNumberParameter("CustomShear", "Sh", "Value of the custom shear [kN/m/m] (only if Actual Ribs = True and HasCustomShear = True)", GH_ParamAccess.item, 0.0);
            pManager[15].Optional = true;

            pManager.AddColourParameter("MaterialColor", "MC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[16].Optional = true;

            pManager.AddColourParameter("ContourColor", "CC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[17].Optional = true;
        }

        /// <summary>
        /// Context menu extension
        /// </summary>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The first argument is an input index: 1, 7 and 11 are the surface type, direction
            // and rib eccentricity type inputs. Reordering inputs in RegisterInputParams means
            // updating these numbers.
            Converter.AddItem(1, new GH_ENUM_SurfaceType_ValueList(), menu, "Surface types", "surface element types");
            Converter.AddItem(7, new GH_ENUM_XYDirection_ValueList(), menu, "Directions", "axis directions");
            Converter.AddItem(11, new GH_ENUM_DomainCompRibEccType_ValueList(), menu, "Rib eccentricity types", "rib eccentricity types");
            base.AppendAdditionalMenuItems(menu);
        }

        /// <summary>
        /// Output parameter registration method.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // This is the only output, at index 0, and SolveInstance sets it only when every check
            // passes.
            pManager.AddParameter(new AxisDomainParameter_OBSOLETE_V5p0(),
                "AXISVM Domain - Composite Rib_V5p0", "AxD_CR",
                "AXISVM Domain with composite ribs",
                GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // These locals hold the fallback values. A GetData call that fails leaves its target
            // untouched, so numbers stay 0.0 and the origin stays Unset. The rib material,
            // cross-section and enum wrappers stay default-constructed, and the domain material
            // stays null.
            Curve polyline = null;
            List<Curve> holes = new List<Curve>();
            ENUM_SurfaceType surfaceType = new ENUM_SurfaceType();
            double surfaceThickness = 0.0;
            Material_OBSOLETE_V5p0 material = null;
            double constantEcc = 0.0;
            Point3d o = Point3d.Unset;
            ENUM_XYDirection dir = new ENUM_XYDirection();
            double dist = 0.0;
            Material_OBSOLETE_V5p0 ribMaterial = new Material_OBSOLETE_V5p0();
            CrossSection_OBSOLETE_V5p0 ribCrossSection = new CrossSection_OBSOLETE_V5p0();
            ENUM_DomainCompRibEccType ribEccType = new ENUM_DomainCompRibEccType();
            bool actualRibs = false;
            bool hasShear = false;
            double shear = 0.0;
            double ribConstEcc = 0.0;

            System.Drawing.Color MaterialColor = new System.Drawing.Color();
            System.Drawing.Color ContourColor = new System.Drawing.Color();

            // get inputs
            if ((!DA.GetData(0, ref polyline)) || (!polyline.TryGetPolyline(out var plPoly)) || !plPoly.IsClosed)
            {
                // This branch is reached when the outline is missing, cannot be read as a
                // polyline, or is open. The || chain stops at the first failure, so TryGetPolyline
                // never runs on a null curve. No output is set on this path.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Polyline: input is missing / not closed / not a polyline.");
            }
            else
            {
                // Only plate and shell are accepted here; membrane and unknown types are
                // rejected before any other input is read. A missing surface type is not rejected
                // here and falls through with the default enum value.
                if (DA.GetData(1, ref surfaceType) && (surfaceType.Value.t == AxisVM.ESurfaceType.ST_MembraneStrain || surfaceType.Value.t == AxisVM.ESurfaceType.ST_MembraneStress || surfaceType.Value.t == AxisVM.ESurfaceType.ST_Unknown))
                {
                    // Returning here leaves output 0 unset for this solve.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Surface element type is invalid for this domain type.");
                    return;
                }

                // The return values of these reads are ignored. An unconnected optional input,
                // such as the domain or rib eccentricity, therefore keeps its registered default
                // or the local's initial value.
                DA.GetData(2, ref surfaceThickness);

                DA.GetData(3, ref material);

                DA.GetData(4, ref constantEcc);

                DA.GetDataList(5, holes);

                DA.GetData(6, ref o);

                DA.GetData(7, ref dir);

                DA.GetData(8, ref dist);

                DA.GetData(9, ref ribMaterial);

                DA.GetData(10, ref ribCrossSection);

                DA.GetData(11, ref ribEccType);

                DA.GetData(12, ref ribConstEcc);

                DA.GetData(13, ref actualRibs);

                DA.GetData(14, ref hasShear);

                DA.GetData(15, ref shear);

                // A missing colour becomes opaque white, which the steps below turn into the
                // no-override code.
                if (!DA.GetData(16, ref MaterialColor))
                    MaterialColor = System.Drawing.Color.FromArgb(255, 255, 255, 255); //Do not use if not colored

                if (!DA.GetData(17, ref ContourColor))
                    ContourColor = System.Drawing.Color.FromArgb(255, 255, 255, 255); //Do not use if not colored

                // ToWin32 drops alpha and packs the colour as 0x00BBGGRR, so white gives 0xFFFFFF
                // = 16777215, which is mapped to -1 to mean no override. A pure white colour that
                // is actually connected is therefore treated the same as no colour.
                int MaterialColorU = System.Drawing.ColorTranslator.ToWin32(MaterialColor);

                if (MaterialColorU == 16777215)
                    MaterialColorU = -1;

                // The contour colour uses the same mapping. For example, red (255,0,0) gives 255
                // and is kept, while white gives -1.
                int ContourColorU = System.Drawing.ColorTranslator.ToWin32(ContourColor);

                if (ContourColorU == 16777215)
                    ContourColorU = -1;

                // The array has one slot per hole curve. An empty hole list gives a zero-length
                // array and so a domain without holes. TryGetPolyline writes straight into each
                // slot.
                var holesPolylines = new Polyline[holes.Count];

                for (int i = 0; i < holes.Count; i++)
                {
                    // One null entry ends the whole solve, so a single bad hole leaves no output
                    // at all.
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

                // The arguments are positional, and their order differs from the input order:
                // hasShear and shear come before actualRibs, and ribConstEcc follows it. A null
                // material is passed on as null through ?. . The -1 colour codes become 0xFFFFFFFF
                // (4294967295) after the uint cast in the default unchecked context.
                var axisDomain = new AxisDomain_OBSOLETE_V5p0(
                    plPoly,
                    surfaceType.Value,
                    surfaceThickness,
                    material?.Value,
                    constantEcc,
                    holesPolylines.ToList(),
                    o,
                    dir.Value,
                    dist,
                    ribMaterial.Value,
                    ribCrossSection.Value,
                    ribEccType.Value,
                    hasShear,
                    shear,
                    actualRibs,
                    ribConstEcc,
                    (uint)MaterialColorU,
                    (uint)ContourColorU);

                DA.SetData(0, axisDomain);
            }
        }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, while definitions that already
        /// contain it can still load it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxDomainComposite;

        /// <summary>
        /// Unique component ID.
        /// </summary>
        public override Guid ComponentGuid
        {
            // This GUID identifies the component in saved definitions, so changing it stops those
            // files from finding it.
            get { return new Guid("42cb7399-5550-37e4-a12a-3472395582ae"); }
        }
    }
}
