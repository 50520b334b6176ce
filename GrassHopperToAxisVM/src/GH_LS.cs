/*
 * Builds one AXISVM line support from a line, optional domains, a support type, stiffnesses and
 * optional nonlinear data and reference. SolveInstance reads the inputs by index, so their order
 * in RegisterInputParams must not change. If no type is connected, one is picked from the line's
 * type. Each required-input rule is checked and reported as an error message, and inputs that do
 * not apply to the current settings are flagged by name. The values read are then packed into a
 * single AxisLineSupport output.
 */
using Grasshopper.Kernel;
using System;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using ToolStripMenuItem = System.Windows.Forms.ToolStripMenuItem;

namespace GrassHopperToAxisVM
{
    public class GH_LS : AxGH_Component
    {
        public GH_LS() : base("AXISVM Line Support", "AxLS", "Component creating line supports (Winkler or Winkler-Pasternak) for beams, ribs and domain edges.", "AXISVM", "1. Elements")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // SolveInstance reads these ten inputs by their index (0 to 9), so inserting or
            // reordering a registration here also needs the indices there changed.
            pManager.AddParameter(new AxisLineParameter(), "AxLine", "AxL", "AXISVM Line parameter: the place of the support.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddParameter(new AxisDomainParameter(), "AxDomain1", "AxD1", "AxDomain, the support is placed on the edge of this domain. Required only for support types: edge global, edge relative, edge reference.", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddParameter(new AxisDomainParameter(), "AxDomain2", "AxD2", "AxDomain, required if the line support to be placed on the common edge of two domains. It must be empty if only one domain is connected to the support.", GH_ParamAccess.item);
            pManager[2].Optional = true;
            pManager.AddParameter(new ENUM_LineSupportTypeParameter(), "LineSupportType", "LST", "Type of the line support", GH_ParamAccess.item);
            pManager[3].Optional = false;
            pManager.AddParameter(new XYZXXYYZZParameter(), "Stiffnesses", "K", "Stiffnesses of the support. For beam and rib elastic foundation only translational values (x,y,z) is considered, translational: [kN/m/m], rotational: [kNm/rad/m]", GH_ParamAccess.item);
            pManager[4].Optional = false;
            // Default 0 means that, with nothing connected, the shear stiffness passed on is 0,
            // which the description treats as a plain Winkler support.
            pManager.AddNumberParameter("ShearStiffness", "RG", "Shear Stiffness for Pasternaks [kN]. If set to 0, a traditional Winkler support will be created.", GH_ParamAccess.item, 0);
            pManager[5].Optional = true;
            pManager.AddBooleanParameter("Nonlinearity", "NL", "If true: nonlinear parameters are considered.", GH_ParamAccess.item, false);
            pManager[6].Optional = false;
            pManager.AddParameter(new XYZXXYYZZParameter(), "NonlinType", "NLT", "Type of nonlinearity can be set for in each direction separately, 0=TensionAndCompression, 1=TensionOnly, 2=CompressionOnly. For beam and rib elastic foundation only translational values (x,y,z) are considered.", GH_ParamAccess.item);
            pManager[7].Optional = true;
            pManager.AddParameter(new XYZXXYYZZParameter(), "Resistances", "FM", "Resistance in each direction (Fx,y,z [kN/m] and Mx,y,z [kNm/m]). For beam and rib elastic foundation only Fx,y,z value is considered.", GH_ParamAccess.item);
            pManager[8].Optional = true;
            pManager.AddParameter(new AxReferenceParameter(), "Reference", "Ref", "Reference or Reference Index. Only for support type EdgeReference, it must be greater than zero. Connect an AXISVM Reference component or create a reference inside AXISVM and refer to its ID. Indeces start from 1.", GH_ParamAccess.item);
            pManager[9].Optional = true;
            
            // Called only after all ten inputs exist, so the list it builds covers every input.
            InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The 3 is the index of the LineSupportType input, so the value list added from this
            // menu belongs to that input.
            Converter.AddItem(3, new GH_ENUM_LineSupportType_ValueList(), menu, "Line support types", "linear support types");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineSupportParameter(), "AXISVM Line Support", "AxLS", "Line support for surfaces and domains.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Each input is read into a freshly constructed wrapper, so an input that is not read
            // keeps the wrapper's default Value, and that default is what goes into the support.
            AxisLine line = new AxisLine();
            ENUM_LineSupportType lsuppEnum = new ENUM_LineSupportType();
            XYZXXYYZZ stiffness = new XYZXXYYZZ();
            bool nonlinearity = false;
            XYZXXYYZZ nonlintype = new XYZXXYYZZ();
            XYZXXYYZZ resistance= new XYZXXYYZZ();
            AxisDomain dom1 = new AxisDomain();
            AxisDomain dom2 = new AxisDomain();
            AxReference axredindex = new AxReference();
            double shearStiffness = 0;

            if (!DA.GetData(0, ref line))
            { 

                DA.AbortComponentSolution();
            }
            // The type is defaulted when it cannot be read or has no connected source, and the
            // default follows the line: a beam gets LST_PASTERNAK_BEAM, a rib gets
            // LST_PASTERNAK_RIB and a simple line gets LST_EDGE_GLOB. For any other line type the
            // enum keeps its constructed value.
            if (!DA.GetData(3, ref lsuppEnum) || Params.Input[3].SourceCount == 0)
            {
                if(line.Value.lineType.t == AxisVM.ELineType.LT_BEAM)
                {
                    lsuppEnum.Value.t = AxisVM.ELineSupportType.LST_PASTERNAK_BEAM;
                }
                if (line.Value.lineType.t == AxisVM.ELineType.LT_RIB)
                {
                    lsuppEnum.Value.t = AxisVM.ELineSupportType.LST_PASTERNAK_RIB;
                }
                if (line.Value.lineType.t == AxisVM.ELineType.LT_SIMPLELINE)
                {
                    lsuppEnum.Value.t = AxisVM.ELineSupportType.LST_EDGE_GLOB;
                }
            }
            // A missing first domain is an error for every type except the two Pasternak types for
            // beams and ribs, which sit on the line element itself rather than on a domain edge.
            if (!DA.GetData(1, ref dom1))
            {
                if(lsuppEnum.Value.t != AxisVM.ELineSupportType.LST_PASTERNAK_BEAM &&
                    lsuppEnum.Value.t != AxisVM.ELineSupportType.LST_PASTERNAK_RIB)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Domain(s) need to be defined for the selected line support type.");
            }
            // The second domain is read with no check, because it is only needed for an edge
            // shared by two domains.
            DA.GetData(2, ref dom2);
            if (!DA.GetData(4, ref stiffness))
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Stiffnesses need to be defined.");

            DA.GetData(5, ref shearStiffness);
            DA.GetData(6, ref nonlinearity);

            DA.GetData(7, ref nonlintype);
            // A missing resistance is an error only when at least one nonlinear type component is
            // non-zero. For example, nonlintype x = 1 (tension only) with no resistance gives the
            // error, but all six components at 0 do not. The nonlinearity flag is not part of this
            // check.
            if (!DA.GetData(8, ref resistance)) 
            {
                if(nonlintype.Value.x != 0 ||
                    nonlintype.Value.y != 0 ||
                    nonlintype.Value.z != 0 ||
                    nonlintype.Value.xx != 0 ||
                    nonlintype.Value.yy != 0 ||
                    nonlintype.Value.zz != 0)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Define the resistance for nonlinear components.");
            }
            // The reference is required only for LST_REFERENCE; for other types a missing
            // reference adds no message.
            if (!DA.GetData(9, ref axredindex) )
            {
                if(lsuppEnum.Value.t == AxisVM.ELineSupportType.LST_REFERENCE)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Reference ID must be defined for Reference type.");
            }

            // An explicitly chosen Pasternak type must match the line. A defaulted type already
            // matches, because it was taken from the line type above.
            if(lsuppEnum.Value.t == AxisVM.ELineSupportType.LST_PASTERNAK_BEAM)
                if (!(line.Value.lineType.t == AxisVM.ELineType.LT_BEAM))
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Line type must be beam for the selected line support type.");
            if (lsuppEnum.Value.t == AxisVM.ELineSupportType.LST_PASTERNAK_RIB)
                if (!(line.Value.lineType.t == AxisVM.ELineType.LT_RIB))
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Line type must be rib for the selected line support type.");

            bool isRef= lsuppEnum.Value.t == AxisVM.ELineSupportType.LST_REFERENCE;

            // The strings must match the input names registered above. NonlinType and Resistances
            // are flagged when nonlinearity is off, and Reference is flagged unless the type is
            // the reference type.
            SetToIrrelevantIf("NonlinType", !nonlinearity);
            SetToIrrelevantIf("Resistances", !nonlinearity);
            SetToIrrelevantIf("Reference", !isRef);

            // The support is built even after error messages were added, using whatever values
            // were read or the defaults of their wrappers.
            AxisLineSupport linesupport = new AxisLineSupport(line.Value, lsuppEnum.Value, stiffness.Value, nonlinearity, nonlintype.Value, 
                resistance.Value, dom1.Value, dom2.Value, axredindex.Value, shearStiffness);

            DA.SetData(0, linesupport);
        }

        public override GH_Exposure Exposure => GH_Exposure.quarternary|GH_Exposure.obscure; //obscure, because we phasing out with GH_Support


        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxLineSupport;
            }
        }
        /// <summary>
        /// Grasshopper identifies the component by this GUID, so definitions that were saved with
        /// it depend on it staying the same.
        /// </summary>
        public override Guid ComponentGuid => new Guid("1c4bf55d-d6e8-4122-a7de-03c8c104d57e");
    }
}
