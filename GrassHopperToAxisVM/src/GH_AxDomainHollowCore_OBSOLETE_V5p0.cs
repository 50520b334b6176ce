/*
 * Builds one hollow-core domain object for AXISVM in each Grasshopper solve. The input
 * registration fixes fifteen parameters by index, the context menu offers value lists for three
 * enum inputs at those same indices, and SolveInstance reads each index, checks it and passes the
 * result to the domain constructor. Checks run in order, and the first failure ends the solve with
 * no output: closed polyline, surface type, material, the hole sizes the chosen hole type needs,
 * then each hole curve. An absent color falls back to white, which is then turned into the
 * unsigned form of -1.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public class GH_AxDomainHollowCore_OBSOLETE_V5p0 : GH_Component
    {
        public GH_AxDomainHollowCore_OBSOLETE_V5p0()
            : base("AXISVM Domain - Hollow Core_V5p0", "AxD_HC", "AXISVM Hollow Core Domain", "AXISVM", "Elements")
        { }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter("Polyline", "PL", "Polyline for AXISVM Domain. Must be closed. Vertices must be in-plane.", GH_ParamAccess.item);
            // Parameters are addressed by the index they were registered at, so this call order
            // fixes the indices that SolveInstance and the menu items use; inserting a parameter
            // shifts every later one.
            pManager[0].Optional = false;

            pManager.AddParameter(new ENUM_SurfaceTypeParameter(), "SurfaceType", "ST", "Element type of the surface: plate or shell.", GH_ParamAccess.item);
            pManager[1].Optional = false;

            // The default thickness is the x component of the default domain thickness struct.
            pManager.AddNumberParameter("ConstThickness", "T", "Constant thickness [m] of the domain", GH_ParamAccess.item, Structs.AxDomainThickness.Default.thicknesses.x);
            pManager[2].Optional = false;

            pManager.AddParameter(new MaterialParameter_OBSOLETE_V5p0(), "Material", "Mat", "Material of the domain. Concrete material is required.", GH_ParamAccess.item);
            pManager[3].Optional = false;

            pManager.AddNumberParameter("ConstEcc", "Ecc", "Constant eccentricity of the domain [m]", GH_ParamAccess.item, 0);
            pManager[4].Optional = true;

            pManager.AddCurveParameter("Holes", "H", "Holes of the domains. Polyline List. Must fit in the domain.", GH_ParamAccess.list);
            pManager[5].Optional = true;

            pManager.AddPointParameter("Origin", "O", "Origin of the grid", GH_ParamAccess.item, Point3d.Origin);
            pManager[6].Optional = false;

            pManager.AddParameter(new ENUM_XYDirectionParameter(), "Direction", "Dir", "Direction", GH_ParamAccess.item);
            pManager[7].Optional = false;

            pManager.AddNumberParameter("D_distance", "D", "Hole interax distance [m]", GH_ParamAccess.item);
            pManager[8].Optional = false;

            pManager.AddParameter(new ENUM_HollowHoleTypeParameter(), "HoleType", "HT", "Hollow hole type (circular / rectangular shape)", GH_ParamAccess.item);
            pManager[9].Optional = false;

            // Optional because only the circular hole type needs a diameter; SolveInstance
            // enforces that rule.
            pManager.AddNumberParameter("Fi_diameter", "Fi", "Hole diameter [m] (for HoleType = Circular)", GH_ParamAccess.item);
            pManager[10].Optional = true;

            // Width and height are enforced only for the rectangular hole type.
            pManager.AddNumberParameter("b_width", "b", "Hole width [m] (for HoleType = Rectangular)", GH_ParamAccess.item);
            pManager[11].Optional = true;

            pManager.AddNumberParameter("h_height", "h", "Hole height [m] (for HoleType = Rectangular)", GH_ParamAccess.item);
            pManager[12].Optional = true;

            pManager.AddColourParameter("MaterialColor", "MC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[13].Optional = true;

            pManager.AddColourParameter("ContourColor", "CC", "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[14].Optional = true;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The index passed first matches the registered inputs: SurfaceType is 1, Direction is
            // 7 and HoleType is 9.
            Converter.AddItem(1, new GH_ENUM_SurfaceType_ValueList(), menu, "Surface types", "surface element types");
            Converter.AddItem(7, new GH_ENUM_XYDirection_ValueList(), menu, "Directions", "XY directions");
            Converter.AddItem(9, new GH_ENUM_HollowHoleType_ValueList(), menu, "Hollow hole types", "hollow hole types (circular, rectangular)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisDomainParameter_OBSOLETE_V5p0(), "AXISVM Domain - Hollow Core", "AxD_HC", "AXISVM Hollow Core Domain", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            Curve curve = null;

            List<Curve> cl = new List<Curve>();
            ENUM_SurfaceType st = new ENUM_SurfaceType();
            double constThick = 0;
            double constEcc = 0;
            Material_OBSOLETE_V5p0 mat = null;
            Point3d origin = Point3d.Origin;
            ENUM_XYDirection dir = new ENUM_XYDirection();
            double d = 0;
            ENUM_HollowHoleType ht = new ENUM_HollowHoleType();
            double fiDiameter = 0;
            double width = 0;
            double height = 0;
            System.Drawing.Color materialColor = default(System.Drawing.Color);
            System.Drawing.Color contourColor = default(System.Drawing.Color);

            // The short-circuit order matters: TryGetPolyline runs only on a curve that was read,
            // and IsClosed runs only on a polyline it produced. A curve not made of straight
            // segments fails here.
            if (!DA.GetData<Curve>(0, ref curve) || !curve.TryGetPolyline(out Polyline pl) || !pl.IsClosed) {

                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Polyline: input is missing / not closed / not a polyline.");
                return;
            }

            // Only plate or shell pass this check; the membranes and Unknown are rejected. When
            // the input fails to read, the check is skipped.
            if (DA.GetData(1, ref st) && (!(st.Value.t != AxisVM.ESurfaceType.ST_MembraneStrain && st.Value.t != AxisVM.ESurfaceType.ST_MembraneStress) || st.Value.t == AxisVM.ESurfaceType.ST_Unknown)) {

                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Surface element type is invalid for this domain type.");
                return; 
            }
            DA.GetData(2, ref constThick);
            // A missing material ends the solve with no output, and no message is added here.
            if (!DA.GetData(3, ref mat)) { return; }
            DA.GetData(4, ref constEcc);
            DA.GetDataList(5, cl);
            DA.GetData(6, ref origin);
            DA.GetData(7, ref dir);
            DA.GetData(8, ref d);
            DA.GetData(9, ref ht);

            // GetData runs first in each condition, so a size is read whenever it is supplied. The
            // error is raised only when the input is absent and the hole type needs it. An unused
            // size stays 0; for example, a circular hole passes a width and height of 0.
            if (!DA.GetData(10, ref fiDiameter) && ht.Value.t == AxisVM.EHollowHoleType.EHHTCircle) {

                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Fi_diameter input is required for circular hole type.");
                return;
            }
            if (!DA.GetData(11, ref width) && ht.Value.t == AxisVM.EHollowHoleType.EHHTRectangle) {

                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "b_width input is required for rectangular hole type.");
                return;
            }
            if (!DA.GetData(12, ref height) && ht.Value.t == AxisVM.EHollowHoleType.EHHTRectangle) {
                
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "h_height input is required for rectangular hole type.");
                return;
            }
            // An absent color becomes opaque white, which the next step treats as no override.
            if (!DA.GetData(13, ref materialColor)) { materialColor = System.Drawing.Color.FromArgb(255, 255, 255, 255); }
            if (!DA.GetData(14, ref contourColor)) { contourColor = System.Drawing.Color.FromArgb(255, 255, 255, 255); }

            // ToWin32 packs R + G*256 + B*65536 and drops alpha, so white gives 16777215 and
            // becomes the unsigned -1 (all bits set). Any other color is passed as its Win32
            // value; for example, pure red gives 255 and pure blue gives 16711680.
            uint colMaterial = (System.Drawing.ColorTranslator.ToWin32(materialColor) == 16777215) ? unchecked((uint)-1) : (uint)System.Drawing.ColorTranslator.ToWin32(materialColor);
            uint colContour = (System.Drawing.ColorTranslator.ToWin32(contourColor) == 16777215) ? unchecked((uint)-1) : (uint)System.Drawing.ColorTranslator.ToWin32(contourColor);

            // The holes array keeps the input order and count; an entry that is not a polyline
            // stops the solve.
            Polyline[] holes = new Polyline[cl.Count];
            for (int id = 0; id < cl.Count; id++) {

                // A null entry stops the solve before TryGetPolyline is called on it.
                if (cl[id] == null) {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Holes input received an empty curve parameter.");
                    return;
                }

                // TryGetPolyline writes straight into the array slot, so hole i stays at index i.
                if (!cl[id].TryGetPolyline(out holes[id])) {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Holes: input is not a polyline.");
                    return;
                }
            }

            // The enum wrappers are unwrapped to their Value, and a null material wrapper is
            // passed as null.
            AxisDomain_OBSOLETE_V5p0 axdomain = new AxisDomain_OBSOLETE_V5p0(pl, st.Value, constThick, mat == null ? null : mat.Value, constEcc, holes.ToList(), origin, dir.Value, d, ht.Value, fiDiameter, width, height, colMaterial, colContour);

            DA.SetData(0, axdomain);
        }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, while saved definitions that use it
        /// still load. The GUID must stay unchanged for those definitions to find it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxDomainHollow;
        public override Guid ComponentGuid => new Guid("f5c0946d-7f4b-cb96-687d-8814a127b40d");
    }
}
