/*
 * Grasshopper component that gathers the inputs for a polyline load on a mesh, domain or bare
 * plane, checks them, and outputs one AxDomainPanelPolyLineLoad. RegisterInputParams fixes ten
 * inputs by position, and SolveInstance and the menu code read them back by those same indices, so
 * reordering inputs means updating every index. SolveInstance checks three things before it builds
 * anything: a surface reference, a load path and a nonzero load. After that, the polyline is
 * exploded and the line wrappers are unpacked into the load object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper;
using System.Security.Principal;
using System.Drawing;
using Structs = GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class GH_DPLL : AxGH_Component
    {
        public GH_DPLL()
          : base("AXISVM Domain Polyline Load", "AxDPLL",
              "Mesh-independent polyline load on a part of domain defined by load polygon", "AXISVM", "2. Loads")
        {
        }
        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Each Optional flag is set through pManager[i] right after its Add call, so the index
        /// must track the registration order exactly.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh", "AxM", "Mesh surfaces or mesh domains to apply the load on. All mesh faces must be in-plane.", GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddParameter(new AxisDomainParameter(), "AxDomain", "AxD", "Domain to apply the load on.", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddVectorParameter("NormalVector", "N", "Normal vector of the domain (or load panel) to apply the load on. This parameter matters only if AxMesh and AxDomain do not receive any input.", GH_ParamAccess.item);
            pManager[2].Optional = true;
            pManager.AddCurveParameter("Polyline", "P", "Planar polyline that may contain arcs as well. The load will be applied along this polyline. Either this input or the AxLine input must be filled to define the load path.", GH_ParamAccess.item);
            pManager[3].Optional = true;
            pManager.AddParameter(new AxisLineParameter(), "AxLine", "AxL", "AXISVM Lines to assign the domain polyline loads to. The load will be applied along these structural members. Either this input or the Polyline input must be filled to define the load path.", GH_ParamAccess.item);
            pManager[4].Optional = true;
            pManager.AddParameter(new ENUM_DistributionTypeParameter(), "DistrType", "DT", "Type (coord. system) of the distributed load (global / local / projected / edge local)", GH_ParamAccess.item);
            // DistrType is the only required input. The component does not run until it receives
            // data.
            pManager[5].Optional = false;
            pManager.AddParameter(new XYZParameter(), "Intensities1", "Int1", "Load intensity (force) in x,y,z direction [kN/m] at the starting point of the polyline.", GH_ParamAccess.item);
            pManager[6].Optional = true;
            pManager.AddParameter(new XYZParameter(), "Intensities2", "Int2", "Load intensity (force) in x,y,z direction [kN/m] at the end point of the polyline.", GH_ParamAccess.item);
            pManager[7].Optional = true;
            pManager.AddNumberParameter("DistrMoment1", "Mtor1", "Distributed torsional moment [kNm/m] at the starting point of the polyline (about the local x axis of the polyline)", GH_ParamAccess.item);
            pManager[8].Optional = true;
            pManager.AddNumberParameter("DistrMoment2", "Mtor2", "Distributed torsional moment [kNm/m] at the end point of the polyline (about the local x axis of the polyline)", GH_ParamAccess.item);
            pManager[9].Optional = true;
            
            // This is called only after all ten inputs exist, so it sees the complete parameter
            // list.
            InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The 5 is the input index of DistrType, which matches pManager[5] above and
            // DA.GetData(5, ...) in SolveInstance.
            Converter.AddItem(5, new GH_ENUM_DistributionType_ValueList(), menu, "Distribution types", "distribution types (global/local/projected)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDomainPanelPolyLineLoadParameter(), "AXISVM Domain Polyline Load", "AxDPLL", "AXISVM Domain Polyline Load", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // These defaults stay in place for any optional input that delivers no data, because
            // DA.GetData leaves the ref argument untouched when it fails.
            AxisDomain sAxDomain = new AxisDomain();
            AxisMesh sAxMesh = new AxisMesh();
            XYZ sIntensities1 = new XYZ();
            XYZ sIntensities2 = new XYZ();
            double DistrMoment1 = 0;
            double DistrMoment2 = 0;
            ENUM_DistributionType sDistrType = new ENUM_DistributionType();
            Rhino.Geometry.Vector3d sNormalVector = new Rhino.Geometry.Vector3d();
            List<Rhino.Geometry.Curve> sPolyline = new List<Rhino.Geometry.Curve>();
            List<AxisLine> sAxLine = new List<AxisLine>();
            List<Structs.AxisLine> sAxStructL = new List<Structs.AxisLine>();

            bool hasRuntimeMessages = false;

            // PARAMETERS FROM GRASSHOPPER INPUTS
            DA.GetData(0, ref sAxMesh);
            DA.GetData(1, ref sAxDomain);
            DA.GetData(2, ref sNormalVector);
            // This tests wiring (SourceCount), not the data received. A mesh input that is wired
            // but delivers null still passes this check.
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0 && Params.Input[2].SourceCount == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Either AxDomain, AxMesh (surface or domain) or NormalVector input is required.");
                hasRuntimeMessages = true;
            }
            // NormalVector is flagged as irrelevant once a mesh or a domain is wired, since it
            // only matters when both are absent.
            bool notRelevant = Params.Input[0].SourceCount > 0 || Params.Input[1].SourceCount > 0;
            SetToIrrelevantIf("NormalVector", notRelevant);

            Rhino.Geometry.Curve sCurve = null;
            // A curve is kept only when GetData succeeds and returns a non-null value. Otherwise
            // sPolyline stays empty, and the path check below can report the error.
            if (DA.GetData(3, ref sCurve) && sCurve != null) sPolyline.Add(sCurve);
            AxisLine sLine = null;
            if (DA.GetData(4, ref sLine) && sLine != null) sAxLine.Add(sLine);
            if (sPolyline.Count == 0 && sAxLine.Count == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Either the Polyline or the AxLines input must be filled to define the load path.");
                hasRuntimeMessages = true; 
            }
            DA.GetData(5, ref sDistrType);

            DA.GetData(6, ref sIntensities1);
            DA.GetData(7, ref sIntensities2);
            DA.GetData(8, ref DistrMoment1);
            DA.GetData(9, ref DistrMoment2);
            // The error fires only when all six force components and both moments are exactly
            // zero. For example, Int1 = (0,0,-5) with everything else zero passes.
            if (sIntensities1.Value.x == 0 && sIntensities1.Value.y == 0 && sIntensities1.Value.z == 0 && sIntensities2.Value.x == 0 && sIntensities2.Value.y == 0 && sIntensities2.Value.z == 0 && DistrMoment1 == 0 && DistrMoment2 == 0) 
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Forces and/or moments need to be defined.");
                hasRuntimeMessages = true;
            }
            // All three checks run before this return, so every applicable error is shown together
            // rather than one at a time.
            if (hasRuntimeMessages) return; // SHOW MESSAGE TO, RETURN RIGHT AFTER

            // PROCESSING OF INPUTS
            List<Rhino.Geometry.Curve> iPolyline = Converter.ExplodePolylinesInCurveList(sPolyline, true);
            // ExplodePolylinesInCurveList splits the input curve into the iPolyline list used
            // below. Then null wrappers and wrappers with a null Value are skipped, so sAxStructL
            // holds only usable line structs.
            foreach (AxisLine axisLine in sAxLine)
            {
                if (axisLine?.Value != null)
                {
                    sAxStructL.Add(axisLine.Value);
                }
            }

            // BUILD OBJECTS FOR OUTPUT
            var load = new AxDomainPanelPolyLineLoad(sAxMesh.Value, sAxDomain.Value, null, sIntensities1.Value, sIntensities2.Value, DistrMoment1, DistrMoment2, sDistrType.Value, sNormalVector, iPolyline, sAxStructL);
            // The load receives the exploded curve list, not the raw sPolyline. The normal vector
            // is passed even when a mesh or domain was given.
            DA.SetData(0, load);
        }
        
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxDomainPolyLineLoad;
        /// <summary>
        /// Grasshopper identifies this component in saved definitions by this GUID. Changing it
        /// makes existing files lose the component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("96608377-82c3-4442-aace-9b31ac52f196");
        /// <summary>
        /// The component appears in the fourth toolbar section and is hidden from the default panel
        /// because of the obscure flag.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quarternary | GH_Exposure.obscure;
    }
}
