/*
 * Builds an AXISVM cross-laminated timber (CLT) domain from Grasshopper inputs. SolveInstance
 * reads fifteen inputs by index, in the order RegisterInputParams declares them, and fills
 * defaults for any that are missing. It then turns the two colour overrides into Win32 integers,
 * explodes the contour curves and checks that they close. Hole curves are chained segment by
 * segment into closed PolyCurves, and each is kept only when its bounding box fits inside the
 * contour's box. The resulting AxisDomain goes to the single output; when the contour is not
 * closed, no output is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace GrassHopperToAxisVM {

    public class GH_AxDomainXLAM : GH_Component

    {
        /// <summary>
        /// The last two base arguments place the component under the AXISVM tab, in the "1.
        /// Elements" group.
        /// </summary>
        public GH_AxDomainXLAM() : base("AXISVM Domain - CLT", "AxD_CLT", "AXISVM CLT Domain", "AXISVM", "1. Elements") { }

        /// <summary>
        /// Inputs 0 to 14 are the positions SolveInstance reads with DA.GetData. Adding, removing
        /// or reordering an input means updating every index there and in
        /// AppendAdditionalMenuItems.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter("Contour", "C", "Contour of the AXISVM Domain, must be closed, may contain arcs as well. For more domains, use Graft modifier (each domain contour must have a separate data tree branch). Vertices must be in-plane.", GH_ParamAccess.list);
            pManager[0].Optional = false;

            pManager.AddParameter(new ENUM_SurfaceTypeParameter(), "SurfaceType", "ST", "Element type of the surface: membrane, plate or shell.", GH_ParamAccess.item);
            pManager[1].Optional = false;

            pManager.AddParameter(new MaterialParameter(), "Material", "Mat", "Material of the domain", GH_ParamAccess.item);
            pManager[2].Optional = false;

            pManager.AddNumberParameter("ConstEcc", "Ecc",
                "Constant eccentricity of the domain [m]", GH_ParamAccess.item, 0.0);
            pManager[3].Optional = true;

            pManager.AddCurveParameter("Holes", "H", "Hole contours of the domain as data list. Each hole contour consists of one or more curves and may contain arcs as well. Holes must fit in the domain. For more domains, use Graft modifier (match the main branches to the first input, may create sub-branches for each hole contour of a given domain, if any of the hole countours contains more than one piece of curve).", GH_ParamAccess.list);
            pManager[4].Optional = true;

            pManager.AddParameter(new AxXLAMPanelParameter(), "CLT_Panel", "CLT", "CLT panel or CLT Panel ID in AXISVM model. (Indexing starts with 1.)", GH_ParamAccess.item);
            pManager[5].Optional = false;

            pManager.AddParameter(new ENUM_XLAMTopLayerDirectionParameter(), "TopLayerDirection", "TLD", "Top layer direction relative to the local system of the domain", GH_ParamAccess.item);
            pManager[6].Optional = false;

            pManager.AddParameter(new ENUM_XLAMServiceClassParameter(), "ServiceClass", "SC", "Service class (moisture content) of timber. Valid values are: Class 1, 2.", GH_ParamAccess.item);
            pManager[7].Optional = false;

            // The 0.8 default is stored as the input's own data, so an unconnected k_def normally
            // still yields 0.8. The service-class fallback in SolveInstance applies only when
            // GetData returns false.
            pManager.AddNumberParameter("k_def", "k_def",
                "Deformation factor; value from the interval [0;1]", GH_ParamAccess.item, 0.8);
            pManager[8].Optional = false;

            pManager.AddBooleanParameter("k_sys", "k_sys",
                "If true: system strength factor is taken into account", GH_ParamAccess.item, false);
            pManager[9].Optional = false;

            pManager.AddBooleanParameter("k_fin", "k_fin",
                "If true: flexural strength is taken into account", GH_ParamAccess.item, false);
            pManager[10].Optional = false;

            pManager.AddParameter(new AxReferenceParameter(), "ReferenceX", "RefX", "Reference for the local X direction. Automatic, if no input or zero value is provided.", GH_ParamAccess.item);
            pManager[11].Optional = true;

            pManager.AddParameter(new AxReferenceParameter(), "ReferenceZ", "RefZ", "Reference for the local Z direction. Automatic, if no input or zero value is provided.", GH_ParamAccess.item);
            pManager[12].Optional = true;

            // No default is given, so when nothing is supplied SolveInstance substitutes white,
            // which then stands for "no override".
            pManager.AddColourParameter("MaterialColor", "MC",
                "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[13].Optional = true;

            pManager.AddColourParameter("ContourColor", "CC",
                "Color override for the material color. For no override use -1.", GH_ParamAccess.item);
            pManager[14].Optional = true;
        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // The indices 1, 6 and 7 match the surface type, top layer direction and service class
            // inputs registered above, so they must change together with them.
            Converter.AddItem(1, new GH_ENUM_SurfaceType_ValueList(), menu, "Surface types", "surface element types");

            Converter.AddItem(6, new GH_ENUM_XLAMTopLayerDirection_ValueList(), menu, "CLT top layer directions", "CLT top layer directions");
            Converter.AddItem(7, new GH_ENUM_XLAMServiceClass_ValueList(), menu, "CLT service classes", "CLT service classes (moisture contents)");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisDomainParameter(), "AXISVM Domain - CLT", "AxD_CLT", "AXISVM CLT Domain", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            /* GET */

            var polylines = new List<GH_Curve>();
            var holes = new List<GH_Curve>();
            ENUM_SurfaceType surfaceType = new ENUM_SurfaceType();
            Material material = null;
            var CLTPanel = new AxXLAMPanel();
            double ecc = 0;
            ENUM_XLAMTopLayerDirection topLayerDirection = new ENUM_XLAMTopLayerDirection();
            ENUM_XLAMServiceClass CLTServiceClass = new ENUM_XLAMServiceClass();
            double k_def = 0;
            bool k_sys = false;
            bool k_fin = false;
            var refX = new AxReference();
            var refZ = new AxReference();
            System.Drawing.Color materialColorOverride = new System.Drawing.Color();
            System.Drawing.Color contourColorOverride = new System.Drawing.Color();

            // A failed GetData leaves the variable at the initial value set above, and the empty
            // blocks rely on that.
            if (!DA.GetDataList(0, polylines)) { }
            if (!DA.GetData(1, ref surfaceType)) { }
            if (!DA.GetData(2, ref material)) { /*null if bad*/ }
            if(!DA.GetData(3, ref ecc)) { /*0 if no data*/ }
            if (!DA.GetDataList(4, holes)) { /*empty if no hole*/ }
            if (!DA.GetData(5, ref CLTPanel)) { }
            if (!DA.GetData(6, ref topLayerDirection)) { }
            if (!DA.GetData(7, ref CLTServiceClass)) { }
            // The service class must already be read at index 7, because this fallback inspects
            // it. With Class 2 the value becomes 1; with any other class k_def stays at its
            // initial 0.
            if (!DA.GetData(8, ref k_def))
            { if (CLTServiceClass.Value.t == AxisVM.EXLAMServiceClass.EXLAMServiceClass_Class2) { k_def = 1; } } //1 if no data for service class 2
            if (!DA.GetData(9, ref k_sys)) { /*false if no data*/ }
            if (!DA.GetData(10, ref k_fin)) { /*false if no data*/ }
            if (!DA.GetData(11, ref refX)) { /*"auto" if null or bad*/ }
            if (!DA.GetData(12, ref refZ)) { /*"auto" if null or bad*/ }

            if (!DA.GetData(13, ref materialColorOverride))
            {
                materialColorOverride = System.Drawing.Color.FromArgb(255, 255, 255, 255);
                //white; converted to -1 (no override) below
            }
            if (!DA.GetData(14, ref contourColorOverride))
            {
                contourColorOverride = System.Drawing.Color.FromArgb(255, 255, 255, 255);
                //white; converted to -1 (no override) below
            }

            // ToWin32 packs R | G<<8 | B<<16 and drops alpha, so white (255,255,255) gives
            // 16777215 and is mapped to -1. An explicitly supplied white is therefore also treated
            // as no override, while pure red (255,0,0) gives 255 and is kept.
            int materialColorOverride32 = System.Drawing.ColorTranslator.ToWin32(materialColorOverride);
            materialColorOverride32 = materialColorOverride32 == 16777215 ? -1 : materialColorOverride32;
            int contourColorOverride32 = System.Drawing.ColorTranslator.ToWin32(contourColorOverride);
            contourColorOverride32 = contourColorOverride32 == 16777215 ? -1 : contourColorOverride32;

            /* SET UP */

            if (material?.Value?.matProps != null && material.Value.matProps.MatType != AxisVM.EMaterialType.mtTimber)
            {
                // The check is skipped when the material or its properties are null. It only posts
                // an error, so execution continues and a non-timber material still reaches the
                // AxisDomain constructor.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Timber material is required.");
            }

            /* EXECUTION */

            var curves = new List<Curve>();
            // A null GH_Curve entry becomes a null Curve entry, which is passed on unchanged to
            // the Converter.
            foreach (GH_Curve curve in polylines) { curves.Add(curve?.Value); }
            List<Curve> outer = Converter.ExplodePolylinesInCurveList(curves, false);

            // On this branch DA.SetData is never called, so the output stays empty for this solve.
            if (!Converter.IsClosedCurveList(outer))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Polyline: input is missing / not closed.");
            }
            else
            {
                // check if holes are in domain: simple >>bounding box<< contains check
                BoundingBox outer_bbox = BoundingBox.Empty;
                foreach (Curve curve in outer)
                {
                    // The box starts empty and grows to enclose every outer segment. Passing true
                    // requests an accurate box rather than a control-point estimate.
                    outer_bbox.Union(curve.GetBoundingBox(true));
                }
                var innerCurvesList = new List<Curve>();
                foreach (GH_Curve curve in holes) innerCurvesList.Add(curve?.Value);
                // All hole curves of this branch are flattened into one segment list, so the
                // segments of a single hole must follow each other in order.
                var innerList = Converter.ExplodePolylinesInCurveList(innerCurvesList, false);
                //order curve segments into closed PolyCurves
                var inner = new List<PolyCurve>();
                var innerTemp = new PolyCurve();
                bool complaintAboutOutOfDomain = false;
                // Segments are appended until the running PolyCurve closes; it is then tested and
                // a fresh one is started. For example, a rectangular hole given as four lines
                // closes after the fourth append. Trailing segments that never close are dropped
                // without any message.
                foreach (Curve curve in innerList)
                {
                    innerTemp.Append(curve);
                    if (innerTemp.IsClosed)
                    {
                        if (outer_bbox.Contains(innerTemp.GetBoundingBox(true)))
                        {
                            inner.Add(innerTemp);
                        }
                        else
                        {
                            // The flag limits the message to one per solve, however many holes
                            // fall outside the contour.
                            if (complaintAboutOutOfDomain == false)
                            {
                                AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                                    "Hole is out of domain contour in one or more cases. The reason may be the mismatch of the contour and hole data tree structures (e.g. different branch count). Cross-check the input data structure and/or geometry.");
                                complaintAboutOutOfDomain = true;
                            }
                        }

                        innerTemp = new PolyCurve();
                    }
                }

                // This reports only when holes were given, none of them is null, no closed hole
                // was found, and no out-of-domain error was already posted. The domain is still
                // built afterwards.
                if (holes.Count > 0 && holes.TrueForAll(x => x != null) && (inner.Count == 0 && complaintAboutOutOfDomain == false))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                    "There is no closed hole contour detected. Review the Holes input.");
                }
                // Casting -1 to uint in the default unchecked context yields 0xFFFFFFFF, so "no
                // override" reaches AxisDomain as 4294967295.
                var axisVmDomain = new AxisDomain(outer, surfaceType.Value, material.Value,
                    ecc, inner, CLTPanel.Value, topLayerDirection.Value, CLTServiceClass.Value, k_def, k_sys, k_fin,
                    (uint)materialColorOverride32, (uint)contourColorOverride32,
                    refX.Value, refZ.Value);
                DA.SetData(0, axisVmDomain);
            }
            
        }

        /// <summary>
        /// The tertiary group sets where the component sits within its ribbon panel.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.tertiary; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxDomainXLAM;
            }
        }

        /// <summary>
        /// Grasshopper identifies saved components by this GUID, so it must stay fixed for existing
        /// definitions to reload.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("a51e92ce-a381-453e-b969-143fc3ad8e34"); }
        }
    }
}
