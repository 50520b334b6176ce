/*
 * Creates an AXISVM line support from a line, up to two domains, a support type, stiffness values
 * and optional Pasternak, nonlinear and reference settings. SolveInstance first reads the line and
 * the support type, deriving the type from the line's own type when no type is wired. It then
 * reads the rest while checking combinations: a domain unless the type is a Pasternak beam or rib
 * support, resistances when any nonlinearity direction is non-zero, a reference index for the
 * reference type, and a matching line type for the Pasternak types. Failed checks only add error
 * messages, and the support is still constructed from whatever was collected and set as the
 * output.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Windows.Forms;

using AxisVM;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// AXG component for grasshopper.
    /// </summary>
    public class GH_LS_OBSOLETE_V5p0 : GH_Component
    {

        public GH_LS_OBSOLETE_V5p0()
            : base("AXISVM Line Support_V5p0", "AxLS",
                   "Component creating line supports (Winkler or Winkler-Pasternak) for beams, ribs and domain edges.",
                    "AXISVM", "Elements")
        {
        }

        /// <summary>
        /// The registration order fixes the indexes that SolveInstance reads by number (0 is the
        /// line, 9 is the reference ID). Inserting or reordering inputs means updating every
        /// GetData call and the index passed in AppendAdditionalMenuItems.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter_OBSOLETE_V5p0(), "AxLine", "AxL", "AXISVM Line parameter: the place of the support.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddParameter(new AxisDomainParameter(), "AxDomain1", "AxD1", "AxDomain, the support is placed on the edge of this domain. Required only for support types: edge global, edge relative, edge reference.", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddParameter(new AxisDomainParameter(), "AxDomain2", "AxD2", "AxDomain, required if the line support to be placed on the common edge of two domains. It must be empty if only one domain is connected to the support.", GH_ParamAccess.item);
            pManager[2].Optional = true;
            pManager.AddParameter(new ENUM_LineSupportTypeParameter(), "LineSupportType", "LST", "Type of the line support", GH_ParamAccess.item);
            pManager[3].Optional = false;
            pManager.AddParameter(new XYZXXYYZZParameter(), "Stiffnesses", "K", "Stiffnesses of the support. For beam and rib elastic foundation only translational values (x,y,z) is considered, translational: [kN/m/m], rotational: [kNm/rad/m]", GH_ParamAccess.item);
            pManager[4].Optional = false;
            // The registered default of 0.0 means an unwired ShearStiffness gives the plain
            // Winkler support described in the help text.
            pManager.AddNumberParameter("ShearStiffness", "RG", "Shear Stiffness for Pasternaks [kN]. If set to 0, a traditional Winkler support will be created.", GH_ParamAccess.item,0.0);
            pManager[5].Optional = true;
            pManager.AddBooleanParameter("Nonlinearity", "NL", "If true: nonlinear parameters are considered.", GH_ParamAccess.item,false);
            pManager[6].Optional = false;
            pManager.AddParameter(new XYZXXYYZZParameter(), "NonlinType", "NLT", "Type of nonlinearity can be set for in each direction separately, 0=TensionAndCompression, 1=TensionOnly, 2=CompressionOnly. For beam and rib elastic foundation only translational values (x,y,z) are considered.", GH_ParamAccess.item);
            pManager[7].Optional = true;
            pManager.AddParameter(new XYZXXYYZZParameter(), "Resistances", "FM", "Resistance in each direction (Fx,y,z [kN/m] and Mx,y,z [kNm/m]). For beam and rib elastic foundation only Fx,y,z value is considered.", GH_ParamAccess.item);
            pManager[8].Optional = true;
            pManager.AddIntegerParameter("ReferenceID", "RefID", "Reference Index. Only for support type EdgeReference, it must be greater than zero. Reference must be created in AXISVM. Indeces start from 1.", GH_ParamAccess.item);
            pManager[9].Optional = true;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The first argument, 3, is the index of the LineSupportType input registered above,
            // so it must follow that input if the inputs move.
            Converter.AddItem(3, new GH_ENUM_LineSupportType_ValueList(), menu, "Line support types", "linear support types");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineSupportParameter_OBSOLETE_V5p0(), "AXISVM Line Support", "AxLS", "Line support for surfaces and domains.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisLine_OBSOLETE_V5p0 line = new AxisLine_OBSOLETE_V5p0();
            ENUM_LineSupportType type = new ENUM_LineSupportType();
            XYZXXYYZZ Stiffnesses = new XYZXXYYZZ();
            bool NL = false;
            XYZXXYYZZ Nonlinearities = new XYZXXYYZZ();
            XYZXXYYZZ Resistances = new XYZXXYYZZ();
            AxisDomain_OBSOLETE_V5p0 dom1 = new AxisDomain_OBSOLETE_V5p0(), dom2 = new AxisDomain_OBSOLETE_V5p0();
            Int32 referenceIndex = 0;
            double Kg = 0.0;

            if (!DA.GetData(0, ref line)) DA.AbortComponentSolution();
            // The type is derived whenever the input has no wire, even if a value was typed into
            // the parameter itself, because SourceCount is tested as well as GetData. For example,
            // an unwired type with a beam line gives LST_PASTERNAK_BEAM, a rib gives
            // LST_PASTERNAK_RIB and a simple line gives LST_EDGE_GLOB. Any other line type leaves
            // the freshly constructed type value unchanged.
            if (!DA.GetData(3, ref type) || Params.Input[3].SourceCount == 0)
            {
                if (line.Value.lineType.t == ELineType.LT_BEAM)
                    type.Value.t = ELineSupportType.LST_PASTERNAK_BEAM;
                if (line.Value.lineType.t == ELineType.LT_RIB)
                    type.Value.t = ELineSupportType.LST_PASTERNAK_RIB;
                if (line.Value.lineType.t == ELineType.LT_SIMPLELINE)
                    type.Value.t = ELineSupportType.LST_EDGE_GLOB;
            }
            if (!DA.GetData(1, ref dom1))
            {
                // Only the Pasternak beam and rib types may omit the first domain; every other
                // type reports an error when it is missing.
                if(type.Value.t != ELineSupportType.LST_PASTERNAK_BEAM && type.Value.t != ELineSupportType.LST_PASTERNAK_RIB)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Domain(s) need to be defined for the selected line support type.");
            }
            // The second domain is only for a support on the common edge of two domains, so
            // leaving it empty is not an error.
            if (!DA.GetData(2, ref dom2)) { }
            if (!DA.GetData(4, ref Stiffnesses))
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Stiffnesses need to be defined.");
            if (!DA.GetData(5, ref Kg)) { }
            if (!DA.GetData(6, ref NL)) { }
            if (!DA.GetData(7, ref Nonlinearities)) { }
            // Resistances are read first. The error appears only if none came in and at least one
            // of the six nonlinearity components is non-zero. For example, NonlinType
            // (0,0,2,0,0,0) without Resistances reports an error, while all zeros does not. The NL
            // switch is not consulted for this check.
            if (!DA.GetData(8, ref Resistances) && (Nonlinearities.Value.x != 0 || Nonlinearities.Value.y != 0 || Nonlinearities.Value.z != 0 || Nonlinearities.Value.xx != 0 || Nonlinearities.Value.yy != 0 || Nonlinearities.Value.zz != 0))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Define the resistance for nonlinear components.");
            }
            // referenceIndex stays 0 when not supplied, and the input description requires indices
            // starting from 1 for the reference type, hence the error for LST_REFERENCE only.
            if (!DA.GetData(9, ref referenceIndex) && type.Value.t == ELineSupportType.LST_REFERENCE)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Reference ID must be defined for Reference type.");
            }
            // These two checks catch an explicitly chosen Pasternak type that does not match the
            // line; a type derived above always matches the line it came from.
            if (type.Value.t == ELineSupportType.LST_PASTERNAK_BEAM && line.Value.lineType.t != ELineType.LT_BEAM)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Line type must be beam for the selected line support type.");
            if (type.Value.t == ELineSupportType.LST_PASTERNAK_RIB && line.Value.lineType.t != ELineType.LT_RIB)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Line type must be rib for the selected line support type.");

            // Every wrapper is unpacked through Value, so optional inputs that supplied nothing
            // contribute their freshly constructed defaults, and Kg keeps 0.0 when unwired.
            AxisLineSupport_OBSOLETE_V5p0 lineSupport = new AxisLineSupport_OBSOLETE_V5p0(line.Value, type.Value, Stiffnesses.Value, NL, Nonlinearities.Value, Resistances.Value, dom1.Value,dom2.Value, referenceIndex, Kg);

            DA.SetData(0, lineSupport);
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return GrassHopperToAxisVM.Properties.Resource1.ic_AxLineSupport;
            }
        }

        public override Guid ComponentGuid
        {
            // The GUID identifies this component in saved definitions, so it has to stay fixed.
            get { return new Guid("ed2b25d8-7428-40e5-aed2-6f14494affc6"); }
        }

        public override GH_Exposure Exposure
        {
            get
            {
                // Hidden exposure keeps the component off the toolbar while existing definitions
                // can still load it.
                return GH_Exposure.hidden;
            }
        }
    }
}
