/*
 * Builds one AxisNodalSupport from a supported AxisPoint, a support type and a set of
 * type-dependent optional inputs: a line, up to two surfaces, up to two domains, spring
 * characteristics, two references and seismic isolator data. SolveInstance reads every input
 * without checking success and flags wiring where a second surface or domain is connected without
 * the first. It then uses the support type to decide which inputs are passed to SetToIrrelevantIf
 * as irrelevant. None of these checks returns early, so an output is produced even after an error.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Grasshopper.GUI.Gradient;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using Rhino.Geometry;
using GrassHopperToAxisVM.Properties;



namespace GrassHopperToAxisVM
{
    public class GH_NS_Extended : AxGH_Component
    {
        public GH_NS_Extended()
          : base("AXISVM Nodal Support - Extended", "AxNS",
              "Component for Nodal Supports with detailed settings", "AXISVM", "1. Elements")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisPointParameter(), "AxPoint", "AxP", "The AxisPoint which will be supported", GH_ParamAccess.item);
            // The point and the support type are the only inputs that must hold data.
            pManager[0].Optional = false; //necessary

            pManager.AddParameter(new ENUM_NodalSupportTypeParameter(), "SupportType", "ST", "Type of the nodal support.", GH_ParamAccess.item);
            pManager[1].Optional = false; //necessary

            pManager.AddParameter(new AxisLineParameter(), "AxLine", "AxL", "AXISVM Line(s) (structural members) to be considered for Support Types NodalBeamRelative and NodalEdgeRelative (may be of SimpleLine type) to define the nodal support relative to.", GH_ParamAccess.item);
            pManager[2].Optional = true; 
            pManager.AddParameter(new AxisMeshParameter(), "AxSurf1", "AxS1", "AXISVM mesh surface to be considered for Support Type NodalEdgeRelative.", GH_ParamAccess.item);
            pManager[3].Optional = true; 
            pManager.AddParameter(new AxisMeshParameter(), "AxSurf2", "AxS2", "AXISVM mesh surface to be considered as second surface for Support Type NodalEdgeRelative. If this input is also filled, the support will be created in the direction of the bisector of the two surfaces.", GH_ParamAccess.item);
            pManager[4].Optional = true; 
            pManager.AddParameter(new AxisDomainParameter(), "AxDomain1", "AxD1", "AXISVM domain to be considered for Support Type NodalEdgeRelative.", GH_ParamAccess.item);
            pManager[5].Optional = true; 
            pManager.AddParameter(new AxisDomainParameter(), "AxDomain2", "AxD2", "AXISVM domain to be considered as second domain for Support Type NodalEdgeRelative. If this input is also filled, the support will be created in the direction of the bisector of the two domain planes.", GH_ParamAccess.item);
            pManager[6].Optional = true; 
            
            pManager.AddParameter(new XYZXXYYZZParameter_SC(), "SpringChars", "SC", "Spring characteristics or indeces of the spring characteristics to be considered in the nodal support", GH_ParamAccess.item);
            pManager[7].Optional = true;

            pManager.AddParameter(new AxReferenceParameter(), "Reference", "Ref", "Reference or Reference Index, general or X-direction. Only for support type EdgeReference, it must be greater than zero. Connect an AXISVM Reference component or create a reference inside AXISVM and refer to its ID. Indeces start from 1.", GH_ParamAccess.item);
            pManager[8].Optional = true;
            pManager.AddParameter(new AxReferenceParameter(), "ReferenceZ", "RefZ", "Reference or Reference Index. Only for support type Trieder (NodeRelative), it must be greater than zero. Connect an AXISVM Reference component or create a reference inside AXISVM and refer to its ID. Indeces start from 1.", GH_ParamAccess.item);
            pManager[9].Optional = true;

            pManager.AddIntegerParameter("SeismicIsolatorIndex", "SI", "Seismic isolator index (required only for seismic isolator). An applicable spring characteristic must be prepared inside AXISVM and then the ID must be referred here.", GH_ParamAccess.item);
            pManager[10].Optional = true;
            pManager.AddNumberParameter("IsolatorD2", "D2", "Maximum design displacement at ULS [m] (required only for seismic isolator).", GH_ParamAccess.item);
            pManager[11].Optional = true;

            // Runs after all twelve inputs and their Optional flags are registered.
            InitialFillNecessityList();
            
        }
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Index 1 matches the SupportType input.
            Converter.AddItem(1, new GH_ENUM_NodalSupportType_ValueList(), menu, "Nodal support types", "nodal support types");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisNodalSupportParameter(), "AXISVM Nodal Support", "AxNS", "Nodal Supports for AXISVM", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Each local starts as a default-constructed value, so an unwired optional input still
            // hands a default Value to the AxisNodalSupport constructor. The isolator index and D2
            // default to 0 and 0.0.
            AxisPoint axPoint = new AxisPoint();
            AxisLine axLine = new AxisLine();
            AxisMesh axSurf1 = new AxisMesh();
            AxisMesh axSurf2 = new AxisMesh();
            AxisDomain axDomain1 = new AxisDomain();
            AxisDomain axDomain2 = new AxisDomain();
            ENUM_NodalSupportType supportType = new ENUM_NodalSupportType();
            XYZXXYYZZ_SC axSpringChar = new XYZXXYYZZ_SC();
            AxReference reference = new AxReference();
            AxReference referenceZ = new AxReference();
            int seismicIsolatorIndex = 0;
            double isolatorD2 = 0.0;

            // Read failures are ignored; the defaults above simply remain.
            if (!DA.GetData(0, ref axPoint)) { }
            if (!DA.GetData(1, ref supportType)) { }
            if (!DA.GetData(2, ref axLine)) { }
            if (!DA.GetData(3, ref axSurf1)) { }
            if (!DA.GetData(4, ref axSurf2)) { }
            if (!DA.GetData(5, ref axDomain1)) { }
            if (!DA.GetData(6, ref axDomain2)) { }
            if (!DA.GetData(7, ref axSpringChar)) { }
            if (!DA.GetData(8, ref reference)) { }
            if (!DA.GetData(9, ref referenceZ)) { }
            if (!DA.GetData(10, ref seismicIsolatorIndex)) { }
            if (!DA.GetData(11, ref isolatorD2)) { }

            // This checks wiring through SourceCount, not data: a surface wired only into AxSurf2
            // raises this error. Output is still produced afterwards.
            if (Params.Input[3].SourceCount == 0 && Params.Input[4].SourceCount > 0)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxSurface1 requires an input. Either move the input data of AxSurface2 into AxSurface1 or connect an other surface to AxSurface1.");

            // The same rule applies to domains: filling only the second slot is an error.
            if (Params.Input[5].SourceCount == 0 && Params.Input[6].SourceCount > 0)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxDomain1 requires an input. Either move the input data of AxDomain2 into AxDomain1 or connect an other surface to AxDomain1.");



            // Each flag is true when the current support type does not use that input. AxLine is
            // used by edge-relative and beam-relative supports; surfaces and domains are used only
            // by edge-relative supports.
            bool irrelevantLine = supportType.Value.t != AxisVM.ENodalSupportType.NODALSUPPORT_EDGE_RELATIVE & supportType.Value.t != AxisVM.ENodalSupportType.NODALSUPPORT_BEAM_RELATIVE;
            bool irrelevantSurf = supportType.Value.t != AxisVM.ENodalSupportType.NODALSUPPORT_EDGE_RELATIVE;
            bool irrelevantDomain = supportType.Value.t != AxisVM.ENodalSupportType.NODALSUPPORT_EDGE_RELATIVE;
            // Spring characteristics are marked irrelevant only for a seismic isolator, which uses
            // the isolator index and D2 instead.
            bool irrelevantSpringChars = supportType.Value.t == AxisVM.ENodalSupportType.NODALSUPPORT_SEISMIC_ISOLATOR;
            // Reference is used by trieder-relative and edge-reference supports; ReferenceZ only
            // by trieder-relative supports.
            bool irrelevantReference = supportType.Value.t != AxisVM.ENodalSupportType.NODALSUPPORT_TRIEDER_RELATIVE & supportType.Value.t != AxisVM.ENodalSupportType.NODALSUPPORT_EDGE_REFERENCE;
            bool irrelevantReferenceZ = supportType.Value.t != AxisVM.ENodalSupportType.NODALSUPPORT_TRIEDER_RELATIVE;
            bool irrelevantSeismicIsolatorIndex = supportType.Value.t != AxisVM.ENodalSupportType.NODALSUPPORT_SEISMIC_ISOLATOR;
            bool irrelevantIsolatorD2 = supportType.Value.t != AxisVM.ENodalSupportType.NODALSUPPORT_SEISMIC_ISOLATOR;

            // The strings are the Name values given at registration. Example: with a seismic
            // isolator type, every input from AxLine through ReferenceZ is marked irrelevant, and
            // only SeismicIsolatorIndex and IsolatorD2 stay relevant.
            SetToIrrelevantIf("AxLine", irrelevantLine);
            SetToIrrelevantIf("AxSurf1", irrelevantSurf);
            SetToIrrelevantIf("AxSurf2", irrelevantSurf);
            SetToIrrelevantIf("AxDomain1", irrelevantDomain);
            SetToIrrelevantIf("AxDomain2", irrelevantDomain);
            SetToIrrelevantIf("SpringChars", irrelevantSpringChars);
            SetToIrrelevantIf("Reference", irrelevantReference);
            SetToIrrelevantIf("ReferenceZ", irrelevantReferenceZ);
            SetToIrrelevantIf("SeismicIsolatorIndex", irrelevantSeismicIsolatorIndex);
            SetToIrrelevantIf("IsolatorD2", irrelevantIsolatorD2);

            // Every slot's value is passed, including those of inputs just marked irrelevant.
            AxisNodalSupport nodalSupport = new AxisNodalSupport(axPoint.Value, axLine.Value, axSurf1.Value, axSurf2.Value, axDomain1.Value, axDomain2.Value, supportType.Value, axSpringChar.Value, reference.Value, referenceZ.Value, seismicIsolatorIndex, isolatorD2);
            DA.SetData(0, nodalSupport);

        }

        /// <summary>
        /// Quarternary exposure places the component in the fourth group of its tab.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quarternary;

        protected override System.Drawing.Bitmap Icon => Resource1.ic_FixedSupportSpring;

        public override Guid ComponentGuid => new Guid("d02cc84a-e9e9-479a-ade3-7ac1ebd73549");
    }
}
