/*
 * Builds one ribbed AxisVM domain from these parts: a closed polyline outline, optional polyline
 * holes, slab data, and rib height, width, spacing and eccentricity for the x and y directions.
 * RegisterInputParams fixes twenty inputs by position. AppendAdditionalMenuItems reuses those
 * positions to attach value lists to the three enum inputs, and SolveInstance reuses them to read
 * every input into a local. SolveInstance stops with a warning on a bad outline, surface type, Mid
 * eccentricity type or hole. It then maps white colour overrides to -1 and hands all values to the
 * domain constructor on its single output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AxisVM;
using GH_IO.Serialization;
using Grasshopper.Kernel;
using GrassHopperToAxisVM;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM.Properties;
using Rhino.Geometry;
using Rhino.Runtime;

namespace GrassHopperToAxisVM
{
    public class GH_AxDomainRibbed_OBSOLETE_V5p0 : GH_Component
    {
        public GH_AxDomainRibbed_OBSOLETE_V5p0() : base("AXISVM Domain - Ribbed_V5p0",
            "AxD_R", "AXISVM Ribbed Domain", "AXISVM",
            "Elements")
        {
        }

        /// <summary>
        /// Each pManager[i].Optional line refers to the input just added, by position. Inserting or
        /// reordering an input therefore shifts these indices, the GetData indices in SolveInstance
        /// and the menu indices below.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter("Polyline", "PL", "Polyline for AXISVM Domain. Must be closed. Vertices must be in-plane." , GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddParameter(new ENUM_SurfaceTypeParameter(),"SurfaceType","ST" , "Element type of the surface: plate or shell.", GH_ParamAccess.item);
            pManager[1].Optional = false;
            // The default thickness comes from Structs.AxDomainThickness.Default, so an
            // unconnected T still supplies a value to SolveInstance.
            pManager.AddNumberParameter("ConstThickness", "T", "Constant thickness [m] of the domain", GH_ParamAccess.item,Structs.AxDomainThickness.Default.thicknesses.x);
            pManager[2].Optional = false;
            pManager.AddParameter(new MaterialParameter_OBSOLETE_V5p0(), "Material", "Mat", "Material of the domain. Concrete material is required.", GH_ParamAccess.item);
            pManager[3].Optional = false;
            // No default is given here, so an unconnected eccentricity leaves domainEcc at its
            // initial 0 in SolveInstance. The same holds for the rib dimension inputs below.
            pManager.AddNumberParameter("DomConstEcc", "DEcc", "Constant eccentricity of the domain [m]", GH_ParamAccess.item);
            pManager[4].Optional = true;
            pManager.AddCurveParameter("Holes", "H", "Holes of the domain. Polyline List. Must fit in the domain." , GH_ParamAccess.list);
            pManager[5].Optional = true;
            pManager.AddPointParameter("Origin", "O", "Origin considered when generating ribs", GH_ParamAccess.item,Point3d.Origin);
            pManager[6].Optional = false;
            pManager.AddNumberParameter("xh", "xh", "Height of the rib (including slab) [m] - x", GH_ParamAccess.item);
            pManager[7].Optional = true;
            pManager.AddNumberParameter("xb", "xb", "Width of the rib [m] - x", GH_ParamAccess.item);
            pManager[8].Optional = true;
            pManager.AddNumberParameter("xd", "xd", "Spacing of the ribs [m] - x", GH_ParamAccess.item);
            pManager[9].Optional = true;
            pManager.AddParameter(new ENUM_AutoExcentricityTypeParameter(),"xRibAutoEccType", "xAET", "Eccentricity of x directional ribs", GH_ParamAccess.item);
            pManager[10].Optional = true;
            pManager.AddNumberParameter("xRibEcc", "xREcc", "Custom eccentricity (only if AutoEccentricityType is custom) [m] - x direction", GH_ParamAccess.item);
            pManager[11].Optional = true;
            pManager.AddNumberParameter("yh", "yh", "Height of the rib (including slab) [m] - y ", GH_ParamAccess.item);
            pManager[12].Optional = true;
            pManager.AddNumberParameter("yb", "yb", "Width of the rib [m] - y", GH_ParamAccess.item);
            pManager[13].Optional = true;
            pManager.AddNumberParameter("yd", "yd", "Spacing of the ribs [m] - y", GH_ParamAccess.item);
            pManager[14].Optional = true;
            pManager.AddParameter(new ENUM_AutoExcentricityTypeParameter(),"yRibAutoEccType", "yAET", "Eccentricity of y directional ribs", GH_ParamAccess.item);
            pManager[15].Optional = true;
            pManager.AddNumberParameter("yRibEcc", "yEcc", "Custom eccentricity (only if AutoEccentricityType is custom) [m] - y direction", GH_ParamAccess.item);
            pManager[16].Optional = true;
            // Defaults to false, so ribs are virtual unless the input says otherwise.
            pManager.AddBooleanParameter("ActualRibs", "AR", "Is the rib actual (=true) or virtual (=false)?", GH_ParamAccess.item,false);
            pManager[17].Optional = true;
            // White is the default here. SolveInstance turns white into -1, so white means no
            // override for both colour inputs.
            pManager.AddColourParameter("MaterialColor", "MC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item,Color.FromArgb(255,255,255,255));
            pManager[18].Optional = true;
            pManager.AddColourParameter("ContourColor", "CC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item,Color.FromArgb(255,255,255,255));
            pManager[19].Optional = true;
        }
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The indices 1, 10 and 15 match the SurfaceType, xRibAutoEccType and yRibAutoEccType
            // inputs registered above, and they must move with them.
            Converter.AddItem(1, new GH_ENUM_SurfaceType_ValueList(), menu, "Surface types", "surface element types");
            Converter.AddItem(10, new GH_ENUM_AutoEccentricityType_ValueList(), menu, "Eccentricity types of ribs (x)",
                "auto eccentricity types of ribs");
            Converter.AddItem(15, new GH_ENUM_AutoEccentricityType_ValueList(), menu, "Eccentricity types of ribs (y)",
                "auto eccentricity types of ribs");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisDomainParameter_OBSOLETE_V5p0(),"AXISVM Ribbed Domain","AxD_R","AXISVM ribbed domain",GH_ParamAccess.item);
        }

        /// <summary>
        /// Optional inputs that are not connected keep the initial values declared below, mostly 0.
        /// Only the outline, the surface type check, the Mid eccentricity check and null or
        /// non-polyline holes can stop the solve.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            Curve crv = null;
            List<Curve> holes = new List<Curve>();
            // Enum wrappers start default-constructed, and when their input is unconnected that
            // default is what gets checked and passed on.
            ENUM_SurfaceType surfaceType = new ENUM_SurfaceType();
            double thickness = 0;
            Material_OBSOLETE_V5p0 material = null;
            Point3d origin = Point3d.Unset;
            ENUM_AutoExcentricityType xRibAutoEccType = new ENUM_AutoExcentricityType();
            ENUM_AutoExcentricityType yRibAutoEccType = new ENUM_AutoExcentricityType();
            double xRibH = 0, xRibB = 0, xRibd = 0, yRibH = 0, yRibB = 0, yRibd = 0;
            double xRibEcc = 0, yRibEcc = 0;
            bool actualRibs = false;
            double domainEcc = 0;
            
            Color materialColorOverride = Color.FromArgb(255, 255, 255, 255);
            Color contourColorOverride = Color.FromArgb(255, 255, 255, 255);
            
            // GetData fails first on an unconnected input, so crv is only dereferenced after it
            // was read. TryGetPolyline accepts curves made of straight segments, such as a
            // four-segment rectangle, while an arc fails. IsClosed then requires the first and
            // last points to coincide.
            if (!DA.GetData(0, ref crv) || !crv.TryGetPolyline(out Polyline pl) || !pl.IsClosed)//polyline input
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,"Polyline: input is missing / not closed / not a polyline.");
                return;
            }

            // A missing surface type is not an error and keeps the default-constructed value. Only
            // a connected type other than plate or shell is rejected.
            if (!DA.GetData(1, ref surfaceType))//domain surface type
            { }
            else if (surfaceType.Value.t != ESurfaceType.ST_PLATE &&
                     surfaceType.Value.t != ESurfaceType.ST_SHELL)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,"Surface element type is invalid for this domain type.");
                return;
            }

            if (!DA.GetData(2, ref thickness))//thickness
            { }
           
            if (!DA.GetData(3, ref material))//material
            { }
            
            if (!DA.GetData(4, ref domainEcc))//domain eccentricity 
            { }
            
            // With no holes connected the list stays empty, which gives an empty hole array below.
            if (!DA.GetDataList(5, holes) || holes == null)//hole
            { }
            
            if (!DA.GetData(6, ref origin))//origin
            { }
            
            // Unconnected rib height, width and spacing in either direction stay 0 and reach the
            // constructor unchanged.
            if (!DA.GetData(7, ref xRibH))//xRibH
            { }
            
            if (!DA.GetData(8, ref xRibB))//xRibB
            { }
            
            if (!DA.GetData(9, ref xRibd))//xRibD
            { }
            
            if (!DA.GetData(10, ref xRibAutoEccType))//xRibAutoEccType
            { }
            
            if (!DA.GetData(11, ref xRibEcc))//xRibEcc
            { }
            
            if (!DA.GetData(12, ref yRibH))//yRibH
            { }
            
            if (!DA.GetData(13, ref yRibB))//yRibB
            { }
            
            if (!DA.GetData(14, ref yRibd))//yRibD
            { }
            
            if (!DA.GetData(15, ref yRibAutoEccType))//yRibAutoEccType
            { }

            // Mid is rejected for either direction. The check runs after input 15 and before
            // inputs 16 to 19, so a rejection leaves those unread and the output unset.
            if (xRibAutoEccType.Value.t == EAutoExcentricityType.AUTO_ECC_MID_MID ||
                yRibAutoEccType.Value.t == EAutoExcentricityType.AUTO_ECC_MID_MID  )
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,"Invalid Auto Eccentricity Type: Mid. Choose an other type.");
                return;
            }
            
            if (!DA.GetData(16, ref yRibEcc))//yRibEcc
            { }
            
            if (!DA.GetData(17, ref actualRibs))//actualRibs
            { }

            if (!DA.GetData(18, ref materialColorOverride))
            {
                // Falling back to white keeps the no-override meaning when the input yields
                // nothing.
                materialColorOverride = Color.FromArgb(255, 255, 255, 255);
            }
            if (!DA.GetData(19, ref contourColorOverride))
            {
                contourColorOverride = Color.FromArgb(255, 255, 255, 255);
            }

            // ToWin32 packs the colour as R + G*256 + B*65536 and drops alpha. White gives
            // 16777215 and becomes -1, pure red (255,0,0) gives 255 and pure blue gives 16711680.
            // A semi-transparent white also counts as no override.
            int materialColorOverride_int = ColorTranslator.ToWin32(materialColorOverride) == 16777215 ? -1 : ColorTranslator.ToWin32(materialColorOverride);
            int contourColorOverride_int = ColorTranslator.ToWin32(contourColorOverride) == 16777215 ? -1 : ColorTranslator.ToWin32(contourColorOverride);

            // The array keeps the input order of the holes, and TryGetPolyline fills each slot
            // below.
            Polyline[] holesArr = new Polyline[holes.Count];
            for (int i = 0; i < holes.Count; i++)
            {
                if (holes[i] == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,"Holes input received an empty curve parameter.");
                    return;
                }

                // A hole that is not a polyline aborts the whole solve, like a null entry.
                if (!holes[i].TryGetPolyline(out holesArr[i]))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,"Holes: input is not a polyline.");
                    return;
                }
            }

            // Arguments are positional, so the x rib values must precede the y values exactly as
            // listed. The material is unwrapped only when one was read; otherwise null is passed.
            // The int colours are cast to uint, so -1 arrives as 4294967295.
            var outppt = new AxisDomain_OBSOLETE_V5p0( pl, surfaceType.Value, thickness,
                material == null ? null : material.Value,
                domainEcc,
                holesArr.ToList(), origin, xRibAutoEccType.Value, yRibAutoEccType.Value, xRibH, xRibB, xRibd, xRibEcc, yRibH, yRibB, yRibd
                , yRibEcc, actualRibs,(uint)materialColorOverride_int,(uint)contourColorOverride_int);

            DA.SetData(0, outppt);

        }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar while it still loads in existing
        /// files.
        /// </summary>
        public override GH_Exposure Exposure => 
            GH_Exposure.hidden;

        protected override Bitmap Icon => Resource1.ic_AxDomainRibbed;
        /// <summary>
        /// The GUID identifies this component in saved Grasshopper files, so it has to stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("9efefa67-7c23-c23a-d7eb-3d0edff32a67");
    }
}
