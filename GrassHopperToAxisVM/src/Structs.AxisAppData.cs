using System;
using System.Collections.Generic;
using System.Text;
using AxisVM;

// *** Structs.cs ***
//
// This file contains all the structs that are used to carry information between AxisVM and Grasshopper.
// Data in grasshopper is forced to be immutable by using structs instead of classes.
// To ensure the validity of the data that is stored in these structs, only constructors are exposed.

// A list of different structs and their use:
//    - XXData : stores axis information only (only used for storing information in long term)
//                         stored as an object in Grasshopper documents
//    - Axis<TYPE> : stores axis data along with the specific c# object that relates to that data
//                     these exist at the boundries between layers
//    - Ax<TYPE>   : stores only the necessary information of said type for sending to AxisVM
//                     these only exist in holdings lists for the duration of making calls to AxisVM
// The axis data which is carried through by Axis<TYPE> strucs just needs to be a type that can uniquely identify the data.
// These are named 'Axis<TYPE><No Trailing S - For XXData Structs>'
// This generally happens to be an int from the model running AddXX(.. , &ID).
// Other data types such as strings may need to be used for record additionally.

namespace GrassHopperToAxisVM
{
	public partial class Structs
	{
		// A struct which holds a reference to the axis application it was created with/in as well as the data from (or for) that model
		public partial class AxisAppData
		{
			public AxisVMApplication axApp;  // may be null if it has been serialised
			public string ModelFilePath = ""; // never null

			/// <summary>
			/// One instance is created once and returned on every read, so its lists are shared by
			/// every caller of Default. Anything that needs its own lists should take a Clone
			/// first.
			/// </summary>
			public static AxisAppData Default { get; } =
				new AxisAppData { axApp = null, ModelFilePath = "", crsInModel = new List<CrossSectionData>(), matlsInModel = new List<MaterialData>(), xlamPanelsInModel = new List<XLAMPanelData>() };

			// the data in the model
			// NOTE - these dont actually need to be part of the AxisAppData
			// NOTE - these make up a subset of the total sent data - which is wasteful

			// NOTE - its a bit odd for stucts to be modifiable and so a list of structs is in properly - but each struct is never changed - just the List is
			public List<CrossSectionData> crsInModel = new List<CrossSectionData>();
			public List<MaterialData> matlsInModel = new List<MaterialData>();
			public List<XLAMPanelData> xlamPanelsInModel = new List<XLAMPanelData>();

			// temporary lists holding all the data recently sent or being sent to axisvm including generating the definitions used in the API calls (by each component as relevant)
			public List<Structs.CrossSection> crs_sent = new List<Structs.CrossSection>();
			public List<Structs.Material> mat_sent = new List<Structs.Material>();
			public List<Structs.AxXLAMPanel> xlamPanels_sent = new List<Structs.AxXLAMPanel>();
			public List<Structs.AxisPoint> points_sent = new List<Structs.AxisPoint>();
			public List<Structs.AxisLine> lines_sent = new List<Structs.AxisLine>();
			public List<Structs.AxisMesh> meshEdges_sent = new List<Structs.AxisMesh>();
			public List<Structs.AxisMesh> meshSurfaces_sent = new List<Structs.AxisMesh>();
			public List<Structs.AxisMesh> meshDomains_sent = new List<Structs.AxisMesh>();
			public List<Structs.AxisDomain> domains_sent = new List<Structs.AxisDomain>();
			public List<Structs.AxLoadCase> lc_sent = new List<Structs.AxLoadCase>();
			public List<Structs.AxLoadGroup> lg_sent = new List<Structs.AxLoadGroup>();
			public List<Structs.AxLoadCombination> lco_sent = new List<Structs.AxLoadCombination>();
			public List<Structs.AxLoadPanel> lp_sent = new List<Structs.AxLoadPanel>();
			public List<Structs.AxisSupports> supports_sent = new List<Structs.AxisSupports>();
			public List<Structs.AxisNodalSupport> nodalSupports_sent = new List<Structs.AxisNodalSupport>();
			public List<Structs.AxisLineSupport> lineSupports_sent = new List<Structs.AxisLineSupport>();
			public List<Structs.AxisSurfaceSupport> surfaceSupports_sent = new List<Structs.AxisSurfaceSupport>();
			public List<Structs.AxRigidBody> rigidbodies_sent = new List<Structs.AxRigidBody>();
			public List<Structs.AxEdgeConnection> edgeconnections_sent = new List<Structs.AxEdgeConnection>();
			public List<Structs.AxDiaphragm> diaphragms_sent = new List<Structs.AxDiaphragm>();
			public List<Structs.AxLink> links_sent = new List<Structs.AxLink>();
			public List<Structs.AxReference> references_sent = new List<Structs.AxReference>();
			public List<Structs.AxSpringCharacteristics> springChars_sent = new List<Structs.AxSpringCharacteristics>();
			public List<Structs.AxMeshSettings> meshSettings_sent = new List<Structs.AxMeshSettings>();
			public List<Structs.AxStorey> storeys_sent = new List<Structs.AxStorey>();
			public List<Structs.AxisPartFolder> partFolders_sent = new List<Structs.AxisPartFolder>();

			/// <summary>
			/// Only the application is set here. The path starts as an empty string and every list
			/// starts empty from the field initialisers.
			/// </summary>
			public AxisAppData(AxisVMApplication axApp)
			{
				this.axApp = axApp;
			}

			/// <summary>
			/// Used where no application is running yet, for example before one is attached or
			/// after deserialising.
			/// </summary>
			public AxisAppData()
				: this(null)
			{
			}

			/// <summary>
			/// Deep comparison. The application is compared with object.Equals, and the file path
			/// must match, where two null paths count as equal and a single null path does not.
			/// After that, only some of the sent lists are checked, and only by item count. These
			/// are cross-sections, materials, panels, references, spring characteristics, points,
			/// lines, the three mesh lists, domains, rigid bodies, diaphragms and links. Load,
			/// support, edge connection, mesh setting, storey and part folder lists are not
			/// compared.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (obj == null || !GetType().Equals(obj.GetType())) return false;
				var o = (AxisAppData)obj;
				var ok = object.Equals(axApp, o.axApp);
				ok = ok && (!(ModelFilePath != null || o.ModelFilePath != null) || (ModelFilePath != null && o.ModelFilePath != null && ModelFilePath.Equals(o.ModelFilePath)));

				ok = ok && crs_sent.Count == o.crs_sent.Count;
				ok = ok && mat_sent.Count == o.mat_sent.Count;
				ok = ok && xlamPanels_sent.Count == o.xlamPanels_sent.Count;
				ok = ok && references_sent.Count == o.references_sent.Count;
				ok = ok && springChars_sent.Count == o.springChars_sent.Count;

				ok = ok && points_sent.Count == o.points_sent.Count;
				ok = ok && lines_sent.Count == o.lines_sent.Count;
				ok = ok && meshEdges_sent.Count == o.meshEdges_sent.Count;
				ok = ok && meshSurfaces_sent.Count == o.meshSurfaces_sent.Count;
				ok = ok && meshDomains_sent.Count == o.meshDomains_sent.Count;
				ok = ok && domains_sent.Count == o.domains_sent.Count;
				ok = ok && rigidbodies_sent.Count == o.rigidbodies_sent.Count;
				ok = ok && diaphragms_sent.Count == o.diaphragms_sent.Count;
				ok = ok && links_sent.Count == o.links_sent.Count;

				// model data comparison
				var cs = true;
				var ms = true;
				var xs = true;
				if (crsInModel != null
					&& o.crsInModel != null && crsInModel.Count == o.crsInModel.Count)
				{
					for (var i = 0; i < crsInModel.Count; i++)
						cs = cs && CrossSectionData.Equals(crsInModel[i], o.crsInModel[i]);
				}
				if (matlsInModel != null
					&& o.matlsInModel != null && matlsInModel.Count == o.matlsInModel.Count)
				{
					for (var i = 0; i < matlsInModel.Count; i++)
						ms = ms && MaterialData.Equals(matlsInModel[i], o.matlsInModel[i]);
				}
				if (xlamPanelsInModel != null
					&& o.xlamPanelsInModel != null && xlamPanelsInModel.Count == o.xlamPanelsInModel.Count)
				{
					for (var i = 0; i < xlamPanelsInModel.Count; i++)
						xs = xs && XLAMPanelData.Equals(xlamPanelsInModel[i], o.xlamPanelsInModel[i]);
				}
				// Two null lists compare equal, and a null list never equals a non-null one. When
				// both are non-null, the counts must match and the per-element flag set above must hold.
				ok = ok && (!(crsInModel != null || o.crsInModel != null) || (crsInModel != null && o.crsInModel != null && crsInModel.Count == o.crsInModel.Count) && cs);
				ok = ok && (!(matlsInModel != null || o.matlsInModel != null) || (matlsInModel != null && o.matlsInModel != null && matlsInModel.Count == o.matlsInModel.Count) && ms);
				ok = ok && (!(xlamPanelsInModel != null || o.xlamPanelsInModel != null) || (xlamPanelsInModel != null && o.xlamPanelsInModel != null && xlamPanelsInModel.Count == o.xlamPanelsInModel.Count) && xs);

				return ok;
			}

			/// <summary>
			/// Compares the same things as Equals except the sent lists. Two connections to the
			/// same model with the same model data match here even if they have sent different
			/// things. Unlike Equals, model data lists of different lengths match too: the sender
			/// compares its model data, which grows as it sends, with a copy taken before.
			/// </summary>
			public bool ShallowEquals(object obj)
			{
				if (obj == null || !GetType().Equals(obj.GetType())) return false;
				var o = (AxisAppData)obj;
				var ok = object.Equals(axApp, o.axApp);
				ok = ok && (!(ModelFilePath != null || o.ModelFilePath != null) || (ModelFilePath != null && o.ModelFilePath != null && ModelFilePath.Equals(o.ModelFilePath)));

				// model data comparison
				var cs = true;
				var ms = true;
				var xs = true;
				if (crsInModel != null
					&& o.crsInModel != null && crsInModel.Count == o.crsInModel.Count)
				{
					for (var i = 0; i < crsInModel.Count; i++)
						cs = cs && CrossSectionData.Equals(crsInModel[i], o.crsInModel[i]);
				}
				if (matlsInModel != null
					&& o.matlsInModel != null && matlsInModel.Count == o.matlsInModel.Count)
				{
					for (var i = 0; i < matlsInModel.Count; i++)
						ms = ms && MaterialData.Equals(matlsInModel[i], o.matlsInModel[i]);
				}
				if (xlamPanelsInModel != null
					&& o.xlamPanelsInModel != null && xlamPanelsInModel.Count == o.xlamPanelsInModel.Count)
				{
					for (var i = 0; i < xlamPanelsInModel.Count; i++)
						xs = xs && XLAMPanelData.Equals(xlamPanelsInModel[i], o.xlamPanelsInModel[i]);
				}
				ok = ok && (!(crsInModel != null || o.crsInModel != null) || (crsInModel != null && o.crsInModel != null) && cs);
				ok = ok && (!(matlsInModel != null || o.matlsInModel != null) || (matlsInModel != null && o.matlsInModel != null) && ms);
				ok = ok && (!(xlamPanelsInModel != null || o.xlamPanelsInModel != null) || (xlamPanelsInModel != null && o.xlamPanelsInModel != null) && xs);

				return ok;
			}

			/// <summary>
			/// Every instance returns the same hash, so this always agrees with both Equals and
			/// ShallowEquals. Hashed collections of these objects fall back to comparing with
			/// Equals on every lookup.
			/// </summary>
			public override int GetHashCode()
			{
				// does not cover the data structs
				return 1;
			}

			/// <summary>
			/// Every list is rebuilt and each non-null item is cloned, so changes to the copy's
			/// lists or items do not reach this instance. Null items stay null in the copy.
			/// </summary>
			public AxisAppData Clone()
			{
				// ConvertAll needs non-null source lists. Any of these lists that has been set to
				// null will throw here.
				var crs_inmodel = crsInModel.ConvertAll((x) => x?.Clone());
				var mat_inmodel = matlsInModel.ConvertAll((x) => x?.Clone());
				var xps_inmodel = xlamPanelsInModel.ConvertAll((x) => x?.Clone());
				var crsClone = crs_sent.ConvertAll((x) => x?.Clone());
				var matClone = mat_sent.ConvertAll((x) => x?.Clone());
				var xlamClone = xlamPanels_sent.ConvertAll((x) => x?.Clone());
				// The cast narrows each clone back to the element type of the target list.
				var pointsClone = points_sent.ConvertAll((x) => (x?.Clone()) as Structs.AxisPoint);
				var linesClone = lines_sent.ConvertAll((x) => (x?.Clone()) as Structs.AxisLine);
				var meshEdgsClone = meshEdges_sent.ConvertAll((x) => (x?.Clone()) as Structs.AxisMesh);
				var meshSrfsClone = meshSurfaces_sent.ConvertAll((x) => (x?.Clone()) as Structs.AxisMesh);
				var meshDomsClone = meshDomains_sent.ConvertAll((x) => (x?.Clone()) as Structs.AxisMesh);
				var domainsClone = domains_sent.ConvertAll((x) => (x?.Clone()) as Structs.AxisDomain);
				var lcClone = lc_sent.ConvertAll((x) => x?.Clone());
				var lgClone = lg_sent.ConvertAll((x) => x?.Clone());
				var lcoClone = lco_sent.ConvertAll((x) => x?.Clone());
				var lpClone = lp_sent.ConvertAll((x) => x?.Clone());
				var supportsClone = supports_sent.ConvertAll((x) => x?.Clone());
				var nodalSupportsClone = nodalSupports_sent.ConvertAll((x) => x?.Clone());
				var lineSupportsClone = lineSupports_sent.ConvertAll((x) => x?.Clone());
				var surfaceSupportsClone = surfaceSupports_sent.ConvertAll((x) => x?.Clone());
				var rigBsClone = rigidbodies_sent.ConvertAll((x) => x?.Clone());
				var edgeConClone = edgeconnections_sent.ConvertAll((x) => x?.Clone());
				var diaphrgsClone = diaphragms_sent.ConvertAll((x) => x?.Clone());
				var linksClone = links_sent.ConvertAll((x) => x?.Clone());
				var refsClone = references_sent.ConvertAll((x) => x?.Clone());
				var sprClone = springChars_sent.ConvertAll((x) => x?.Clone());
				var meshsettClone = meshSettings_sent.ConvertAll((x) => x?.Clone());
				var storeyClone = storeys_sent.ConvertAll((x) => x?.Clone());
				var partClone = partFolders_sent.ConvertAll((x) => x?.Clone());
				// The application reference is passed on as is and not copied, so the clone talks
				// to the same running application.
				var ax = new AxisAppData(axApp)
				{
					ModelFilePath = ModelFilePath == null ? null : string.Copy(ModelFilePath),
					crsInModel = crs_inmodel,
					matlsInModel = mat_inmodel,
					xlamPanelsInModel = xps_inmodel,
					crs_sent = crsClone,
					mat_sent = matClone,
					xlamPanels_sent = xlamClone,
					points_sent = pointsClone,
					lines_sent = linesClone,
					meshEdges_sent = meshEdgsClone,
					meshSurfaces_sent = meshSrfsClone,
					meshDomains_sent = meshDomsClone,
					domains_sent = domainsClone,
					lc_sent = lcClone,
					lg_sent = lgClone,
					lco_sent = lcoClone,
					lp_sent = lpClone,
					supports_sent = supportsClone,
					nodalSupports_sent = nodalSupportsClone,
					lineSupports_sent = lineSupportsClone,
					surfaceSupports_sent = surfaceSupportsClone,
					rigidbodies_sent = rigBsClone,
					edgeconnections_sent = edgeConClone,
					diaphragms_sent = diaphrgsClone,
					links_sent = linksClone,
					references_sent = refsClone,
					meshSettings_sent = meshsettClone,
					springChars_sent = sprClone,
					storeys_sent = storeyClone,
					partFolders_sent = partClone
				};
				return ax;
			}

			public override string ToString()
			{
				var b = new StringBuilder();

				// A null path and an empty path both print as a dash, so the summary cannot tell
				// them apart.
				if (ModelFilePath != null && ModelFilePath != "") b.Append("File path: " + ModelFilePath + "\n");
				else b.Append("File path: - \n");

				return b.ToString();
			}
		}
	}
} // namespace GrassHopperToAxisVM
