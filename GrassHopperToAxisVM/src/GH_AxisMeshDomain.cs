using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using System.Linq;
using System.Drawing;
using Rhino.Geometry;
using System.Windows.Forms;
using AxisVM;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Builds one AxDomainMeshSettings object from the inputs, registers every non-null domain with
    /// it, and outputs it wrapped in AxMeshSettings.
    /// </summary>
    public class GH_AxisMeshDomain : AxGH_Component
    {
        #region constructor
        /// <summary>
        /// Component to mesh domains in AXISVM.
        /// </summary>
        public GH_AxisMeshDomain()
            : base("AXISVM Domain Mesh", "AxDM", "Component to mesh domains in AXISVM", "AXISVM", "3. Mesh")
        { }
        #endregion

        #region append menu items
        /// <summary>
        /// Indices 0 to 14 are read in the same order in SolveInstance. Adding or reordering inputs
        /// requires matching changes there and in AppendAdditionalMenuItems.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Parameters of the Axis Domain
            // 0 // GETTING INPUT: ONE OR MORE DOMAINS
            pManager.AddParameter(new AxisDomainParameter(), "AxDomains", "AxD", "AXISVM Domains to be meshed with the user-defined settings.", GH_ParamAccess.list);
            pManager[0].Optional = false;

            // 1 // inputting one of the enumerator options
            pManager.AddParameter(new ENUM_DomainMeshGeometryTypeParameter(), "MeshType", "T", "Select the element type(s) to be used in the mesh.", GH_ParamAccess.item);
            pManager[1].Optional = false;

            // 2 // inputting the size of the individual elements
            pManager.AddNumberParameter("ElementSize", "S", "Average mesh element size [m]", GH_ParamAccess.item);
            pManager[2].Optional = false;

            // 3 // point load fitting
            pManager.AddBooleanParameter("FitToPtLoads", "FitPL", "Set to true to fit mesh to point loads.", GH_ParamAccess.item, false);
            pManager[3].Optional = false;

            // 4 // point load threshold values
            pManager.AddNumberParameter("MinPtLoad", "MinPL", "Minimum load to fit the mesh to the load point [kN].", GH_ParamAccess.item);
            // The three minimum-load thresholds are optional and have no default. When they are
            // left empty, the value 0 set in SolveInstance is used.
            pManager[4].Optional = true;

            // 5 // line load fitting
            pManager.AddBooleanParameter("FitToLineLoads", "FitLL", "Set to true to fit mesh to line loads.", GH_ParamAccess.item, false);
            pManager[5].Optional = false;

            // 6 // line load threshold values
            pManager.AddNumberParameter("MinLineLoad", "MinLL", "Minimum load to fit the mesh to the load line [kN/m].", GH_ParamAccess.item);
            pManager[6].Optional = true;

            // 7 // surface load fitting
            pManager.AddBooleanParameter("FitToSurfLoads", "FitSL", "Set to true to fit mesh to surface loads.", GH_ParamAccess.item, false);
            pManager[7].Optional = false;

            // 8 // surface load threshold values
            pManager.AddNumberParameter("MinSurfLoad", "MinSL", "Minimum load to fit the mesh to the load polygon [kN/m2].", GH_ParamAccess.item);
            pManager[8].Optional = true;
            
            // 9 // Column head meshing enabled
            pManager.AddBooleanParameter("AdjustToColumnHead", "CH", "Set to true to adjust mesh to column heads (to enable cutting of moment peaks).", GH_ParamAccess.item, true);
            pManager[9].Optional = false;

            // 10 // contour division method
            pManager.AddParameter(new ENUM_DomainMeshTypeParameter(), "ContourDivision", "Div", "Select the contour division method: uniform or adjusted mesh size.", GH_ParamAccess.item);
            pManager[10].Optional = false;

            // 11 // Level of mesh smoothing
            pManager.AddIntegerParameter("Smoothing", "S", "Set the level of smoothing with an integer in the range of 1 to 6. (Level 6 is the smoothest.)", GH_ParamAccess.item, 2);
            pManager[11].Optional = false;

            // 12 // Mesh only unmeshed domains
            pManager.AddBooleanParameter("MeshOnlyUnmeshed", "UM", "Create mesh only for unmeshed domains.", GH_ParamAccess.item, false);
            // Inputs 12 to 14 are optional but have defaults, so they resolve to false when
            // nothing is connected.
            pManager[12].Optional = true;

            // 13 // Create domain intersect option
            pManager.AddBooleanParameter("DomainIntersect", "DI", "Taken into account only during mesh generation, the intersection lines of domains in different planes will be generated.", GH_ParamAccess.item, false);
            pManager[13].Optional = true;

            // 14 // Keep settings if mesh fails
            pManager.AddBooleanParameter("KeepGuidelines", "KG", "Taken into account only during mesh generation, if some kind of fitting is specified, if there is an error during mesh generation, the generated guide lines will be preserved to help finding potential sources of errors.", GH_ParamAccess.item, false);
            pManager[14].Optional = true;

            
        }

        /// <summary>
        /// Indices 1 and 10 must match the MeshType and ContourDivision inputs so each value list
        /// attaches to the right port.
        /// </summary>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            Converter.AddItem(1, new GH_ENUM_DomainMeshGeometryType_ValueList(), menu, "Domain mesh types", "domain mesh types (triangle, quad, mixed)");
            Converter.AddItem(10, new GH_ENUM_DomainMeshType_ValueList(), menu, "Contour division methods", "contour division methods (uniform or adjusted mesh size)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)

            => pManager.AddParameter(new AxMeshSettingsParameter(), "AXISVM Mesh Settings", "AxMS", "AXISVM settings to generate mesh onto structural members and/or domains.", GH_ParamAccess.item);
        #endregion

        #region solve instance
        /// <summary>
        /// The local initial values mirror the registered defaults. They are used for any optional
        /// input that cannot be read.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {

            //AXISDOMAIN
            List<AxisDomain> domainsToMesh = new List<AxisDomain>();

            //ENUM DOMAINMESHGEOMETRYTYPE
            ENUM_DomainMeshGeometryType meshType = new ENUM_DomainMeshGeometryType();

            // 2 // ELEMENTSIZE
            double elementSizeInput = 0;

            // 3 // point load fitting
            bool fitPointLoads = false;

            // 4 // min fit point load
            double minFitPointLoad = 0;

            // 5 // line load fitting
            bool fitLineLoads = false;

            // 6 // min fit line load
            double minFitLineLoad = 0;

            // 7 // surf load fitting
            bool fitSurfLoads = false;

            // 8 // min fit surf load
            double minFitSurfLoad = 0;

            // 9 // adjust to column heads
            bool adjustToColumnHead = true;

            // 10 // contour division method
            ENUM_DomainMeshType contourDivision = new ENUM_DomainMeshType();
            
            // 11 // Mesh smoothing
            int smoothing = 2;

            // 12 // Mesh only unmeshed domains
            bool meshOnlyUnmeshed = false;

            // 13 // Domain intersect option
            bool domainIntersect = false;

            // 14 // Keep guidelines
            bool keepSettingsUponFail = false;

            /* GRASSHOPPER GET INPUT  */
            if (!DA.GetDataList(0, domainsToMesh))
            {
            }


            // 1 // GRASSHOPPER INPUT FOR ENUM DOMAINMESHGEOMETRYTYPE
            if (!DA.GetData(1, ref meshType))
            {
            }

            // 2 //ELEMENTSIZE grasshopper input
            if (!DA.GetData(2, ref elementSizeInput))
            {
            }

            // 3 // Fit to point loads
            if (!DA.GetData(3, ref fitPointLoads))
            {
            }

            // 4 // min point load value to fit
            if (!DA.GetData(4, ref minFitPointLoad))
            {
            }

            // 5 // Fit to line loads
            if (!DA.GetData(5, ref fitLineLoads))
            {
            }

            // 6 // min line load value to fit
            if (!DA.GetData(6, ref minFitLineLoad))
            {
            }

            // 7 // Fit to surface loads
            if (!DA.GetData(7, ref fitSurfLoads))
            {
            }

            // 8 // min surface load value to fit
            if (!DA.GetData(8, ref minFitSurfLoad))
            {
            }

            // 9 // Adjust to column heads
            if (!DA.GetData(9, ref adjustToColumnHead))
            {
            }

            // 10 // contour division input
            if (!DA.GetData(10, ref contourDivision))
            {
            }

            // 11 // mesh smoothing level
            if (!DA.GetData(11, ref smoothing))
            {
            }

            // 12 // meshonlyunmeshed
            if (!DA.GetData(12, ref meshOnlyUnmeshed))
            {
            }

            // 13 // domain intersect option
            if (!DA.GetData(13, ref domainIntersect))
            {
            }

            // 14 // Keep guidelines
            if (!DA.GetData(14, ref keepSettingsUponFail))
            {
            }
            /* END GET */

            /* GET VALUES OUT OF WRAPPER */
            AxDomainMeshSettings axDomainMeshSettings = new AxDomainMeshSettings()
            {
                meshType = meshType.Value,
                elementSize = elementSizeInput,
                fitToPointLoads = fitPointLoads,
                minPointLoad = minFitPointLoad,
                fitToLineLoads = fitLineLoads,
                minLineLoad = minFitLineLoad,
                fitToSurfaceLoads = fitSurfLoads,
                minSurfaceLoad = minFitSurfLoad,
                contourDivision = contourDivision.Value,
                smoothing = smoothing,
                adjustToColumnHeads = adjustToColumnHead,
                meshOnlyUnmeshed = meshOnlyUnmeshed,
                domainIntersect = domainIntersect,
                keepSettingsUponFail = keepSettingsUponFail
            };

            /* GET VALUES OUT OF WRAPPER */

            List<Structs.AxisMember> axDomains = new List<Structs.AxisMember>();
            // Unwraps each domain to its Structs.AxisMember value and drops null entries. The same
            // member struct type is used for domains and lines.
            foreach (AxisDomain item in domainsToMesh)
            {
                if (item != null)
                {
                    axDomains.Add(item.Value);
                }
            }
            /* END GET */
            
            //if there is nothing to mesh, exit
            if (axDomains.Count == 0)
            {
                // If there are no usable domains, no output is produced. The settings object built
                // above is then discarded without registering any items.
                return;
            }


            // Registration happens only after the empty check, so the output always carries at
            // least one item.
            axDomainMeshSettings.RegisterItems(axDomains);

            // Wrap data in the Wrapper class (AxMeshSettings)
            AxMeshSettings axMeshSettings = new AxMeshSettings { Value = axDomainMeshSettings };

            /* GRASSHOPPER SET TO OUTPUT */
            DA.SetData(0, axMeshSettings);

        }




        #endregion


        #region exposure, icon, GUID
        // The exposure option determines if your component is always available 
        // on your component palette or if it is only available if you select
        // one of it's sub categories. By default, all sub categories are off 
        // so new elements will be only available from the General sub category
        public override GH_Exposure Exposure => GH_Exposure.primary;

        /// <summary>
        /// Icon shown on the canvas and in the toolbar.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxMeshDomain;

        /// <summary>
        /// Grasshopper identifies saved instances by this GUID. Changing it breaks files that
        /// already contain the component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("772d8ab5-15f6-4687-8224-4d8d40b56a19");
        #endregion
    }
}
