/*
 * Sends Grasshopper-side structural data into an AxisVM model through its COM collections, and
 * records the indices and UIDs the model hands back. Initialize must run first: it starts the
 * application, waits until it reports loaded, opens or creates a model and caches the collection
 * handles (axNodes, axLines, axLinkElements and so on) that every other method here uses. The line
 * helpers each fill one RLineAttr_V161 record by reference, and SetLineExtended delegates releases
 * and eccentricity to smaller helpers. The UID helpers translate between model indices and UIDs so
 * stored member references can be remapped to current indices. Problems are collected in errorList
 * through AddError instead of being thrown.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using System.Windows.Forms;
using System.Threading;
using System.Linq;
using System.IO;
using GrassHopperToAxisVM;
using AxisVM;
using Rhino.Geometry;
using Grasshopper.Documentation;
using GH_IO;
using GH_IO.Serialization;
using Grasshopper.Kernel.Types;
using Grasshopper;
using Rhino.Geometry.Collections;
using Rhino.DocObjects.Custom;
using static GrassHopperToAxisVM.Structs;
using GH_IO.Types;

namespace GrassHopperToAxisVM
{
  public partial class GrassHopperToAxisVMComponent_OBSOLETE_V7p2 : AxGH_Component
  {
    /// <summary>
    /// Collects one point per outline segment and per hole segment for every domain that has a
    /// non-empty, closed outline. It converts them to RPoint3d and sets the coordinates of the
    /// nodes in ids with a single bulk call. Points are flattened in domain order, with outline
    /// points before hole points. Skipped domains contribute nothing, so ids has to follow that
    /// same order.
    /// </summary>
    public void DrawDomains_JP(List<AxisDomain> lista, Array ids)
    {
      List<RPoint3d> pts = new List<RPoint3d>();

      foreach (var dom in lista)
      {
        //Domains with an empty or open outline get no nodes
        if (dom.Value.polyline.Count == 0 || !Converter.IsClosedCurveList(dom.Value.polyline))
        {
          continue;
        }
        // Only segment start points are taken, so a closed outline gives each vertex once; a
        // rectangle of four segments yields four points.
        List<Rhino.Geometry.Point3d> points = new List<Rhino.Geometry.Point3d>();
        foreach (var pl in dom.Value.polyline)//go through the polylines of the faces, both inner and outer.
        {
          points.Add(pl.PointAtStart);
        }
        foreach (var holes in dom.Value.holes)//get the points of holes
        {
          // A hole with three segments contributes its three segment start points, appended after
          // the outline points of the same domain.
          for (int i = 0; i < holes.SegmentCount; i++)
          {
            points.Add(holes.SegmentCurve(i).PointAtStart);
          }
        }
        RPoint3d[] pg = new RPoint3d[points.Count];
        int indx = 0;
        foreach (var p in points)
        {
          // Each slot gets a new RPoint3d before its coordinates are copied field by field.
          pg[indx] = new RPoint3d();
          pg[indx].x = p.X;
          pg[indx].y = p.Y;
          pg[indx].z = p.Z;
          indx++;
        }
        pts.AddRange(pg);
      }

      //Creating the necessary nodes:
      axNodes.BulkSetNodeCoord(ids, pts.ToArray());
    }

    /// <summary>
    /// Turns the line's material and cross-section definitions into model indices through GenMat
    /// and GenCrs, then fills the structural fields of attr. Cables get only their type. Other
    /// types are filled only when both the material and the start section resolved to positive
    /// indices. Otherwise an error is recorded and attr keeps whatever it held.
    /// </summary>
    private void SetLineExtended(Structs.AxisLine lista_x, ref RLineAttr_V161 attr)
    {
      int matko = -1;
      int crsStart = -1;
      int crsEnd = -1;
      // Material and start section are resolved together, and only when the line has at least one
      // AxisVM id; if either definition is missing, both indices stay -1.
      if (lista_x.axisid_line.Count >= 1 && lista_x.material != null && lista_x.crs_start != null)
      {
        matko = lista_x.material.GenMat(this);
        crsStart = lista_x.crs_start.GenCrs(this);
      }

      if ((lista_x.axisid_line.Count >= 1 && lista_x.crs_end != null) && (!lista_x.crs_end.Equals(lista_x.crs_start)))
      {
        crsEnd = lista_x.crs_end.GenCrs(this);
      }

      #region Type checking
      // If crs_start is null, matko also stays -1, so the borrowed end section still leads to the
      // error branch unless the line is a cable.
      if (!(crsStart > 0)) crsStart = crsEnd;//No start cross-section, use end
      if (!(crsEnd > 0)) crsEnd = crsStart;//No end cross-section, use start
      #endregion

      // A cable needs no material or section, so only its type is set here.
      if (lista_x.lineType.t == ELineType.LT_CABLE)
      {
        attr.LineType = ELineType.LT_CABLE;
      }
      else if (matko > 0 && crsStart > 0)
      {
        // The line type is copied only in this branch, so a failed lookup leaves attr.LineType
        // unchanged.
        attr.LineType = lista_x.lineType.t;
        attr.MaterialIndex = matko;
        attr.EndCrossSectionIndex = crsEnd;
        attr.StartCrossSectionIndex = crsStart;
        // A missing orientation defaults to MLXO_LINE.
        attr.LocalXOrientation = lista_x.localXOrientation == null ? EMemberLocXOrientation.MLXO_LINE : lista_x.localXOrientation.t;
        SetLineReleases(lista_x, ref attr);
        // Lines that are not beams leave Beam7DOF as it was in attr.
        if (attr.LineType == ELineType.LT_BEAM) attr.Beam7DOF = lista_x.beam7DOF ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;//It's a LongBool!
        SetLineEccentricity(lista_x.eccentricity, ref attr);
        // The truss type is only read for trusses; other types never touch lista_x.trussType.
        if (attr.LineType == ELineType.LT_TRUSS) attr.TrussType = lista_x.trussType.t;
        attr.ContourColor = lista_x.contourcolor;
        attr.MaterialColor = lista_x.materialcolor;

        // Only the first AxisVM id of each attached domain is used.
        if (lista_x.domain1 != null && lista_x.domain1.axisid_domain.Count > 0)
        {
          attr.Domain1 = lista_x.domain1.axisid_domain[0];
        }
        if (lista_x.domain2 != null && lista_x.domain2.axisid_domain.Count > 0)
        {
          attr.Domain2 = lista_x.domain2.axisid_domain[0];
        }

        // A value of -1 marks an unset service class or kdef, and fixed defaults replace it; any
        // other value is passed through unchanged.
        if (lista_x.serviceClass == -1) attr.ServiceClass = 2;
        else attr.ServiceClass = lista_x.serviceClass;
        if (lista_x.kdef == -1) attr.kdef = 0.8;
        else attr.kdef = lista_x.kdef;
        attr.kx = lista_x.kx;

        // A missing reference, or one without a positive id, is written as 0.
        if (lista_x.reference != null && lista_x.reference.axisid > 0) attr.Reference = lista_x.reference.axisid;
        else attr.Reference = 0;

        attr.Resistance = lista_x.resistance;
      }
      else
      {
        // The error is collected, not thrown, so processing continues with the next line.
        AddError(null, "Line", "Line Type is set, but no Material and/or Cross-Section have been selected.", "");
      }
    }

    /// <summary>
    /// New release records replace any existing ones before they are filled, so no release data
    /// from an earlier use of attr survives.
    /// </summary>
    private void SetLineReleases(Structs.AxisLine lista_x, ref RLineAttr_V161 attr)
    {
      attr.StartRelease = new RReleases_V161();
      attr.EndRelease = new RReleases_V161();
      FillRelease(lista_x.start_release, ref attr.StartRelease);
      FillRelease(lista_x.end_release, ref attr.EndRelease);
    }

    /// <summary>
    /// Fills all seven components the same way: the release type is copied, and the function id is
    /// used only when positive. For example, a func.axisid of -1 becomes 0.
    /// </summary>
    private static void FillRelease(Structs.AxReleases releases, ref RReleases_V161 release)
    {
      release.x = new RRelease_V161() { FunctionId = releases.x.func.axisid > 0 ? releases.x.func.axisid : 0, ReleaseType = releases.x.release.t };
      release.y = new RRelease_V161() { FunctionId = releases.y.func.axisid > 0 ? releases.y.func.axisid : 0, ReleaseType = releases.y.release.t };
      release.z = new RRelease_V161() { FunctionId = releases.z.func.axisid > 0 ? releases.z.func.axisid : 0, ReleaseType = releases.z.release.t };
      release.xx = new RRelease_V161() { FunctionId = releases.xx.func.axisid > 0 ? releases.xx.func.axisid : 0, ReleaseType = releases.xx.release.t };
      release.yy = new RRelease_V161() { FunctionId = releases.yy.func.axisid > 0 ? releases.yy.func.axisid : 0, ReleaseType = releases.yy.release.t };
      release.zz = new RRelease_V161() { FunctionId = releases.zz.func.axisid > 0 ? releases.zz.func.axisid : 0, ReleaseType = releases.zz.release.t };
      release.ew = new RRelease_V161() { FunctionId = releases.ew.func.axisid > 0 ? releases.ew.func.axisid : 0, ReleaseType = releases.ew.release.t };
    }

    /// <summary>
    /// A null eccentricity leaves attr untouched. Otherwise the type, alignment, auto-eccentricity
    /// and group fields are copied. Only the local y and z offsets are taken; x is fixed at 0 at
    /// both ends.
    /// </summary>
    private void SetLineEccentricity(Structs.AxLineEccentricity ecc, ref RLineAttr_V161 attr)
    {
      if (ecc == null) return;
      attr.StartEccentricityType = ecc.startEccentricityType.t;
      attr.EndEccentricityType = ecc.endEccentricityType.t;
      attr.StartAlignementPoint = ecc.startAlignmentPoint.t;
      attr.EndAlignementPoint = ecc.endAlignmentPoint.t;
      attr.RibAutoEccentricityType = ecc.aeType.t;
      attr.StartEccentricity = new RPoint3d();
      attr.StartEccentricity.x = 0;
      attr.StartEccentricity.y = ecc.startEccentricity_Y;
      attr.StartEccentricity.z = ecc.startEccentricity_Z;
      attr.EndEccentricity = new RPoint3d();
      attr.EndEccentricity.x = 0;
      attr.EndEccentricity.y = ecc.endEccentricity_Y;
      attr.EndEccentricity.z = ecc.endEccentricity_Z;
      attr.EccGroupIndex = ecc.eccGroupIndex;

      if (ecc.startRefLine != null && ecc.startRefLine.axisid_line.Count > 0)
      {
        attr.StartRefLine = ecc.startRefLine.axisid_line[0];
      }
      attr.RefStartAlignementPoint = ecc.refStartAlignmentPoint.t;

      if (ecc.endRefLine != null && ecc.endRefLine.axisid_line.Count > 0)
      {
        attr.EndRefLine = ecc.endRefLine.axisid_line[0];
      }
      attr.RefEndAlignementPoint = ecc.refEndAlignmentPoint.t;

      // Each end gets a fresh REccReleases before FillEccReleaseData writes into it by reference.
      attr.StartEccRelease = new REccReleases();
      FillEccReleaseData(ecc.startEccRelease, ref attr.StartEccRelease);
      attr.EndEccRelease = new REccReleases();
      FillEccReleaseData(ecc.endEccRelease, ref attr.EndEccRelease);
    }

    private void FillEccReleaseData(AxEccReleases ecc, ref REccReleases eccRelease)
    {
      eccRelease.x = ecc.x.t;
      eccRelease.y = ecc.y.t;
      eccRelease.z = ecc.z.t;
      eccRelease.xx = ecc.xx.t;
      eccRelease.yy = ecc.yy.t;
      eccRelease.zz = ecc.zz.t;
      eccRelease.PosType = ecc.posType.t;
      // With RPT_Auto the position is not copied, so Pos keeps the value of the fresh record
      // created in SetLineEccentricity.
      if (eccRelease.PosType != EReleasePosType.RPT_Auto) eccRelease.Pos = ecc.pos;
    }

    /// <summary>
    /// Fills only type, orientation and gap parameters; no material or cross-section is resolved
    /// for gaps.
    /// </summary>
    private void SetLineGap(Structs.AxisLine settings, ref RLineAttr_V161 attr)
    {
      attr.LineType = settings.lineType.t;
      attr.LocalXOrientation = settings.localXOrientation == null ? EMemberLocXOrientation.MLXO_LINE : settings.localXOrientation.t;
      attr.GapType = settings.gapType.t;
      attr.ActiveStiffness = settings.activeStiffness;
      attr.InactiveStiffness = settings.inactiveStiffness;
      attr.InitialOpening = settings.initialOpening;
    }

    /// <summary>
    /// A seismic isolator gets its isolator index and D2 value. Every other spring direction gets
    /// six spring-characteristic ids instead.
    /// </summary>
    private void SetLineSpring(Structs.AxisLine settings, ref RLineAttr_V161 attr)
    {
      attr.LineType = settings.lineType.t;
      attr.SpringType = settings.springType.t;

      if (attr.SpringType == ESpringDirection.ESD_SEISMIC_ISOLATOR)
      {
        attr.SeismicIsolatorIndex = settings.seismicIsolatorIndex;
        attr.IsolatorD2 = settings.isolatorD2;
      }
      else
      {
        attr.SpringCharacteristics = new RSpringCharacteristics();

        // Each direction uses the characteristic's id only when positive, otherwise 0; an unsent
        // characteristic with axisid -1 becomes 0.
        attr.SpringCharacteristics.x = (settings.springCharacteristics.scX.axisid > 0) ? settings.springCharacteristics.scX.axisid : 0;
        attr.SpringCharacteristics.y = (settings.springCharacteristics.scY.axisid > 0) ? settings.springCharacteristics.scY.axisid : 0;
        attr.SpringCharacteristics.z = (settings.springCharacteristics.scZ.axisid > 0) ? settings.springCharacteristics.scZ.axisid : 0;
        attr.SpringCharacteristics.xx = (settings.springCharacteristics.scXX.axisid > 0) ? settings.springCharacteristics.scXX.axisid : 0;
        attr.SpringCharacteristics.yy = (settings.springCharacteristics.scYY.axisid > 0) ? settings.springCharacteristics.scYY.axisid : 0;
        attr.SpringCharacteristics.zz = (settings.springCharacteristics.scZZ.axisid > 0) ? settings.springCharacteristics.scZZ.axisid : 0;
      }
    }

    /// <summary>
    /// Remaps each member's stored UIDs to current model indices and replaces its index lists. UIDs
    /// not found in the model are dropped, so a list can come back shorter than its UID list.
    /// Members are changed in place, and the same list is returned.
    /// </summary>
    public List<AxisMember> UpdateIDs(List<AxisMember> source)
    {
      foreach (AxisMember m in source)
      {
        List<int> points = GetPointIDsFromUIDs(m.axisUID_point);
        List<int> lines = GetLineIDsFromUIDs(m.axisUID_line);
        List<int> msurf = GetMeshSurfaceIDsFromUIDs(m.axisUID_meshSurface);
        List<int> doms = GetDomainIDsFromUIDs(m.axisUID_domain);
        List<int> membid = GetMemberIDsFromUIDs(m.axisUID_member);

        // Clearing before adding keeps repeated calls from piling up duplicate indices.
        m.ClearPointIDs();
        m.ClearLineIDs();
        m.ClearMeshSurfaceIDs();
        m.ClearDomainIDs();
        m.ClearMemberIDs();

        m.AddPointIDs(points.ToArray());
        m.AddLineIDs(lines.ToArray());
        m.AddMeshSurfaceIDs(msurf.ToArray());
        m.AddDomainIDs(doms.ToArray());
        m.AddMemberIDs(membid.ToArray());
      }
      return source;

    }

    /// <summary>
    /// Empties only the index lists; the UIDs stay, so UpdateIDs can rebuild the indices later.
    /// </summary>
    public List<AxisMember> ClearIDs(List<AxisMember> source)
    {
      foreach (AxisMember m in source)
      {
        m.ClearPointIDs();
        m.ClearLineIDs();
        m.ClearMeshSurfaceIDs();
        m.ClearDomainIDs();
        m.ClearMemberIDs();
      }
      return source;
    }

    /// <summary>
    /// Empties only the UID lists and leaves the index lists as they are.
    /// </summary>
    public List<AxisMember> ClearUIDs(List<AxisMember> source)
    {
      foreach (AxisMember m in source)
      {
        m.ClearPointUIDs();
        m.ClearLineUIDs();
        m.ClearMeshSurfaceUIDs();
        m.ClearDomainUIDs();
        m.ClearMemberUIDs();
      }
      return source;
    }

    /// <summary>
    /// Returns one UID per element of input, in order; a null array gives an empty list. Each
    /// element is cast to int by the foreach.
    /// </summary>
    public List<int> GetPointUIDs(Array input)
    {
      List<int> uids = new List<int>();
      if (input != null)
      {
        foreach (int id in input)
        {
          uids.Add(axNodes.get_UID(id));
        }
      }
      return uids;
    }

    /// <summary>
    /// Looks up each UID's current index. Results that are not positive are skipped, so an unknown
    /// UID simply disappears from the output. The lookup is called twice per UID.
    /// </summary>
    public List<int> GetPointIDsFromUIDs(List<int> input)
    {
      List<int> ids = new List<int>();
      foreach (int uid in input)
      {
        if (axNodes.get_IndexOfUID(uid) > 0)
        {
          ids.Add(axNodes.get_IndexOfUID(uid));
        }
      }

      return ids;
    }

    /// <summary>
    /// Same index-to-UID mapping as GetPointUIDs, against the line collection.
    /// </summary>
    public List<int> GetLineUIDs(Array input)
    {
      List<int> uids = new List<int>();
      if (input != null)
      {
        foreach (int id in input)
        {
          uids.Add(axLines.get_UID(id));
        }
      }
      return uids;
    }

    /// <summary>
    /// Same filtering as GetPointIDsFromUIDs: unknown line UIDs are dropped, not reported.
    /// </summary>
    public List<int> GetLineIDsFromUIDs(List<int> input)
    {
      List<int> ids = new List<int>();
      foreach (int uid in input)
      {
        if (axLines.get_IndexOfUID(uid) > 0)
        {
          ids.Add(axLines.get_IndexOfUID(uid));
        }
      }

      return ids;
    }

    /// <summary>
    /// Same mapping as GetPointUIDs, against the surface collection.
    /// </summary>
    public List<int> GetMeshSurfaceUIDs(Array input)
    {
      List<int> uids = new List<int>();
      if (input != null)
      {
        foreach (int id in input)
        {
          uids.Add(axSurfaces.get_UID(id));
        }
      }
      return uids;
    }

    /// <summary>
    /// Surface UIDs without a positive index are dropped.
    /// </summary>
    public List<int> GetMeshSurfaceIDsFromUIDs(List<int> input)
    {
      List<int> ids = new List<int>();
      foreach (int uid in input)
      {
        if (axSurfaces.get_IndexOfUID(uid) > 0)
        {
          ids.Add(axSurfaces.get_IndexOfUID(uid));
        }
      }

      return ids;
    }

    /// <summary>
    /// Same mapping as GetPointUIDs, against the domain collection.
    /// </summary>
    public List<int> GetDomainUIDs(Array input)
    {
      List<int> uids = new List<int>();
      if (input != null)
      {
        foreach (int id in input)
        {
          uids.Add(axDomains.get_UID(id));
        }
      }
      return uids;
    }

    /// <summary>
    /// Domain UIDs without a positive index are dropped.
    /// </summary>
    public List<int> GetDomainIDsFromUIDs(List<int> input)
    {
      List<int> ids = new List<int>();
      foreach (int uid in input)
      {
        if (axDomains.get_IndexOfUID(uid) > 0)
        {
          ids.Add(axDomains.get_IndexOfUID(uid));
        }
      }

      return ids;
    }

    /// <summary>
    /// Member UIDs without a positive index are dropped; there is no matching index-to-UID helper
    /// for members here.
    /// </summary>
    public List<int> GetMemberIDsFromUIDs(List<int> input)
    {
      List<int> ids = new List<int>();
      foreach (int uid in input)
      {
        if (axMembers.get_IndexOfUID(uid) > 0)
        {
          ids.Add(axMembers.get_IndexOfUID(uid));
        }
      }

      return ids;
    }

    /// <summary>
    /// Appends to errorList and does nothing else, so callers keep running after an error. The
    /// error enum may be null, as many callers here pass.
    /// </summary>
    public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
    {
      errorList.Add(new AXISVMError(error, parameter, mainMessage, extMessage));
    }

    #region AxisVM Integration Methods

    /// <summary>
    /// The order is required: the model needs a loaded application, and the cached collections need
    /// the model. Existing counts and UIDs are read only when a filename is given.
    /// </summary>
    public void Initialize(string filename)
    {
      InitializeAxisVMApplication();
      CheckLoadingOfAxisVMApplication();
      LoadModel(filename);
      InitializeModelContents();

      if (filename != null) FillModelData();
    }

    /// <summary>
    /// The application is started hidden and is not closed automatically on the last release; the
    /// handle is stored both in appData and in axApp.
    /// </summary>
    private void InitializeAxisVMApplication()
    {
      appData = new Structs.AxisAppData();
      appData.axApp = new AxisVM.AxisVMApplicationClass()
      {
        CloseOnLastReleased = ELongBoolean.lbFalse,
        AskCloseOnLastReleased = ELongBoolean.lbTrue,
        Visible = ELongBoolean.lbFalse
      };
      axApp = appData.axApp;
    }

    /// <summary>
    /// Polls every 100 ms with no timeout, so this blocks until the application reports Loaded.
    /// </summary>
    private void CheckLoadingOfAxisVMApplication()
    {
      while (!(axApp.Loaded == ELongBoolean.lbTrue))
      {
        System.Threading.Thread.Sleep(100);

      }
    }

    /// <summary>
    /// An existing file is loaded into the first model slot. Otherwise a new model is created and,
    /// if a filename is given, saved there. Only the new-model branch resets the material, section,
    /// error, ID and sent lists. Loading a file leaves them as they were.
    /// </summary>
    private void LoadModel(string filename)
    {
      axModels = axApp.Models;
      if (File.Exists(filename))
      {
        axModel = axModels[1];
        ELongBoolean load = axModel.LoadFromFile(filename);
        // On a failed load only a warning is shown, and ModelFilePath is not updated.
        if (load == ELongBoolean.lbFalse)
          AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM model could not be loaded. Double-check the file path, please.");
        else
        {
          appData.ModelFilePath = filename;
        }
      }
      else
      {
        // New returns the index of the created model, which is then used to fetch it.
        axModel = axModels[axModels.New()];
        if (filename != null && filename != "")
        {
          ELongBoolean saveOk = axModel.SaveToFile(filename, ELongBoolean.lbFalse);
          if (saveOk == ELongBoolean.lbFalse) AddError(null, "Save model", "Model could not be saved to " + filename + ".", "");
          else appData.ModelFilePath = filename;

        }
        // A null or empty filename is recorded as an empty path.
        if (filename == null || filename == "") appData.ModelFilePath = "";
        // These caches describe model contents, so a new empty model starts with none.
        appData.matlsInModel.Clear();
        appData.crsInModel.Clear();
        appData.xlamPanelsInModel.Clear();
        errorList.Clear();
        pointIDs.Clear();
        lineIDs.Clear();
        lineIDsAll.Clear();
        meshSurfaceIDs.Clear();
        domainIDs.Clear();
        pointUIDs.Clear();
        lineUIDs.Clear();
        lineUIDsAll.Clear();
        meshSurfaceUIDs.Clear();
        domainUIDs.Clear();


        points_sent.Clear();
        lines_sent.Clear();
        meshSurfaces_sent.Clear();
        meshDomains_sent.Clear();
        meshEdges_sent.Clear();
        lc_sent.Clear();
        lg_sent.Clear();
        lco_sent.Clear();
        lp_sent.Clear();
        domains_sent.Clear();
        supports_sent.Clear();
        rigidbodies_sent.Clear();
        edgeconnections_sent.Clear();
        diaphragms_sent.Clear();
        references_sent.Clear();
        links_sent.Clear();
        springChars_sent.Clear();
        meshSettings_sent.Clear();
        storeys_sent.Clear();
      }
    }

    /// <summary>
    /// Caches handles to the model's collections for the other methods. It also sets
    /// NodeBreaksUnmeshedMember to false on every call.
    /// </summary>
    private void InitializeModelContents()
    {
      axNodes = axModel.Nodes;
      axLines = axModel.Lines;
      axMembers = axModel.Members;
      axMaterials = axModel.Materials;
      axCrossSections = axModel.CrossSections;
      axLoads = axModel.Loads;
      axLoadcases = axModel.LoadCases;
      axNodalSupports = axModel.NodalSupports;
      axNodesSupports = axModel.NodesSupports;
      axSurfaces = axModel.Surfaces;
      axCalculation = axModel.Calculation;
      axWindows = axModel.Windows;
      axDomains = axModel.Domains;
      axLoadGroups = axModel.LoadGroups;
      axLoadCombinations = axModel.LoadCombinations;
      axLineSupports = axModel.LineSupports;
      axDomainSupports = axModel.DomainSupports;
      axSurfaceSupports = axModel.SurfaceSupports;
      axLoadPanels = axModel.LoadPanels;
      axRigidBodies = axModel.RigidBodies;
      axReferences = axModel.References;
      axEdgeConnections = axModel.EdgeConnections;
      axDiaphragms = axModel.Diaphragm;
      axLinkElements = axModel.LinkElements;
      axXLAMPanels = axModel.XLAMpanels;
      axSpringParams = axModel.SpringParams;
      axWindLoad = axModel.WindLoad;
      axSettings = axModel.Settings;
      axSettings.NodeBreaksUnmeshedMember = ELongBoolean.lbFalse;
      axObjectCreator = appData.axApp.ObjectCreator;
      axStoreys = axModel.Storeys;
      axMembersSupports = axModel.MembersSupports;
    }

    /// <summary>
    /// Records how many nodes, lines, surfaces and domains the model already has, and their UIDs.
    /// Collections are indexed from 1 up to Count inclusive. Nothing is cleared first, so a second
    /// call appends duplicates.
    /// </summary>
    public void FillModelData()
    {
      nodeCountInFile = axNodes.Count;
      lineCountInFile = axLines.Count;
      surfaceCountInFile = axSurfaces.Count;
      domainCountInFile = axDomains.Count;
      for (int i = 1; i <= nodeCountInFile; i++) pointUIDsInFile.Add(axNodes.get_UID(i));
      for (int i = 1; i <= lineCountInFile; i++) lineUIDsInFile.Add(axLines.get_UID(i));
      for (int i = 1; i <= surfaceCountInFile; i++) surfaceUIDsInFile.Add(axSurfaces.get_UID(i));
      for (int i = 1; i <= domainCountInFile; i++) domainUIDsInFile.Add(axDomains.get_UID(i));
      // Each material and cross-section is stored with its 1-based model index; cross-sections get
      // an empty string for the second field.
      for (int i = 1; i <= axMaterials.Count; i++) { appData.matlsInModel.Add(new MaterialData(((IAxisVMMaterial)axMaterials[i]).NationalDesignCode, ((IAxisVMMaterial)axMaterials[i]).Name, i)); }
      for (int i = 1; i <= axCrossSections.Count; i++) { appData.crsInModel.Add(new CrossSectionData(((IAxisVMCrossSection)axCrossSections[i]).CrossSectionShapeEx, "", ((IAxisVMCrossSection)axCrossSections[i]).Name, i)); }

    }

    /// <summary>
    /// Adds node-to-node and line-to-line link elements. The AxisVM index is written back onto each
    /// input, and a clone is returned per link that was attempted. Stiffness, nonlinearity and
    /// resistance records are built once per link and shared by both kinds.
    /// </summary>
    public List<Structs.AxLink> DrawLinkElements(List<AxLink> links)
    {
      List<Structs.AxLink> linksOut = new List<Structs.AxLink>();

      foreach (AxLink l in links)
      {
        #region Type checking
        // A link is skipped without an error if it has no line id, or if it is a line-to-line link
        // without a slave line or either master end link.
        if (l.Value.line.axisid_line.Count == 0 || (l.Value.linkType.t == ELineType.LT_LL_LINK && (l.Value.slaveLine.axisid_line.Count == 0 || l.Value.masterStartLink.axisid_line.Count == 0 || l.Value.masterEndLink.axisid_line.Count == 0)))
        {
          continue;
        }
        #endregion

        #region Release param setup (common for all Result Setup)
        RStiffnesses stiffness = new RStiffnesses()
        {
          x = l.Value.stiffnesses.x,
          y = l.Value.stiffnesses.y,
          z = l.Value.stiffnesses.z,
          xx = l.Value.stiffnesses.xx,
          yy = l.Value.stiffnesses.yy,
          zz = l.Value.stiffnesses.zz
        };
        RNonLinearity nl = new RNonLinearity()
        {
          x = (ELineNonLinearity)l.Value.nonlinearity.x,
          y = (ELineNonLinearity)l.Value.nonlinearity.y,
          z = (ELineNonLinearity)l.Value.nonlinearity.z,
          xx = (ELineNonLinearity)l.Value.nonlinearity.xx,
          yy = (ELineNonLinearity)l.Value.nonlinearity.yy,
          zz = (ELineNonLinearity)l.Value.nonlinearity.zz
        };
        RResistances res = new RResistances()
        {
          x = l.Value.resistances.x,
          y = l.Value.resistances.y,
          z = l.Value.resistances.z,
          xx = l.Value.resistances.xx,
          yy = l.Value.resistances.yy,
          zz = l.Value.resistances.zz
        };
        #endregion

        if (l.Value.linkType.t == ELineType.LT_NN_LINK)
        {
          RNNLinkElementRec r = new RNNLinkElementRec()
          {
            LineId = l.Value.line.axisid_line[0],
            SystemGLR = l.Value.csys.t,
            MasterPoint = l.Value.masterPoint,
            RefZId = l.Value.reference.axisid > 0 ? l.Value.reference.axisid : 0,
            PositionType = l.Value.positionType.t,
            Position = l.Value.position,
            Stiffnesses = stiffness
          };
          // Node-to-node links get resistances and nonlinearity only when marked nonlinear;
          // line-to-line links always get them.
          if (l.Value.isNonlinear)
          {
            r.Resistances = res;
            r.NonLinearity = nl;
          }
          // A non-positive result is an error code, and GetErrorEnumMember turns it into the enum
          // member passed to AddError.
          l.Value.axisid = axLinkElements.AddNN(ref r);
          if (!(l.Value.axisid > 0)) AddError(Converter.GetErrorEnumMember<ELinkElementError>(l.Value.axisid), "Node to Node Link Element", "Node to Node Link Element(s) have not been sent.", "");
          // The clone is added even when the add failed, so its axisid carries the error value.
          linksOut.Add(l.Value.Clone());
        }
        if (l.Value.linkType.t == ELineType.LT_LL_LINK)
        {
          RLLLinkElementRec r = new RLLLinkElementRec()
          {
            MasterLine = l.Value.line.axisid_line[0],
            SlaveLine = l.Value.slaveLine.axisid_line[0],
            MasterStartLink = l.Value.masterStartLink.axisid_line[0],
            MasterEndLink = l.Value.masterEndLink.axisid_line[0],
            PositionType = l.Value.positionType.t,
            Position = l.Value.position,
            Stiffnesses = stiffness,
            Resistances = res,
            NonLinearity = nl
          };
          l.Value.axisid = axLinkElements.AddLL(ref r);
          if (!(l.Value.axisid > 0)) AddError(Converter.GetErrorEnumMember<ELinkElementError>(l.Value.axisid), "Line to Line Link Element", "Line to Line Link Element(s) have not been sent.", "");
          linksOut.Add(l.Value.Clone());
        }
      }
      return linksOut;
    }

    /// <summary>
    /// Adds each non-null load group and stores the returned index on it. The type enums are
    /// converted by name through Enum.Parse. If the add fails, an existing group with the same name
    /// is used instead; with no match, the negative value stays.
    /// </summary>
    public List<Structs.AxLoadGroup> LoadGroupFill(List<AxLoadGroup> lgs)
    {
      List<Structs.AxLoadGroup> outLGs = new List<Structs.AxLoadGroup>();
      for (int i = 0; i < lgs.Count; i++)
      {
        if (lgs[i] == null) continue;
        lgs[i].Value.axisid = axLoadGroups.Add(
          lgs[i].Value.nameID,
          (ELoadGroupType)Enum.Parse(typeof(ELoadGroupType), lgs[i].Value.lgt.t.ToString()), //Enum parsing drops exception if wrong parameter is passed - use try-catch here if needed
          lgs[i].Value.simultan ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
          (EGroupCombinationType)Enum.Parse(typeof(EGroupCombinationType), lgs[i].Value.lgct.t.ToString())
          );

        if (lgs[i].Value.axisid < 0)//If the adding didn't get to happen for some reason, then we can check the model for the same load group, and use that, hopefully in the right order.
        {
          // The loop does not stop at the first match, so the last group with the same name
          // supplies the index.
          for (int n = 1; n <= axLoadGroups.Count; n++)
          {
            if (((IAxisVMLoadGroup)axLoadGroups[n]).Name.Equals(lgs[i].Value.nameID))
            {
              lgs[i].Value.axisid = n;
            }
          }
        }
        // A clone is added whether or not the group was created or found.
        outLGs.Add(lgs[i].Value.Clone());
      }
      return outLGs;
    }

    /// <summary>
    /// Builds each load combination from the current indices of its load cases. Cases that are null
    /// or not found are left out together with their factors. If the add fails, an existing
    /// combination with the same name is used; only when there is none is an error recorded.
    /// </summary>
    public List<Structs.AxLoadCombination> LoadCombinationFill(List<AxLoadCombination> lcos)
    {
      List<Structs.AxLoadCombination> outLCs = new List<Structs.AxLoadCombination>();
      for (int i = 0; i < lcos.Count; i++)
      {
        if (lcos[i] == null) continue;
        List<int> uids = new List<int>();
        List<int> kept = new List<int>();
        int k = -1;
        foreach (Structs.AxLoadCase lc in lcos[i].Value.loadcases)
        {
          // k counts every position, null entries included, so kept holds original positions. For
          // example, with cases [A, B, C], B missing and factors [1.35, 1.5, 1.0], kept is {0, 2}
          // and the factors sent are [1.35, 1.0].
          k++;
          if (lc == null) continue;
          int luid = axLoadcases.get_IndexOfUID(lc.axisUID);
          if (!(luid > 0)) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(luid), "Load Combination", "Load case called '" + lc.lcName + " has not been found in the model.'", "");
          else { uids.Add(luid); kept.Add(k); }
        }

        // The factors and the load-case indices go in together; the factors of load cases skipped
        // above are left out with them.
        int lco_index = axLoadCombinations.Add(lcos[i].Value.nameID, (ECombinationType)Enum.Parse(typeof(ECombinationType), lcos[i].Value.lct.t.ToString()), lcos[i].Value.factors.Where((f, n) => kept.Contains(n)).ToArray(), uids.ToArray());
        // A non-positive result means the combination was not added; the name search keeps the
        // last match.
        if (!(lco_index > 0))
        {
          bool found = false;
          for (int n = 1; n <= axLoadCombinations.Count; n++)
          {
            if (axLoadCombinations.get_Name(n).Equals(lcos[i].Value.nameID))
            {
              lcos[i].Value.axisid = n;
              lcos[i].Value.axisUID = axLoadCombinations.get_UID(n);
              found = true;
            }
          }
          if (!found) AddError(Converter.GetErrorEnumMember<ELoadCombinationsError>(lco_index), "Load Combination", "Load combination called '" + lcos[i].Value.nameID + " has not been created.'", "");
        }
        else
        {
          lcos[i].Value.axisid = lco_index;
          lcos[i].Value.axisUID = axLoadCombinations.get_UID(lco_index);
        }
        // A clone is added even when no combination was found, leaving its axisid and axisUID as
        // they were.
        outLCs.Add(lcos[i].Value.Clone());
      }
      return outLCs;
    }
    #endregion
  }
}
