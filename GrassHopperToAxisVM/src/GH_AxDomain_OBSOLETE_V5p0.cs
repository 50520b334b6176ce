/*
 * Turns a closed polyline, together with its surface type, thickness, material, optional
 * eccentricity, optional hole polylines and two optional colour overrides, into one AXISVM domain
 * object on the single output. SolveInstance checks the outline first. It then reads the remaining
 * inputs by index, turns the colours into integer codes and the holes into polylines, and builds
 * the domain only when every hole converts. An invalid outline or hole produces a remark and no
 * output. The component is hidden and offers a surface-type value list from its context menu.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public class GH_AxDomain_OBSOLETE_V5p0 : GH_Component
    {
        public GH_AxDomain_OBSOLETE_V5p0()
            : base("AXISVM Domain_V5p0", "AxD",
                "Component for changing PolyLine to normal AXISVM domains",
                "AXISVM", "Elements")
        {
        }

        /// <summary>
        /// The indices 0 to 7 registered here are the indices SolveInstance reads, so reordering
        /// parameters means changing the matching GetData calls.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter("Polyline", "PL", "Polyline for AXISVM Domain. Must be closed. Vertices must be in-plane.", GH_ParamAccess.item);
            pManager.AddParameter(new ENUM_SurfaceTypeParameter(), "SurfaceType", "ST", "Element type of the surface: membrane, plate or shell.", GH_ParamAccess.item);
            pManager.AddParameter(new AxDomainThicknessParameter(new AxDomainThickness()), "Thickness", "T", "Constant or variable thickness [m] for domains. Simply connect a number to define constant thickness.", GH_ParamAccess.item);
            pManager.AddParameter(new MaterialParameter_OBSOLETE_V5p0(new Material_OBSOLETE_V5p0()), "Material", "Mat", "Material of the domain.", GH_ParamAccess.item);
            pManager.AddParameter(new AxDomainEccentricityParameter(), "Eccentricity", "Ecc", "Custom domain eccentricity (constant or variable) [m]. Simply connect a number to define constant eccentricity.", GH_ParamAccess.item);
            pManager.AddCurveParameter("Holes", "H", "Holes of the domains. Polyline List. Must fit in the domain.", GH_ParamAccess.list);
            pManager.AddColourParameter("MaterialColor", "MC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager.AddColourParameter("ContourColor", "CC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager[1].Optional = false;
            pManager[2].Optional = false;
            pManager[3].Optional = false;
            pManager[4].Optional = true;
            pManager[5].Optional = true;
            pManager[6].Optional = true;
            pManager[7].Optional = true;
        }
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Index 1 is the SurfaceType input; it is passed together with a surface-type value
            // list to the shared menu helper.
            Converter.AddItem(1, new GH_ENUM_SurfaceType_ValueList(), menu, "Surface types", "surface element types");

            base.AppendAdditionalMenuItems(menu);

        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisDomainParameter_OBSOLETE_V5p0(), "AXISVM Domain", "AxD", "Domain with AXISVM parameters", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //Set Default inputs
            Curve AxCurve = null;
            // Fallbacks used when an input delivers nothing are a plate surface, a default
            // thickness and eccentricity, and an empty hole list.
            ENUM_SurfaceType SurfaceType = new ENUM_SurfaceType(AxisVM.ESurfaceType.ST_PLATE);
            Material_OBSOLETE_V5p0 axMaterial = null;
            AxDomainThickness AxThickness = new AxDomainThickness();
            AxDomainEccentricity AxEccentricity = new AxDomainEccentricity();

            List<Curve> AxHoles = new List<Curve>();
            Color MaterialColor = new Color();
            Color ContourColor = new Color();

            //Evaluate Domain
            if (!DA.GetData(0, ref AxCurve) || !AxCurve.TryGetPolyline(out Polyline AxPolyline) || (!AxPolyline.IsClosed))
            {
                // Short-circuit order matters here. The curve is dereferenced only after GetData
                // succeeds, and IsClosed is read only after TryGetPolyline has produced a
                // polyline. Any failure ends the solve with this remark and no output.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Polyline: input is missing / not closed / not a polyline.");
            }
            else //Get Domain
            {
                if (!DA.GetData(1, ref SurfaceType))
                {

                }

                if (!DA.GetData(2, ref AxThickness))
                {

                }

                if (!DA.GetData(3, ref axMaterial))
                {

                }

                if (!DA.GetData(4, ref AxEccentricity))
                {

                }

                if (!DA.GetDataList(5, AxHoles))
                {

                }

                // A missing colour falls back to opaque white, which the conversion below maps to
                // the no-override code.
                if (!DA.GetData(6, ref MaterialColor))
                {
                    MaterialColor = Color.FromArgb(255, 255, 255, 255);
                }

                if (!DA.GetData(7, ref ContourColor))
                {
                    ContourColor = Color.FromArgb(255, 255, 255, 255);
                }

                // ToWin32 packs only red, green and blue as R + G·256 + B·65536 and drops alpha.
                // White of any alpha therefore gives 16777215 and becomes -1, while pure red
                // (255,0,0) gives 255 and is kept.
                int MaterialColorI = System.Drawing.ColorTranslator.ToWin32(MaterialColor) == 16777215 ? -1 : System.Drawing.ColorTranslator.ToWin32(MaterialColor);
                int ContourColorI = System.Drawing.ColorTranslator.ToWin32(ContourColor) == 16777215 ? -1 : System.Drawing.ColorTranslator.ToWin32(ContourColor);

                // There is one slot per hole curve, so an empty Holes input gives a zero-length
                // array and a domain without holes.
                Polyline[] PolyHoles = new Polyline[AxHoles.Count];
                for (int i = 0; i < AxHoles.Count; i++)
                {
                    // Returning here, before the constructor, leaves the output empty for the
                    // whole solve instead of dropping only this hole.
                    if (AxHoles[i] == null)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Holes input received an empty curve parameter.");
                        return;
                    }
                    else if (!AxHoles[i].TryGetPolyline(out PolyHoles[i]))
                    {
                        // A hole that is not a polyline stops the solve too, like a null hole.
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Holes: input is not a polyline.");
                        return;
                    }
                }

                // The colour codes are cast to uint, so -1 reaches the constructor as 4294967295
                // under unchecked arithmetic. Holes are passed as a list in input order.
                AxisDomain_OBSOLETE_V5p0 axDomain = new AxisDomain_OBSOLETE_V5p0(AxPolyline, SurfaceType.Value, new Material_OBSOLETE_V5p0(axMaterial).Value, AxThickness.Value, AxEccentricity.Value, PolyHoles.ToList(), (uint)MaterialColorI, (uint)ContourColorI);
                DA.SetData(0, axDomain);
            }
        }


        public override GH_Exposure Exposure
        {
            // Hidden exposure keeps the component out of the toolbar panels.
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resource1.ic_AxDomain; }
        }

        public override Guid ComponentGuid
        {
            // The GUID identifies this component in saved definitions; changing it stops existing
            // files from resolving to this class.
            get { return new Guid("9b656a06-af4f-425a-93ba-331e388e3694"); }
        }
    }
}
