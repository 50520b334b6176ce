/*
 * Sends Grasshopper inputs to an AxisVM model through its COM interface on a background worker, so
 * a solve does not block the canvas. SolveInstance starts the worker or parks the latest data
 * access in arg, and the completion handler restarts the worker with that parked value. On each
 * run the worker opens or creates a model once, then does one of three things: moves existing
 * nodes, redraws only changed members, or deletes everything it drew before and redraws all. Each
 * drawn member is recorded with its AxisVM ids in the *_sent lists for the next run. Loads are
 * added after geometry because they refer to those ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using Grasshopper.Kernel;
using GH_IO.Serialization;
using Rhino.Geometry;
using Rhino.Geometry.Collections;
using IndexPair = Rhino.IndexPair;
using AxisVM;

namespace GrassHopperToAxisVM

{
    /// <summary>
    /// Grasshopper component with eight inputs and no outputs. All of its state lives in instance
    /// fields, so one component instance owns one AxisVM application and model and the record of
    /// what it drew there. The draw and load methods are public, but they rely on initialize having
    /// filled the COM handle fields first, which bw1_DoWork ensures through ModellSet.
    /// </summary>
    public class GrassHopperToAxisVMComponent_OBSOLETE_V4p2 : GH_Component
    {
        #region variables

        // Private object to handle background analysis
        //  MUST be INSIDE the Component class
        private System.ComponentModel.BackgroundWorker bw1 = new System.ComponentModel.BackgroundWorker();

        // If arguments are "lost"
        // While the worker is busy store the argument in this variable
        private IGH_DataAccess arg = null;
        /// <summary>
        /// Read by drawLines, drawMeshs, drawMeshs2 and drawEdges to decide whether an input whose
        /// geometry matches a sent member only gets its attributes rewritten on the stored AxisVM
        /// ids. bw1_DoWork sets it before any draw call in both drawing modes: true in change-only
        /// mode and false in a full redraw.
        /// </summary>
        private bool sendOnlyChanges = false;

        /// <summary>
        /// Set after the first initialize call and never reset, so the application and model are
        /// opened or created once per component instance. Later runs keep working on that same
        /// model, even when the settings name another file or ask for a new model.
        /// </summary>
        private bool ModellSet = false;

        /// <summary>
        /// Return code of AxLines.BulkSetAttr that the draw methods test for. When it comes back,
        /// they set kdef and ServiceClass on every attribute and call BulkSetAttr exactly once
        /// more; the result of that second call is not examined.
        /// </summary>
        private const int RibBeamCrossSectionHeightError = -100019;

        /// <summary>
        /// COM handles cached by initialize from the created or loaded model. Every draw, load and
        /// analysis method uses them directly, so all of them need initialize to have run first;
        /// until then the handles are null.
        /// </summary>
        AxisVM.AxisVMApplication AxApp = null;
        AxisVM.AxisVMModels AxModels = null;
        AxisVM.AxisVMModel AxModel = null;
        AxisVM.AxisVMNodes AxNodes = null;
        AxisVM.AxisVMLines AxLines = null;
        AxisVM.AxisVMVirtualBeams axBeams = null;
        AxisVM.AxisVMLine AxLine = null;
        AxisVM.ELineGeomType geomType = AxisVM.ELineGeomType.lgtStraightLine;
        AxisVM.RLineGeomData geomData;
        AxisVM.AxisVMCrossSections crsec = null;
        AxisVM.AxisVMMaterials mats = null;
        AxisVM.AxisVMMembers members = null;
        AxisVM.AxisVMCatalog catalog = null;

        AxisVM.AxisVMLoads axloads = null;
        AxisVM.AxisVMLoadCases axcloads = null;
        AxisVM.AxisVMNodesSupports axnsupp = null;
        AxisVM.AxisVMNodalSupports axNodalsupport = null;
        AxisVM.AxisVMSurfaces axisSurfaces = null;
        AxisVM.AxisVMDomains axDomains = null;
        AxisVM.AxisVMCalculation axiscalc = null;
        AxisVM.AxisVMWindows axwin = null;


        /// <summary>
        /// Cache entry for a material found in or added to the model: a design code and catalog
        /// name, plus the model index AxisVM gave it. genMat searches matlsInModel with these
        /// entries, and fillModelCatalog seeds that list from a loaded file.
        /// </summary>
        class MaterialData
        {
            public ENationalDesignCode designCode;
            public string name;
            public int index;
            public MaterialData(ENationalDesignCode designCode, string name, int index)
            {
                this.designCode = designCode; this.name = name; this.index = index;
            }

            /// <summary>
            /// This form leaves index at its default of zero. genMat builds search keys with it,
            /// and its match test ignores index.
            /// </summary>
            public MaterialData(ENationalDesignCode designCode, string name)
            {
                this.designCode = designCode; this.name = name;
            }

            /// <summary>
            /// Match test used by genMat: two entries are the same material when their design code
            /// and name agree, whatever their indices, so a key built with the two-argument
            /// constructor finds a cached entry. The name comparison is the exact, case-sensitive
            /// string equality of ==.
            /// </summary>
            public static bool Equals(MaterialData a, MaterialData b)
            {
                return (a.designCode == b.designCode && a.name == b.name);
            }
        }

        /// <summary>
        /// Plays the same role as MaterialData for cross sections, used by genCrs and seeded by
        /// fillModelCatalog. The field named designCode holds the cross-section shape, and Equals
        /// likewise compares only the shape and the name.
        /// </summary>
        class CrossSectionData
        {
            public ECrossSectionShape designCode;
            public string name;
            public int index;
            public CrossSectionData(ECrossSectionShape designCode, string name, int index)
            {
                this.designCode = designCode; this.index = index; this.name = name;
            }

            public CrossSectionData(ECrossSectionShape designCode, string name)
            {
                this.designCode = designCode; this.name = name;
            }

            public static bool Equals(CrossSectionData a, CrossSectionData b)
            {
                return (a.designCode == b.designCode && a.name == b.name);
            }
        }

        /// <summary>
        /// Per-instance caches of what genMat and genCrs have added or found, mapping a (code or
        /// shape, name) pair to a model index. Entries are only ever added, never removed, so each
        /// pair goes to the catalog at most once per component instance.
        /// </summary>
        List<MaterialData> matlsInModel = new List<MaterialData>();
        List<CrossSectionData> crsInModel = new List<CrossSectionData>();

        /// <summary>
        /// Members drawn so far, one list per input kind, holding the clones returned by the draw
        /// methods with their AxisVM node, line, surface or domain ids. bw1_DoWork compares new
        /// inputs against these lists in change-only mode, collects node ids from them for deletion
        /// or repositioning, and appends whatever the draw methods return.
        /// </summary>
        List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> points_sent = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
        List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> lines_sent = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
        List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> surfaces_sent = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
        List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> domains_sent = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
        List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> edges_sent = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
        List<Structs_OBSOLETE_V4p1.AxLoadCase_OBSOLETE_V4p1> lc_sent = new List<Structs_OBSOLETE_V4p1.AxLoadCase_OBSOLETE_V4p1>();
        List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> domain2s_sent = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();

        List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> points_got = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
        List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> lines_got = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
        List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> surfaces_got = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
        List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> domains_got = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
        List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> edges_got = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
        List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> domain2s_got = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();


        #endregion

        #region functions
        //new functions for the rework of geometry send structure
        public List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> drawPonts(List<AxisPoint_OBSOLETE_V4p1> lista1)
        {

            // Adds one batch of AxisVM nodes per point member and, when any of the member's six
            // support values is non-zero, a global nodal support on each of those nodes. The
            // member's stored node ids are replaced by the new ones and a clone is returned for
            // points_sent. Like drawDomains, it does not consult sendOnlyChanges, so every member
            // passed in is created anew.
            List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> output = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
            foreach (var curr in lista1)
            {
                RPoint3d[] tempnpoint = new RPoint3d[curr.Value.point.Count];
                int i = 0;
                foreach (Rhino.Geometry.Point3d pnt in curr.Value.point)
                {
                    RPoint3d tp;
                    tp.x = pnt.X;
                    tp.y = pnt.Y;
                    tp.z = pnt.Z;
                    tempnpoint[i] = tp;
                    i++;
                }


                Array bwnode1 = null;
                // BulkAdd fills bwnode1 with the new node ids, in the order of tempnpoint. Those
                // ids are what the support loop and the stored member use.
                AxNodes.BulkAdd(tempnpoint, ref bwnode1);
                // A support is created only when at least one of the six values is non-zero; with
                // all six at zero, the nodes get no support.
                if (curr.Value.sup.Rx != 0 || curr.Value.sup.Rxx != 0 || curr.Value.sup.Ry != 0 || curr.Value.sup.Ryy != 0 || curr.Value.sup.Rz != 0 || curr.Value.sup.Rzz != 0)
                {
                    RStiffnesses stff;
                    RNonLinearity NLTypes;
                    RResistances ress;

                    // Every direction is set to tension and compression and every resistance to
                    // zero, so only the stiffness values taken from the input differ between
                    // supports.
                    NLTypes.x = ELineNonLinearity.lnlTensionAndCompression;
                    NLTypes.y = ELineNonLinearity.lnlTensionAndCompression;
                    NLTypes.z = ELineNonLinearity.lnlTensionAndCompression;
                    NLTypes.xx = ELineNonLinearity.lnlTensionAndCompression;
                    NLTypes.yy = ELineNonLinearity.lnlTensionAndCompression;
                    NLTypes.zz = ELineNonLinearity.lnlTensionAndCompression;

                    ress.x = 0;
                    ress.y = 0;
                    ress.z = 0;
                    ress.xx = 0;
                    ress.yy = 0;
                    ress.zz = 0;

                    stff.x = curr.Value.sup.Rx;
                    stff.y = curr.Value.sup.Ry;
                    stff.z = curr.Value.sup.Rz;
                    stff.xx = curr.Value.sup.Rxx;
                    stff.yy = curr.Value.sup.Ryy;
                    stff.zz = curr.Value.sup.Rzz;

                    // The same stiffness record goes onto each node created for this member, with
                    // one AddNodalGlobal call per node.
                    foreach (int i1 in bwnode1)
                    {
                        axNodalsupport.AddNodalGlobal(ref stff, ref NLTypes, ref ress, i1);
                    }
                }

                // Calling clearp before addp means the stored node ids are those of this run only.
                // Clone is taken afterwards, so the returned copy carries them.
                curr.Value.clearp();
                curr.Value.addp(bwnode1);
                output.Add(curr.Value.Clone());
            }

            return output;

        }
        /// <summary>
        /// Creates AxisVM lines for each line member. In change-only mode, when a sent member with
        /// equal geometry exists, it instead rewrites the attributes of that member's stored line
        /// ids and returns nothing for it, so lines_sent keeps the existing entry without a
        /// duplicate. num chooses the line type: 0 gives a beam, 1 a rib and any other value a
        /// truss.
        /// </summary>
        public List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> drawLines(List<AxisLine_OBSOLETE_V4p1> lista123)
        {
            List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> output = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
            foreach (var lista_c in lista123)
            {
                // In change-only mode this branch is reached only by inputs that bw1_DoWork did
                // not drop as equal to a sent member. A geometry match here means the positions
                // are unchanged, so the existing lines keep their nodes and only their attributes
                // are set again.
                if (sendOnlyChanges && lines_sent.FindAll(x => x.GeometryEquals(lista_c.Value)).Count > 0)
                {
                    Structs_OBSOLETE_V4p1.AxisLine_OBSOLETE_V4p1 found = (Structs_OBSOLETE_V4p1.AxisLine_OBSOLETE_V4p1)lines_sent.Find(x => x.GeometryEquals(lista_c.Value));
                    RLineAttr[] lineAttrs = new RLineAttr[found.axisid_line.Count()];

                    bool crmatselected = false;
                    int selMater = -1;
                    int selCross = -1;

                    #region get selected cross and materials
                    // Material and cross section are resolved through genMat and genCrs only when
                    // both are given. The design-code and shape strings are parsed as enum member
                    // names; Enum.Parse throws for a name that is not a member, which ends the
                    // worker run with an error.
                    if (found.axisid_line.Count >= 1)
                        if (lista_c.Value.material != null && lista_c.Value.crosssection != null)
                        {
                            selMater = genMat((ENationalDesignCode)Enum.Parse(typeof(ENationalDesignCode), lista_c.Value.material.designCode), lista_c.Value.material.name);
                            selCross = genCrs((ECrossSectionShape)Enum.Parse(typeof(ECrossSectionShape), lista_c.Value.crosssection.shape), lista_c.Value.crosssection.name);
                            crmatselected = true;
                        }
                    #endregion

                    if (crmatselected)
                    {
                        for (int i = 0; i < found.axisid_line.Count(); i++)
                        {

                            // Every line of the member shares one material index, one
                            // cross-section index used at both ends, and a Resistance of 10; only
                            // the line type depends on num.
                            if (lista_c.Value.num == 0)
                            { //beam
                                lineAttrs[i].LineType = ELineType.LT_BEAM;
                            }
                            else if (lista_c.Value.num == 1)
                            { //rib
                                lineAttrs[i].LineType = ELineType.LT_RIB;
                            }
                            else
                            { // truss
                                lineAttrs[i].LineType = ELineType.LT_TRUSS;
                            }

                            lineAttrs[i].MaterialIndex = selMater;
                            lineAttrs[i].EndCrossSectionIndex = selCross;
                            lineAttrs[i].StartCrossSectionIndex = selCross;

                            lineAttrs[i].Resistance = 10;
                        }
                        int redxy = AxLines.BulkSetAttr(found.axisid_line.ToArray(), lineAttrs);

                        // On that error code, every attribute gets kdef and ServiceClass set and
                        // the whole batch is sent again once. No other return value is acted on.
                        if (redxy == RibBeamCrossSectionHeightError)
                        { //if the error komponens is to high
                            for (int i = 0; i < lineAttrs.Length; i++)
                            {
                                lineAttrs[i].kdef = 0.8;
                                lineAttrs[i].ServiceClass = 2;
                            }

                            redxy = AxLines.BulkSetAttr(found.axisid_line.ToArray(), lineAttrs);
                        }
                    }
                    else
                    {
                        // Without both a material and a cross section, the matched lines are set
                        // back to plain lines, so a member that loses its section in Grasshopper
                        // also loses it in AxisVM.
                        for (int i = 0; i < found.axisid_line.Count(); i++)
                        {
                            lineAttrs[i].LineType = ELineType.LT_SIMPLELINE;
                        }
                        int redx = AxLines.BulkSetAttr(found.axisid_line.ToArray(), lineAttrs);
                    }

                }
                else
                {


                    // New lines: start points and end points go into two parallel arrays indexed
                    // by line, so entry k of each array belongs to line k.
                    List<Rhino.Geometry.Line> lista = lista_c.Value.line;

                    RPoint3d[] tempnpointFrom = new RPoint3d[lista.Count];
                    RPoint3d[] tempnpointTo = new RPoint3d[lista.Count];

                    List<RLineData> linedataList = new List<RLineData>();

                    int k1 = 0;

                    foreach (Rhino.Geometry.Line ln in lista)
                    {
                        RPoint3d tp1, tp2;
                        tp1.x = ln.FromX;
                        tp1.y = ln.FromY;
                        tp1.z = ln.FromZ;
                        tp2.x = ln.ToX;
                        tp2.y = ln.ToY;
                        tp2.z = ln.ToZ;
                        tempnpointFrom[k1] = tp1;
                        tempnpointTo[k1] = tp2;
                        k1++;
                    }

                    Array bwnode1 = null;
                    Array bwnode2 = null;
                    // Two separate BulkAdd calls create every start node and then every end node.
                    // Lines that share an endpoint therefore get separate, coincident nodes at
                    // this step.
                    AxNodes.BulkAdd(tempnpointFrom, ref bwnode1);
                    AxNodes.BulkAdd(tempnpointTo, ref bwnode2);

                    // The member's node ids are stored as all start nodes followed by all end
                    // nodes. drawLines_JP rebuilds coordinates in exactly this order, so the two
                    // methods must change together.
                    lista_c.Value.clearp();
                    lista_c.Value.addp(bwnode1);
                    lista_c.Value.addp(bwnode2);

                    int[] nod1id = convert_OBSOLETE_v4p1.toArray(bwnode1);
                    int[] nod2id = convert_OBSOLETE_v4p1.toArray(bwnode2);

                    // Line j joins the j-th start node to the j-th end node, which relies on
                    // BulkAdd returning ids in the order of its input points. For example, two
                    // lines yield ids [s0,s1] and [e0,e1], and therefore lines (s0,e0) and
                    // (s1,e1).
                    for (int j = 0; j < lista.Count; j++)
                    {
                        RLineData tempLineData = new RLineData();
                        tempLineData.GeomType = ELineGeomType.lgtStraightLine;
                        tempLineData.NodeId1 = nod1id[j];
                        tempLineData.NodeId2 = nod2id[j];

                        linedataList.Add(tempLineData);
                    }
                    Array bwline1 = null;
                    // bwline1 receives the new line ids. They are used to set attributes and,
                    // afterwards, as the member's stored line ids.
                    AxLines.BulkAdd(linedataList.ToArray(), ref bwline1);

                    RLineAttr[] lineAttrs = new RLineAttr[lista.Count()];

                    bool crmatselected = false;
                    int selMater = -1;
                    int selCross = -1;
                    #region get selected cross and materials
                    if (lista.Count >= 1)
                        if (lista_c.Value.material != null && lista_c.Value.crosssection != null)
                        {
                            selMater = genMat((ENationalDesignCode)Enum.Parse(typeof(ENationalDesignCode), lista_c.Value.material.designCode), lista_c.Value.material.name);
                            selCross = genCrs((ECrossSectionShape)Enum.Parse(typeof(ECrossSectionShape), lista_c.Value.crosssection.shape), lista_c.Value.crosssection.name);
                            crmatselected = true;
                        }
                    #endregion

                    // Without a material or cross-section, lines are created but no attributes are
                    // set on them.
                    if (crmatselected)
                    {
                        for (int i = 0; i < lista.Count(); i++)
                        {
                            if (lista_c.Value.num == 0)
                            { //beam
                                lineAttrs[i].LineType = ELineType.LT_BEAM;
                            }
                            else if (lista_c.Value.num == 1)
                            { //rib
                                lineAttrs[i].LineType = ELineType.LT_RIB;
                            }
                            else
                            { // truss
                                lineAttrs[i].LineType = ELineType.LT_TRUSS;
                            }

                            lineAttrs[i].MaterialIndex = selMater;
                            lineAttrs[i].EndCrossSectionIndex = selCross;
                            lineAttrs[i].StartCrossSectionIndex = selCross;

                            lineAttrs[i].Resistance = 10;
                        }
                        // Attributes are set on the ids just created, with the same single retry
                        // on the height error code as in the matched branch.
                        int redxx = AxLines.BulkSetAttr(bwline1, lineAttrs);

                        if (redxx == RibBeamCrossSectionHeightError)
                        { //if the error komponens is to high
                            for (int i = 0; i < lineAttrs.Length; i++)
                            {
                                lineAttrs[i].kdef = 0.8;
                                lineAttrs[i].ServiceClass = 2;
                            }

                            redxx = AxLines.BulkSetAttr(bwline1, lineAttrs);
                        }

                    }

                    // Line ids are stored on the member after the attributes. A clone is returned
                    // for lines_sent whether or not any attributes were set.
                    lista_c.Value.clearl();
                    lista_c.Value.addl(bwline1);
                    output.Add(lista_c.Value.Clone());
                }
            }

            return output;

        }
        /// <summary>
        /// Turns each mesh into AxisVM surfaces: one node per topology vertex, one line per
        /// topology edge, and one triangular or quadrilateral surface per face, built from the
        /// lines of its edges. In change-only mode, a mesh whose geometry matches a sent one keeps
        /// its surfaces and only gets new attributes through BulkSetSurfaces. A missing material
        /// falls back to EuroCode S 235, and a zero thickness falls back to 0.05.
        /// </summary>
        public List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> drawMeshs(List<AxisMesh_OBSOLETE_V4p1> lista)
        {
            List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> output = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
            foreach (var x in lista)
            {

                // For a matched mesh, the RSurface records saved on the sent member when it was
                // first drawn are reused, so their line indices still point at the existing lines;
                // nothing is returned for this mesh.
                if (sendOnlyChanges && surfaces_sent.FindAll(xx => xx.GeometryEquals(x.Value)).Count > 0)
                {
                    Structs_OBSOLETE_V4p1.AxisMesh_OBSOLETE_V4p1 found = (Structs_OBSOLETE_V4p1.AxisMesh_OBSOLETE_V4p1)surfaces_sent.Find(xx => xx.GeometryEquals(x.Value));

                    RSurfaceAttr tempsurfattr = new RSurfaceAttr();

                    if (x.Value.material != null)
                    {
                        tempsurfattr.MaterialId = genMat((ENationalDesignCode)Enum.Parse(typeof(ENationalDesignCode), x.Value.material.designCode), x.Value.material.name);
                    }
                    else
                    {
                        tempsurfattr.MaterialId = genMat(ENationalDesignCode.ndcEuroCode, "S 235");
                    }

                    // A thickness of exactly zero counts as not given and is replaced by 0.05. Any
                    // other value, including a negative one, is passed on unchanged.
                    if (x.Value.thickness != 0)
                    {
                        tempsurfattr.Thickness = x.Value.thickness;
                    }
                    else
                    {
                        tempsurfattr.Thickness = 0.05;
                    }

                    // Every surface is sent as a plate.
                    tempsurfattr.SurfaceType = ESurfaceType.ST_PLATE;


                    // Every stored surface record gets the same new attribute before the batch
                    // update on the stored surface ids.
                    RSurface[] rsurf = found.rSurfaceDataList;
                    for (int i = 0; i < rsurf.Length; i++)
                    {
                        rsurf[i].Attr = tempsurfattr;
                    }

                    axisSurfaces.BulkSetSurfaces(found.axisid_mesh.ToArray(), rsurf);

                }
                else
                {
                    #region new way
                    RSurfaceAttr newMeshAttr = new RSurfaceAttr();

                    if (x.Value.material != null)
                    {
                        newMeshAttr.MaterialId = genMat((ENationalDesignCode)Enum.Parse(typeof(ENationalDesignCode), x.Value.material.designCode), x.Value.material.name);

                    }
                    else
                    {
                        newMeshAttr.MaterialId = genMat(ENationalDesignCode.ndcEuroCode, "S 235");

                    }

                    if (x.Value.thickness != 0)
                    {
                        newMeshAttr.Thickness = x.Value.thickness;
                    }
                    else
                    {
                        newMeshAttr.Thickness = 0.05;
                    }

                    newMeshAttr.SurfaceType = ESurfaceType.ST_PLATE;

                    #region verticies transform

                    // Topology vertices merge mesh vertices that share a position, so a shared
                    // corner becomes one AxisVM node used by all adjacent faces. Index k here is
                    // also the topology-vertex index that the edges refer to below.
                    MeshTopologyVertexList meshTopologyverticyLayer = x.Value.mesh.TopologyVertices;

                    int vertexCount = meshTopologyverticyLayer.Count;

                    Point3f[] ogpoints = new Point3f[vertexCount];
                    for (int i = 0; i < vertexCount; i++) ogpoints[i] = meshTopologyverticyLayer.ElementAt(i);


                    RPoint3d[] tempnpoint = new RPoint3d[vertexCount];
                    int i1 = 0;
                    foreach (Point3f pnt in ogpoints)
                    {
                        Rhino.Geometry.Point3d pnt1 = (Rhino.Geometry.Point3d)pnt;

                        RPoint3d tp1;
                        tp1.x = pnt1.X;
                        tp1.y = pnt1.Y;
                        tp1.z = pnt1.Z;
                        tempnpoint[i1] = tp1;
                        i1++;
                    }

                    Array bwnode1 = null;
                    AxNodes.BulkAdd(tempnpoint, ref bwnode1);

                    x.Value.clearp();
                    x.Value.addp(bwnode1);

                    #endregion-verticies

                    // nodesIDS[k] is the AxisVM node id of topology vertex k, again taken by
                    // position in the BulkAdd result.
                    int[] nodesIDS = convert_OBSOLETE_v4p1.toArray(bwnode1);

                    #region face topolgy
                    MeshFaceList meshFaces = x.Value.mesh.Faces;
                    List<List<int>> faceTopologyList = new List<List<int>>();

                    for (int i = 0; i < meshFaces.Count; i++)
                    {
                        faceTopologyList.Add(new List<int>());
                    }
                    #endregion

                    // One straight line is created per topology edge, so an edge shared by two
                    // faces becomes a single line that both surfaces reference.
                    MeshTopologyEdgeList meshEdges = x.Value.mesh.TopologyEdges;

                    List<RLineData> linedataList = new List<RLineData>();

                    for (int i = 0; i < meshEdges.Count; i++)
                    {
                        RLineData tempLineData = new RLineData();
                        tempLineData.GeomType = ELineGeomType.lgtStraightLine;

                        int[] connectedFaces = meshEdges.GetConnectedFaces(i);
                        foreach (int j in connectedFaces)
                        {
                            faceTopologyList[j].Add(i);
                        }

                        IndexPair edgeVertexConnection = meshEdges.GetTopologyVertices(i);
                        // GetTopologyVertices gives the edge's two topology-vertex indices, and
                        // nodesIDS maps them to node ids. For example, edge 5 between topology
                        // vertices 2 and 7 becomes a line from nodesIDS[2] to nodesIDS[7].
                        tempLineData.NodeId1 = nodesIDS[edgeVertexConnection.I];
                        tempLineData.NodeId2 = nodesIDS[edgeVertexConnection.J];

                        linedataList.Add(tempLineData);
                    }

                    int _i = 0;

                    RLineData[] tmlild = new RLineData[meshEdges.Count];
                    foreach (var data in linedataList)
                    {
                        tmlild[_i] = data;
                        _i++;
                    }

                    ///this is the array of results, every element is the axisvm line index
                    Array bwline1 = null;
                    // The array of line ids built from bwline1 maps a topology-edge index to an
                    // AxisVM line id by position, so line ids must come back in the order of
                    // tmlild.
                    AxLines.BulkAdd(tmlild, ref bwline1);

                    x.Value.clearl();
                    x.Value.addl(bwline1);

                    #region transform line topologies into VM line Indexes
                    ///for the current list mesh, transform all list from topologyindexes into Vm-Line indexes

                    int[] axisVMLineIndexArray = convert_OBSOLETE_v4p1.toArray(bwline1);

                    #endregion-line indexes

                    // make a list of half topology faces

                    List<RSurface> AXIF_surfacelist = new List<RSurface>();

                    //mark the edges in quad mesh

                    for (int faceStep = 0; faceStep < meshFaces.Count; faceStep++)
                    {
                        // For each face, GetEdgesForFace returns its topology-edge indices, which
                        // the map turns into AxisVM line ids. Every surface gets the shared
                        // attribute and domain index 0.
                        MeshFace currFace = meshFaces.GetFace(faceStep);

                        List<int> currTopolgyLines = meshEdges.GetEdgesForFace(faceStep).ToList();

                        RSurface temporarySurface = new RSurface();
                        temporarySurface.Attr = newMeshAttr;

                        if (currFace.IsQuad)
                        {
                            // The list holds the face's edges in order around the face, so they
                            // form a closed loop.
                            temporarySurface.LineIndex1 = axisVMLineIndexArray[currTopolgyLines.ElementAt(0)];
                            temporarySurface.LineIndex2 = axisVMLineIndexArray[currTopolgyLines.ElementAt(1)];
                            temporarySurface.LineIndex3 = axisVMLineIndexArray[currTopolgyLines.ElementAt(2)];
                            temporarySurface.LineIndex4 = axisVMLineIndexArray[currTopolgyLines.ElementAt(3)];
                            temporarySurface.N = 4;

                            temporarySurface.DomainIndex = 0;
                        }
                        else
                        {
                            // A face that is not a quad is treated as a triangle, so only its
                            // first three edges are used and N is 3.
                            temporarySurface.LineIndex1 = axisVMLineIndexArray[currTopolgyLines.ElementAt(0)];
                            temporarySurface.LineIndex2 = axisVMLineIndexArray[currTopolgyLines.ElementAt(1)];
                            temporarySurface.LineIndex3 = axisVMLineIndexArray[currTopolgyLines.ElementAt(2)];
                            temporarySurface.N = 3;

                            temporarySurface.DomainIndex = 0;
                        }

                        AXIF_surfacelist.Add(temporarySurface);
                    }
                    RSurface[] rsurblc = new RSurface[meshFaces.Count];
                    int q = 0;
                    foreach (RSurface rw in AXIF_surfacelist)
                    {
                        rsurblc[q] = rw;
                        q++;
                    }

                    //one line is one surface from head to foot the surface are aggregated from lines or edges
                    Array bwline2 = null;
                    // Surfaces are added in face order. bwline2 receives their ids, which become
                    // the member's surface ids and the targets of surface loads and self weight in
                    // loadFill.
                    int cdz = axisSurfaces.BulkAdd(rsurblc, ref bwline2);

                    // The surface records are kept on the member, so a later geometry match can
                    // send them again with new attributes without rebuilding the line references.
                    x.Value.rSurfaceDataList = rsurblc;

                    x.Value.clearm();
                    x.Value.addm(bwline2);

                    output.Add(x.Value.Clone());

                    #endregion

                }
            }
            return output;
        }
        /// <summary>
        /// Builds nodes and lines the same way as drawMeshs, but turns faces into AxisVM domains
        /// with one BulkAdd instead of surfaces. Its matched branch updates the stored domains
        /// through BulkSetDomains, using the line counts and line ids saved when the domains were
        /// created.
        /// </summary>
        public List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> drawMeshs2(List<AxisMesh_OBSOLETE_V4p1> lista)
        {
            List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> output = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
            foreach (var x in lista)
            {


                if (sendOnlyChanges && domains_sent.FindAll(xx => xx.GeometryEquals(x.Value)).Count > 0)
                {
                    Structs_OBSOLETE_V4p1.AxisMesh_OBSOLETE_V4p1 found = (Structs_OBSOLETE_V4p1.AxisMesh_OBSOLETE_V4p1)domains_sent.Find(xx => xx.GeometryEquals(x.Value));

                    RSurfaceAttr tempsurfattr = new RSurfaceAttr();

                    if (x.Value.material != null)
                    {
                        tempsurfattr.MaterialId = genMat((ENationalDesignCode)Enum.Parse(typeof(ENationalDesignCode), x.Value.material.designCode), x.Value.material.name);
                    }
                    else
                    {
                        tempsurfattr.MaterialId = genMat(ENationalDesignCode.ndcEuroCode, "S 235");
                    }

                    if (x.Value.thickness != 0)
                    {
                        tempsurfattr.Thickness = x.Value.thickness;
                    }
                    else
                    {
                        tempsurfattr.Thickness = 0.05;
                    }

                    tempsurfattr.SurfaceType = ESurfaceType.ST_PLATE;

                    // One attribute per stored domain id, all of them equal, matching the domain
                    // count that BulkSetDomains receives along with the saved counts and line ids.
                    RSurfaceAttr[] rsurfAttr = new RSurfaceAttr[found.axisid_dom.Count];
                    for (int i = 0; i < rsurfAttr.Length; i++)
                    {
                        rsurfAttr[i] = tempsurfattr;
                    }

                    int redxxc = axDomains.BulkSetDomains(found.axisid_dom.ToArray(), found.lineCount1.ToArray(), found.axisid_SPECline.ToArray(), rsurfAttr);

                }
                else
                {
                    #region new way
                    RSurfaceAttr newMeshAttr = new RSurfaceAttr();

                    if (x.Value.material != null)
                    {
                        newMeshAttr.MaterialId = genMat((ENationalDesignCode)Enum.Parse(typeof(ENationalDesignCode), x.Value.material.designCode), x.Value.material.name);

                    }
                    else
                    {
                        newMeshAttr.MaterialId = genMat(ENationalDesignCode.ndcEuroCode, "S 235");
                    }

                    if (x.Value.thickness != 0)
                    {
                        newMeshAttr.Thickness = x.Value.thickness;
                    }
                    else
                    {
                        newMeshAttr.Thickness = 0.05;
                    }

                    newMeshAttr.SurfaceType = ESurfaceType.ST_PLATE;

                    #region verticies transform

                    MeshTopologyVertexList meshTopologyverticyLayer = x.Value.mesh.TopologyVertices;

                    int vertexCount = meshTopologyverticyLayer.Count;

                    Point3f[] ogpoints = new Point3f[vertexCount];
                    for (int i = 0; i < vertexCount; i++) ogpoints[i] = meshTopologyverticyLayer.ElementAt(i);


                    RPoint3d[] tempnpoint = new RPoint3d[vertexCount];
                    int i1 = 0;
                    foreach (Point3f pnt in ogpoints)
                    {
                        Rhino.Geometry.Point3d pnt1 = (Rhino.Geometry.Point3d)pnt;

                        RPoint3d tp1;
                        tp1.x = pnt1.X;
                        tp1.y = pnt1.Y;
                        tp1.z = pnt1.Z;
                        tempnpoint[i1] = tp1;
                        i1++;
                    }

                    Array bwnode1 = null;
                    AxNodes.BulkAdd(tempnpoint, ref bwnode1);

                    x.Value.clearp();
                    x.Value.addp(bwnode1);

                    #endregion-verticies

                    int[] nodesIDS = convert_OBSOLETE_v4p1.toArray(bwnode1);

                    #region face topolgy
                    MeshFaceList meshFaces = x.Value.mesh.Faces;
                    List<List<int>> faceTopologyList = new List<List<int>>();

                    for (int i = 0; i < meshFaces.Count; i++)
                    {
                        faceTopologyList.Add(new List<int>());
                    }
                    #endregion

                    MeshTopologyEdgeList meshEdges = x.Value.mesh.TopologyEdges;

                    List<RLineData> linedataList = new List<RLineData>();

                    for (int i = 0; i < meshEdges.Count; i++)
                    {
                        RLineData tempLineData = new RLineData();
                        tempLineData.GeomType = ELineGeomType.lgtStraightLine;

                        int[] connectedFaces = meshEdges.GetConnectedFaces(i);
                        foreach (int j in connectedFaces)
                        {
                            faceTopologyList[j].Add(i);
                        }

                        IndexPair edgeVertexConnection = meshEdges.GetTopologyVertices(i);
                        tempLineData.NodeId1 = nodesIDS[edgeVertexConnection.I];
                        tempLineData.NodeId2 = nodesIDS[edgeVertexConnection.J];

                        linedataList.Add(tempLineData);
                    }

                    int _i = 0;

                    RLineData[] tmlild = new RLineData[meshEdges.Count];
                    foreach (var data in linedataList)
                    {
                        tmlild[_i] = data;
                        _i++;
                    }

                    ///this is the array of results, every element is the axisvm line index
                    Array bwline1 = null;
                    AxLines.BulkAdd(tmlild, ref bwline1);

                    x.Value.clearl();
                    x.Value.addl(bwline1);

                    _i = 0;
                    ///for the current list mesh, transform all list from topologyindexes into Vm-Line indexes
                    int[] axisVMLineIndexArray = convert_OBSOLETE_v4p1.toArray(bwline1);




                    // make a list of half topology faces
                    List<int> domainLineIndexList = new List<int>();
                    // Domains are described by a flat list of line ids plus a per-domain count of
                    // how many of those ids belong to each domain. For example, a quad followed by
                    // a triangle gives counts [4,3] and seven line ids, the first four belonging
                    // to the quad.
                    List<int> domainLineCountList = new List<int>();
                    List<RSurfaceAttr> domainsAttrList = new List<RSurfaceAttr>();
                    //mark the edges in quad mesh
                    for (int i = 0; i < meshFaces.Count; i++)
                    {
                        MeshFace currFace = meshFaces.GetFace(i);

                        List<int> currTopolgyLines = meshEdges.GetEdgesForFace(i).ToList();

                        if (currFace.IsQuad)
                        {
                            domainLineIndexList.Add(axisVMLineIndexArray[currTopolgyLines.ElementAt(0)]);
                            domainLineIndexList.Add(axisVMLineIndexArray[currTopolgyLines.ElementAt(1)]);
                            domainLineIndexList.Add(axisVMLineIndexArray[currTopolgyLines.ElementAt(2)]);
                            domainLineIndexList.Add(axisVMLineIndexArray[currTopolgyLines.ElementAt(3)]);
                            domainLineCountList.Add(4);
                            domainsAttrList.Add(newMeshAttr);
                        }
                        else
                        {
                            domainLineIndexList.Add(axisVMLineIndexArray[currTopolgyLines.ElementAt(0)]);
                            domainLineIndexList.Add(axisVMLineIndexArray[currTopolgyLines.ElementAt(1)]);
                            domainLineIndexList.Add(axisVMLineIndexArray[currTopolgyLines.ElementAt(2)]);
                            domainLineCountList.Add(3);

                            domainsAttrList.Add(newMeshAttr);
                        }
                    }


                    //one line is one surface from head to foot the surface are aggregated from lines or edges

                    Array bwline2 = null;
                    // bwline2 receives the domain ids. These are stored as the member's domain
                    // ids, which loadFill reads for domain constant, polygon and self-weight
                    // loads.
                    int vcd = axDomains.BulkAdd(domainLineCountList.ToArray(), domainLineIndexList.ToArray(), domainsAttrList.ToArray(), ref bwline2);

                    // The counts and the flat line-id list are saved so the matched branch can
                    // pass them unchanged to BulkSetDomains.
                    x.Value.lineCount1 = domainLineCountList.ToArray();
                    x.Value.cleard();
                    x.Value.addd(bwline2);
                    x.Value.axisid_SPECline = domainLineIndexList;

                    output.Add(x.Value.Clone());

                    #endregion
                }

            }
            return output;
        }
        /// <summary>
        /// Sends only the edges of each mesh as AxisVM lines, with nodes at its topology vertices
        /// and no surfaces or domains. Attributes follow the same type, material and retry rules as
        /// drawLines. In change-only mode, matched meshes only get their stored edge lines
        /// re-attributed.
        /// </summary>
        public List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> drawEdges(List<AxisMesh_OBSOLETE_V4p1> lista)
        {
            List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> output = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
            foreach (var x in lista)
            {


                if (sendOnlyChanges && edges_sent.FindAll(xx => xx.GeometryEquals(x.Value)).Count > 0)
                {
                    Structs_OBSOLETE_V4p1.AxisMesh_OBSOLETE_V4p1 found = (Structs_OBSOLETE_V4p1.AxisMesh_OBSOLETE_V4p1)edges_sent.Find(xx => xx.GeometryEquals(x.Value));

                    // Here the cross section comes from crs rather than crosssection, and the
                    // attribute array is sized to the number of stored edge lines.
                    RLineAttr[] tempRloneattrs = new RLineAttr[found.axisid_edge.Count];
                    if (x.Value.crs != null && x.Value.material != null)
                    {

                        int selMater = genMat((ENationalDesignCode)Enum.Parse(typeof(ENationalDesignCode), x.Value.material.designCode), x.Value.material.name);
                        int selCross = genCrs((ECrossSectionShape)Enum.Parse(typeof(ECrossSectionShape), x.Value.crs.shape), x.Value.crs.name);

                        for (int i = 0; i < found.axisid_edge.Count; i++)
                        {
                            if (x.Value.num == 0)
                            { //beam
                                tempRloneattrs[i].LineType = ELineType.LT_BEAM;
                            }
                            else if (x.Value.num == 1)
                            { //rib
                                tempRloneattrs[i].LineType = ELineType.LT_RIB;
                            }
                            else
                            { // truss
                                tempRloneattrs[i].LineType = ELineType.LT_TRUSS;
                            }
                            tempRloneattrs[i].MaterialIndex = selMater;
                            tempRloneattrs[i].EndCrossSectionIndex = selCross;
                            tempRloneattrs[i].StartCrossSectionIndex = selCross;
                            tempRloneattrs[i].Resistance = 10;
                        }

                        int redx = AxLines.BulkSetAttr(found.axisid_edge.ToArray(), tempRloneattrs);

                        if (redx == RibBeamCrossSectionHeightError)
                        { //if the error komponens is to high
                            for (int i = 0; i < tempRloneattrs.Length; i++)
                            {
                                tempRloneattrs[i].kdef = 0.8;
                                tempRloneattrs[i].ServiceClass = 2;
                            }

                            redx = AxLines.BulkSetAttr(found.axisid_edge.ToArray(), tempRloneattrs);
                        }
                    }
                    else
                    {
                        // Without both a cross section and a material, the stored edge lines are
                        // set back to plain lines.
                        for (int i = 0; i < found.axisid_edge.Count(); i++)
                        {
                            tempRloneattrs[i].LineType = ELineType.LT_SIMPLELINE;
                        }
                        int redx = AxLines.BulkSetAttr(found.axisid_edge.ToArray(), tempRloneattrs);
                    }

                }
                else
                {
                    #region new way
                    MeshTopologyVertexList meshTopologyverticyLayer = x.Value.mesh.TopologyVertices;

                    int vertexCount = meshTopologyverticyLayer.Count;

                    Point3f[] ogpoints = new Point3f[vertexCount];
                    for (int i = 0; i < vertexCount; i++) ogpoints[i] = meshTopologyverticyLayer.ElementAt(i);

                    RPoint3d[] tempnpoint = new RPoint3d[vertexCount];
                    int i1 = 0;
                    foreach (Point3f pnt in ogpoints)
                    {
                        Rhino.Geometry.Point3d pnt1 = (Rhino.Geometry.Point3d)pnt;

                        RPoint3d tp1;
                        tp1.x = pnt1.X;
                        tp1.y = pnt1.Y;
                        tp1.z = pnt1.Z;
                        tempnpoint[i1] = tp1;
                        i1++;
                    }

                    Array bwnode1 = null;
                    AxNodes.BulkAdd(tempnpoint, ref bwnode1);
                    x.Value.clearp();
                    x.Value.addp(bwnode1);
                    int[] nodesIDS = convert_OBSOLETE_v4p1.toArray(bwnode1);


                    MeshFaceList meshFaces = x.Value.mesh.Faces;
                    List<List<int>> faceTopologyList = new List<List<int>>();

                    for (int i = 0; i < meshFaces.Count; i++)
                    {
                        faceTopologyList.Add(new List<int>());
                    }


                    MeshTopologyEdgeList meshEdges = x.Value.mesh.TopologyEdges;

                    List<RLineData> linedataList = new List<RLineData>();

                    for (int i = 0; i < meshEdges.Count; i++)
                    {
                        RLineData tempLineData = new RLineData();
                        tempLineData.GeomType = ELineGeomType.lgtStraightLine;

                        int[] connectedFaces = meshEdges.GetConnectedFaces(i);
                        foreach (int j in connectedFaces)
                        {
                            faceTopologyList[j].Add(i);
                        }

                        IndexPair edgeVertexConnection = meshEdges.GetTopologyVertices(i);
                        tempLineData.NodeId1 = nodesIDS[edgeVertexConnection.I];
                        tempLineData.NodeId2 = nodesIDS[edgeVertexConnection.J];

                        linedataList.Add(tempLineData);
                    }

                    int _i = 0;

                    RLineData[] tmlild = new RLineData[meshEdges.Count];
                    foreach (var data in linedataList)
                    {
                        tmlild[_i] = data;
                        _i++;
                    }

                    ///this is the array of results, every element is the axisvm line index
                    Array bwline1 = null;
                    AxLines.BulkAdd(tmlild, ref bwline1);
                    // Attributes are set only when both a cross section and a material are given;
                    // otherwise the new lines are stored without any attributes being set here.
                    if (x.Value.crs != null && x.Value.material != null)
                    {
                        RLineAttr[] tempRloneattrs = new RLineAttr[meshEdges.Count];

                        int selMater = genMat((ENationalDesignCode)Enum.Parse(typeof(ENationalDesignCode), x.Value.material.designCode), x.Value.material.name);
                        int selCross = genCrs((ECrossSectionShape)Enum.Parse(typeof(ECrossSectionShape), x.Value.crs.shape), x.Value.crs.name);

                        for (int i = 0; i < meshEdges.Count; i++)
                        {
                            if (x.Value.num == 0)
                            { //beam
                                tempRloneattrs[i].LineType = ELineType.LT_BEAM;
                            }
                            else if (x.Value.num == 1)
                            { //rib
                                tempRloneattrs[i].LineType = ELineType.LT_RIB;
                            }
                            else
                            { // truss
                                tempRloneattrs[i].LineType = ELineType.LT_TRUSS;
                            }
                            tempRloneattrs[i].MaterialIndex = selMater;
                            tempRloneattrs[i].EndCrossSectionIndex = selCross;
                            tempRloneattrs[i].StartCrossSectionIndex = selCross;
                            tempRloneattrs[i].Resistance = 10;
                        }

                        int redx = AxLines.BulkSetAttr(bwline1, tempRloneattrs);

                        if (redx == RibBeamCrossSectionHeightError)
                        { //if the error komponens is to high
                            for (int i = 0; i < tempRloneattrs.Length; i++)
                            {
                                tempRloneattrs[i].kdef = 0.8;
                                tempRloneattrs[i].ServiceClass = 2;
                            }

                            redx = AxLines.BulkSetAttr(bwline1, tempRloneattrs);
                        }
                    }

                    // Edge line ids are stored with cleare and adde, not in the line slots that
                    // drawLines uses; loadFill's self-weight branch reads them as edge ids.
                    x.Value.cleare();
                    x.Value.adde(bwline1);
                    output.Add(x.Value.Clone());

                    #endregion
                }

            }
            return output;
        }

        //end of functions for the geometruy send rework

        //functions for rework points
        public List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> drawPonts_JP(List<AxisPoint_OBSOLETE_V4p1> lista1, Array ids)
        {

            // Moves nodes that already exist instead of creating new ones. All input points of all
            // members are flattened in input order and paired by position with ids, the node ids
            // collected from points_sent, through BulkSetNodeCoord. Positions come out right only
            // when the input has the same members and point counts, in the same order, as when the
            // nodes were drawn. Nothing else in the model changes, and the returned list is always
            // empty.
            List<RPoint3d> cache = new List<RPoint3d>();
            List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> output = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
            foreach (var curr in lista1)
            {
                foreach (Rhino.Geometry.Point3d pnt in curr.Value.point)
                {
                    RPoint3d tp;
                    tp.x = pnt.X;
                    tp.y = pnt.Y;
                    tp.z = pnt.Z;
                    cache.Add(tp);
                }
            }
            AxNodes.BulkSetNodeCoord(ids, cache.ToArray());
            return output;
        }
        public List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> drawLines_JP(List<AxisLine_OBSOLETE_V4p1> lista123, Array ids)
        {
            List<RPoint3d> cache = new List<RPoint3d>();
            List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> output = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
            foreach (var lista_c in lista123)
            {
                List<Rhino.Geometry.Line> lista = lista_c.Value.line;

                RPoint3d[] tempnpointFrom = new RPoint3d[lista.Count];
                RPoint3d[] tempnpointTo = new RPoint3d[lista.Count];

                List<RLineData> linedataList = new List<RLineData>();

                int k1 = 0;

                foreach (Rhino.Geometry.Line ln in lista)
                {
                    RPoint3d tp1, tp2;
                    tp1.x = ln.FromX;
                    tp1.y = ln.FromY;
                    tp1.z = ln.FromZ;
                    tp2.x = ln.ToX;
                    tp2.y = ln.ToY;
                    tp2.z = ln.ToZ;
                    tempnpointFrom[k1] = tp1;
                    tempnpointTo[k1] = tp2;
                    k1++;
                }

                // A member's start points are added before its end points, matching the order in
                // which drawLines stored its node ids, so the k-th coordinate lands on the k-th
                // stored node id.
                cache.AddRange(tempnpointFrom);
                cache.AddRange(tempnpointTo);
            }

            AxNodes.BulkSetNodeCoord(ids, cache.ToArray());



            return output;

        }
        /// <summary>
        /// Flattens every mesh's topology vertices in order, matching the one node per topology
        /// vertex that drawMeshs created, and moves the nodes given by ids to those positions.
        /// </summary>
        public List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> drawMeshs_JP(List<AxisMesh_OBSOLETE_V4p1> lista, Array ids)
        {
            List<RPoint3d> cache = new List<RPoint3d>();
            List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> output = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
            foreach (var x in lista)
            {
                #region verticies transform
                MeshTopologyVertexList meshTopologyverticyLayer = x.Value.mesh.TopologyVertices;

                int vertexCount = meshTopologyverticyLayer.Count;
                Point3f[] ogpoints = new Point3f[vertexCount];
                for (int i = 0; i < vertexCount; i++) ogpoints[i] = meshTopologyverticyLayer.ElementAt(i);

                RPoint3d[] tempnpoint = new RPoint3d[vertexCount];
                int i1 = 0;
                foreach (Point3f pnt in ogpoints)
                {
                    Rhino.Geometry.Point3d pnt1 = (Rhino.Geometry.Point3d)pnt;

                    RPoint3d tp1;
                    tp1.x = pnt1.X;
                    tp1.y = pnt1.Y;
                    tp1.z = pnt1.Z;
                    tempnpoint[i1] = tp1;
                    i1++;
                }
                cache.AddRange(tempnpoint);
                #endregion-verticies

            }
            AxNodes.BulkSetNodeCoord(ids, cache.ToArray());
            return output;
        }
        /// <summary>
        /// Same flattening as drawMeshs_JP; the ids it receives come from domains_sent, whose nodes
        /// drawMeshs2 created in the same vertex order.
        /// </summary>
        public List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> drawMeshs2_JP(List<AxisMesh_OBSOLETE_V4p1> lista, Array ids)
        {
            List<RPoint3d> cache = new List<RPoint3d>();
            List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> output = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
            foreach (var x in lista)
            {
                #region verticies transform

                MeshTopologyVertexList meshTopologyverticyLayer = x.Value.mesh.TopologyVertices;

                int vertexCount = meshTopologyverticyLayer.Count;

                Point3f[] ogpoints = new Point3f[vertexCount];
                for (int i = 0; i < vertexCount; i++) ogpoints[i] = meshTopologyverticyLayer.ElementAt(i);


                RPoint3d[] tempnpoint = new RPoint3d[vertexCount];
                int i1 = 0;
                foreach (Point3f pnt in ogpoints)
                {
                    Rhino.Geometry.Point3d pnt1 = (Rhino.Geometry.Point3d)pnt;

                    RPoint3d tp1;
                    tp1.x = pnt1.X;
                    tp1.y = pnt1.Y;
                    tp1.z = pnt1.Z;
                    tempnpoint[i1] = tp1;
                    i1++;
                }

                cache.AddRange(tempnpoint);
                #endregion-verticies
            }
            AxNodes.BulkSetNodeCoord(ids, cache.ToArray());
            return output;
        }
        /// <summary>
        /// Same flattening as drawMeshs_JP, applied to node ids collected from edges_sent.
        /// </summary>
        public List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> drawEdges_JP(List<AxisMesh_OBSOLETE_V4p1> lista, Array ids)
        {
            List<RPoint3d> cache = new List<RPoint3d>();
            List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> output = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
            foreach (var x in lista)
            {
                #region verticies transform

                MeshTopologyVertexList meshTopologyverticyLayer = x.Value.mesh.TopologyVertices;

                int vertexCount = meshTopologyverticyLayer.Count;

                Point3f[] ogpoints = new Point3f[vertexCount];
                for (int i = 0; i < vertexCount; i++) ogpoints[i] = meshTopologyverticyLayer.ElementAt(i);


                RPoint3d[] tempnpoint = new RPoint3d[vertexCount];
                int i1 = 0;
                foreach (Point3f pnt in ogpoints)
                {
                    Rhino.Geometry.Point3d pnt1 = (Rhino.Geometry.Point3d)pnt;

                    RPoint3d tp1;
                    tp1.x = pnt1.X;
                    tp1.y = pnt1.Y;
                    tp1.z = pnt1.Z;
                    tempnpoint[i1] = tp1;
                    i1++;
                }

                cache.AddRange(tempnpoint);
                #endregion-verticies
            }
            AxNodes.BulkSetNodeCoord(ids, cache.ToArray());
            return output;
        }
        /// <summary>
        /// Repositions the nodes of polyline domains in the order drawDomains created them: for
        /// each member, the outer ring without its repeated closing point, followed by the hole
        /// points.
        /// </summary>
        public List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> drawDomains_JP(List<AxisDomain_OBSOLETE_V4p1> lista, Array ids)
        {
            List<RPoint3d> cache = new List<RPoint3d>();
            List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> output = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
            foreach (var x in lista)
            {
                #region verticies transform

                // Open outlines are skipped here, as they are in drawDomains, which created no
                // nodes for them, so the coordinates stay aligned with the stored ids.
                if (!x.Value.mesh.IsClosed)
                {
                    continue;
                }
                List<Rhino.Geometry.Point3d> points = new List<Rhino.Geometry.Point3d>();
                x.Value.mesh.ForEach(yup => points.Add(yup));
                points.RemoveAt(points.Count - 1);
                // Hole points follow the outline's points, one hole after another, in the member's
                // hole order.
                foreach (var xH in x.Value.holes)
                    xH.ForEach(yup => points.Add(yup));

                RPoint3d[] tempnpoint = new RPoint3d[points.Count];
                int i1 = 0;
                foreach (Rhino.Geometry.Point3d pnt in points)
                {
                    RPoint3d tp1;
                    tp1.x = pnt.X;
                    tp1.y = pnt.Y;
                    tp1.z = pnt.Z;
                    tempnpoint[i1] = tp1;
                    i1++;
                }

                cache.AddRange(tempnpoint);
                #endregion-verticies
            }

            // ids is the concatenation of the node ids stored on the members of domain2s_sent, in
            // list order.
            AxNodes.BulkSetNodeCoord(ids, cache.ToArray());
            return output;
        }
        //end of new rework

        public List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> drawDomains(List<AxisDomain_OBSOLETE_V4p1> lista)
        {
            // Builds one AxisVM domain per closed outline: nodes at the outline points, a closed
            // ring of lines through them, and holes added to that domain as further rings. It does
            // not consult sendOnlyChanges, so every member passed in is drawn anew. Open outlines
            // are skipped and not returned, so they never enter domain2s_sent.
            List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> output = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();

            foreach (var x in lista)
            {
                RSurfaceAttr tempsurfattr = new RSurfaceAttr();

                if (x.Value.material != null)
                {
                    tempsurfattr.MaterialId = genMat((ENationalDesignCode)Enum.Parse(typeof(ENationalDesignCode), x.Value.material.designCode), x.Value.material.name);
                }
                else
                {
                    tempsurfattr.MaterialId = genMat(ENationalDesignCode.ndcEuroCode, "S 235");
                }

                if (x.Value.thickness != 0)
                {
                    tempsurfattr.Thickness = x.Value.thickness;
                }
                else
                {
                    tempsurfattr.Thickness = 0.05;
                }

                tempsurfattr.SurfaceType = ESurfaceType.ST_PLATE;



                if (!x.Value.mesh.IsClosed)
                {
                    continue;
                }
                List<Rhino.Geometry.Point3d> points = new List<Rhino.Geometry.Point3d>();
                // A closed polyline repeats its start point at the end; that repeated point is
                // dropped, as the ring is closed back to the first node below.
                x.Value.mesh.ForEach(yup => points.Add(yup));
                points.RemoveAt(points.Count - 1);

                RPoint3d[] tempnpoint = new RPoint3d[points.Count];
                int i1 = 0;
                foreach (Rhino.Geometry.Point3d pnt in points)
                {
                    RPoint3d tp1;
                    tp1.x = pnt.X;
                    tp1.y = pnt.Y;
                    tp1.z = pnt.Z;
                    tempnpoint[i1] = tp1;
                    i1++;
                }

                Array bwnode1 = null;
                
                AxNodes.BulkAdd(tempnpoint, ref bwnode1);

                x.Value.clearp();
                x.Value.addp(bwnode1);

                int[] nodesIDS = convert_OBSOLETE_v4p1.toArray(bwnode1);
                List<RLineData> linedataList = new List<RLineData>();

                for (int i = 0; i < nodesIDS.Length; i++)
                {
                    RLineData tempLineData = new RLineData();
                    tempLineData.GeomType = ELineGeomType.lgtStraightLine;
                    if (i != 0)
                    {
                        tempLineData.NodeId1 = nodesIDS[i - 1];
                        tempLineData.NodeId2 = nodesIDS[i];
                    }
                    else
                    {
                        tempLineData.NodeId1 = nodesIDS[nodesIDS.Length - 1];
                        tempLineData.NodeId2 = nodesIDS[i];
                    }
                    linedataList.Add(tempLineData);
                }

                int _i = 0;

                RLineData[] tmlild = new RLineData[linedataList.Count];
                foreach (var data in linedataList)
                {
                    tmlild[_i] = data;
                    _i++;
                }

                ///this is the array of results, every element is the axisvm line index
                Array bwline1 = null;
                AxLines.BulkAdd(tmlild, ref bwline1);

                x.Value.clearl();
                x.Value.addl(bwline1);

                // axDomains.Add builds the domain from the ring's line ids and the attribute. Its
                // return value is used below as the domain's index, both for AddHole and as the
                // stored domain id.
                int domainrez = (axDomains.Add(bwline1, ref tempsurfattr));

                foreach (var h in x.Value.holes)
                {
                    // Open holes are ignored. For a closed hole, every point becomes a node, and a
                    // ring of lines is built in the same way as for the outline.
                    if (!h.IsClosed)
                    {
                        continue;
                    }
                    List<Rhino.Geometry.Point3d> pointsH = new List<Rhino.Geometry.Point3d>();
                    h.ForEach(yup => pointsH.Add(yup));

                    RPoint3d[] tempnpointH = new RPoint3d[pointsH.Count];
                    Array bwnode1H=null;
                    int i1H = 0;
                    foreach (Rhino.Geometry.Point3d pnt in pointsH)
                    {
                        RPoint3d tp1;
                        tp1.x = pnt.X;
                        tp1.y = pnt.Y;
                        tp1.z = pnt.Z;
                        tempnpointH[i1H] = tp1;
                        i1H++;
                    }

                    int hid = AxNodes.BulkAdd(tempnpointH, ref bwnode1H);

                    // Hole nodes and lines are appended with addp and addl without clearing first,
                    // so the member's stored ids list the outline first and then each hole in
                    // turn.
                    x.Value.addp(bwnode1H);

                    int[] nodesIDSH = convert_OBSOLETE_v4p1.toArray(bwnode1H);
                    List<RLineData> linedataListH = new List<RLineData>();

                    for (int i = 0; i < nodesIDSH.Length; i++)
                    {
                        RLineData tempLineData = new RLineData();
                        tempLineData.GeomType = ELineGeomType.lgtStraightLine;
                        if (i != 0)
                        {
                            tempLineData.NodeId1 = nodesIDSH[i - 1];
                            tempLineData.NodeId2 = nodesIDSH[i];
                        }
                        else
                        {
                            tempLineData.NodeId1 = nodesIDSH[nodesIDSH.Length - 1];
                            tempLineData.NodeId2 = nodesIDSH[i];
                        }
                        linedataListH.Add(tempLineData);
                    }

                    _i = 0;

                    RLineData[] tmlildH = new RLineData[linedataListH.Count];
                    foreach (var data in linedataListH)
                    {
                        tmlildH[_i] = data;
                        _i++;
                    }

                    ///this is the array of results, every element is the axisvm line index
                    Array bwline1H = null;
                    AxLines.BulkAdd(tmlildH, ref bwline1H);

                    x.Value.addl(bwline1H);

                    // The hole ring's line ids are attached to the domain just created, looked up
                    // by the index that Add returned.
                    int atadd = axDomains[domainrez].AddHole(bwline1H);


                }

                // A single-element array is stored as the domain ids, so loads and self weight on
                // this member address that one domain.
                int[] domainIds = new int[1];
                domainIds[0] = domainrez;
                x.Value.cleard();
                x.Value.addd(domainIds);
                output.Add(x.Value.Clone());
            }
            return output;
        }


        /// <summary>
        /// Runs a linear analysis without user prompts, then sets the model window's static display
        /// to load-case deformation results on the undeformed shape, with minimum and maximum
        /// values, scale 1, and no values written on nodes, lines or surfaces.
        /// </summary>
        private void axisRunAnalysis()
        {
            //set basic disp param
            AxisVM.RBasicDisplayParameters dispParams = new AxisVM.RBasicDisplayParameters();
            AxisVM.RWriteValuesTo writeValuesTo;
            #region Basic displayparameters

            // The analysis runs before the display parameters are applied, so the display acts on
            // fresh results. The analysis return value is not examined.
            axiscalc.LinearAnalysis(AxisVM.ECalculationUserInteraction.CU_NO_USER_INTERACTION);

            writeValuesTo.Lines = AxisVM.ELongBoolean.lbFalse;
            writeValuesTo.MinMaxOnly = AxisVM.ELongBoolean.lbFalse;
            writeValuesTo.Nodes = AxisVM.ELongBoolean.lbFalse;
            writeValuesTo.Surfaces = AxisVM.ELongBoolean.lbFalse;

            dispParams.DisplayMode = AxisVM.EDisplayMode.DM_DEFORMATION;
            dispParams.WriteValuesTo = writeValuesTo;
            dispParams.DisplayShape = AxisVM.EDisplayShape.dsUndeformed;
            dispParams.ResultComponent = (AxisVM.EResultComponent)2602;

            dispParams.Scale = 1;
            #endregion

            AxisVM.RExtendedDisplayParameters extDispParma = new AxisVM.RExtendedDisplayParameters();
            #region results display parameters
            extDispParma.DisplayedEnvelopes = AxisVM.EDisplayedEnvelopes.DE_CURRENT;
            extDispParma.DisplayAnalysisType = AxisVM.EDisplayAnalysisType.datStatic;
            extDispParma.BasicDispParams = dispParams;
            extDispParma.MinMaxType = AxisVM.EMinMaxType.mtMinMax;
            extDispParma.ResultsType = AxisVM.EResultType.rtLoadCase;
            extDispParma.SectPlaneContour = AxisVM.ELongBoolean.lbTrue;
            #endregion
            // A zero-filled int array of fixed length is passed by reference along with the
            // display parameters; nothing is read back from it here.
            Array newLoadCase = new int[50000];
            axwin.SetStaticDisplayParameters(1, ref extDispParma, 1, ref newLoadCase);

        }

        /// <summary>
        /// Generate a new material by material indexes
        /// or by enudesign and material name
        /// </summary>
        /// <param name="eNationalDesignCode"></param>
        /// <param name="name"></param>
        private int genMat(ENationalDesignCode eNationalDesignCode, string name)
        {
            // Returns the model index for a design code and catalog name. A cached entry is
            // reused; otherwise the material is added from the AxisVM catalog and the returned
            // index is cached. For example, the first request for EuroCode S 235 calls
            // AddFromCatalog once, and every later surface or line asking for it gets the cached
            // index without touching the model.
            if (matlsInModel.Exists(x => MaterialData.Equals(x, new MaterialData(eNationalDesignCode, name))))
            {
                return matlsInModel.Find(x => MaterialData.Equals(x, new MaterialData(eNationalDesignCode, name))).index;
            }
            else
            {
                int _t = mats.AddFromCatalog(eNationalDesignCode, name);
                matlsInModel.Add(new MaterialData(eNationalDesignCode, name, _t));
                return _t;
            }
        }

        /// <summary>
        /// Uses the same look-up-or-add scheme as genMat for cross sections, keyed by shape and
        /// name and cached in crsInModel.
        /// </summary>
        private int genCrs(ECrossSectionShape shape, string name)
        {
            if (crsInModel.Exists(x => CrossSectionData.Equals(x, new CrossSectionData(shape, name))))
            {
                return crsInModel.Find(x => CrossSectionData.Equals(x, new CrossSectionData(shape, name))).index;
            }
            else
            {
                int _t = crsec.AddFromCatalog(shape, name);
                crsInModel.Add(new CrossSectionData(shape, name, _t));
                return _t;
            }
        }

        /// <summary>
        /// Create a new application reference
        /// </summary>
        public void initialize()
        {
            // Starts a hidden AxisVM application set not to close on last release, waits until it
            // reports itself loaded, creates a new model, and caches the collection handles that
            // every other method uses. Unlike the file-based overload, it does not seed the
            // material and cross-section caches.
            AxApp = new AxisVM.AxisVMApplicationClass();
            AxApp.CloseOnLastReleased = AxisVM.ELongBoolean.lbFalse;
            AxApp.AskCloseOnLastReleased = AxisVM.ELongBoolean.lbTrue;
            AxApp.Visible = AxisVM.ELongBoolean.lbFalse;

            // Busy-waits on Loaded with no pause or timeout. The model is created only after the
            // application reports itself loaded, and the worker thread stays in this loop until
            // then.
            while (AxApp.Loaded != AxisVM.ELongBoolean.lbTrue)
            {
            }



            AxModels = AxApp.Models;
            AxModel = AxModels[AxModels.New()];

            AxNodes = AxModel.Nodes;
            AxLines = AxModel.Lines;
            axBeams = AxModel.VirtualBeams;
            members = AxModel.Members;

            mats = AxModel.Materials;
            crsec = AxModel.CrossSections;


            axloads = AxModel.Loads;
            axcloads = AxModel.LoadCases;
            axNodalsupport = AxModel.NodalSupports;
            axisSurfaces = AxModel.Surfaces;
            axiscalc = AxModel.Calculation;
            axwin = AxModel.Windows;
            axDomains = AxModel.Domains;

        }

        /// <summary>
        /// Starts AxisVM and loads the file into the model at index 1 of the Models collection,
        /// then sets the same application options as initialize and waits for Loaded. The result of
        /// LoadFromFile is not examined.
        /// </summary>
        public void initialize(string filename)
        {
            AxApp = new AxisVM.AxisVMApplicationClass();

            AxModels = AxApp.Models;

            AxModel = AxModels[1];
            AxisVM.ELongBoolean x = AxModel.LoadFromFile(filename);

            AxApp.CloseOnLastReleased = AxisVM.ELongBoolean.lbFalse;
            AxApp.AskCloseOnLastReleased = AxisVM.ELongBoolean.lbTrue;
            AxApp.Visible = AxisVM.ELongBoolean.lbFalse;

            while (AxApp.Loaded != AxisVM.ELongBoolean.lbTrue)
            {
            }


            AxNodes = AxModel.Nodes;
            AxLines = AxModel.Lines;
            axBeams = AxModel.VirtualBeams;
            members = AxModel.Members;

            mats = AxModel.Materials;
            crsec = AxModel.CrossSections;
            axloads = AxModel.Loads;
            axcloads = AxModel.LoadCases;
            axNodalsupport = AxModel.NodalSupports;
            axisSurfaces = AxModel.Surfaces;
            axiscalc = AxModel.Calculation;
            axwin = AxModel.Windows;
            axDomains = AxModel.Domains;

            // Seeding the caches from the loaded model lets genMat and genCrs reuse materials and
            // cross sections the file already contains instead of adding them again.
            fillModelCatalog();
        }
        public void fillModelCatalog()
        {
            // Model collections are indexed from 1 to Count, so the cached indices are the ones
            // AxisVM uses. Entries are appended without checking for entries already cached.
            for (int i = 1; i <= mats.Count; i++)
            {
                matlsInModel.Add(new MaterialData(mats[i].NationalDesignCode, mats[i].Name, i));
            }

            for (int i = 1; i <= crsec.Count; i++)
            {
                crsInModel.Add(new CrossSectionData(crsec[i].CrossSectionShape, crsec[i].Name, i));
            }
        }
        /// <summary>
        /// Adds every load of every input load case to the model. Each case is found by name or
        /// created; then nodal forces, domain loads, line loads, surface loads, polygon area loads
        /// and self weights are added against the AxisVM ids stored on the members they refer to,
        /// so this must run after those members were drawn. Nothing here removes loads added on
        /// earlier runs.
        /// </summary>
        public void loadFill(List<AxLoadCase_OBSOLETE_V4p1> loadlist)
        {
            int currentloadCase = 0;
            foreach (AxLoadCase_OBSOLETE_V4p1 x in loadlist)
            {
                int i = 0;


                // Linear search over the 1-based load cases by name; i stops at the first match or
                // at Count+1. For example, with cases DL and LL, the name LL stops at i=2 and is
                // reused, while W runs to i=3, and because 3 is not below 3 a new PF case is
                // added.
                i = 1;
                while(i <= axcloads.Count && (axcloads.get_Name(i) != x.Value.nameID))
                {
                    i++;
                }
                if (!(i < 1 + axcloads.Count))
                {
                    currentloadCase = axcloads.Add(x.Value.nameID, AxisVM.ELoadCaseType.PF);
                }
                else
                {
                    currentloadCase = i;
                }
                

                foreach (Structs_OBSOLETE_V4p1.AxNodalLoad_OBSOLETE_V4p1 plc in x.Value.NL)
                {
                    // A nodal load with all six components zero is skipped. Otherwise the same
                    // force and moment values go onto each node id stored on the referenced point
                    // member.
                    if (plc.Rx != 0 || plc.Rxx != 0 || plc.Ry != 0 || plc.Ryy != 0 || plc.Rz != 0 || plc.Rzz != 0)
                    {

                        //array of indexes
                        foreach (int a in plc.points.axisid_point)
                        {
                            AxisVM.RLoadNodalForce pointload;

                            pointload.Fx = plc.Rx;
                            pointload.Fy = plc.Ry;
                            pointload.Fz = plc.Rz;
                            pointload.Mx = plc.Rxx;
                            pointload.My = plc.Ryy;
                            pointload.Mz = plc.Rzz;
                            pointload.LoadCaseId = currentloadCase;
                            pointload.ReferenceId = 0;
                            pointload.NodeId = a;
                            axloads.AddNodalForce(ref pointload);
                        }
                    }
                }

                // A domain constant load needs a non-zero intensity and at least one target:
                // domains made from meshes (mesh) or polyline domains (doma). When both are set,
                // both sets of domains get the load.
                foreach (Structs_OBSOLETE_V4p1.AxDistributedDomainLoad_OBSOLETE_V4p1 ddl in x.Value.DDL)
                {
                    if ((ddl.mesh != null || ddl.doma != null) && ddl.intensity != 0)
                    {
                        if (ddl.mesh != null)
                        {
                            foreach (int domainId in ddl.mesh.axisid_dom)
                            {
                                // All three components start at zero, and only the one named by
                                // dir gets the intensity; any direction other than X or Y counts
                                // as Z.
                                AxisVM.RLoadDomainConstant_V154 domainconstant = default;
                                domainconstant.qx = 0;
                                domainconstant.qy = 0;
                                domainconstant.qz = 0;

                                domainconstant.DomainId = domainId;
                                domainconstant.LoadCaseId = currentloadCase;
                                domainconstant.DistributionType = AxisVM.ESurfaceDomainDistributionType.SDDT_UNIFORM;

                                // The global type uses the global system; every other type value
                                // uses the reference system.
                                if (ddl.typ == Structs_OBSOLETE_V4p1.AxDistributedDomainLoad_OBSOLETE_V4p1.type.global)
                                    domainconstant.SystemGLR = AxisVM.ESystem.S_GLOBAL;
                                else
                                    domainconstant.SystemGLR = AxisVM.ESystem.S_REFERENCE;
                                if (ddl.dir == Structs_OBSOLETE_V4p1.AxDistributedDomainLoad_OBSOLETE_V4p1.direction.X)
                                {
                                    domainconstant.qx = ddl.intensity;
                                }
                                else if (ddl.dir == Structs_OBSOLETE_V4p1.AxDistributedDomainLoad_OBSOLETE_V4p1.direction.Y)
                                {
                                    domainconstant.qy = ddl.intensity;
                                }
                                else
                                {
                                    domainconstant.qz = ddl.intensity;
                                }
                                
                                axloads.AddDomainConstant_V154(ref domainconstant);
                            }
                        }

                        if (ddl.doma != null)
                        {
                            foreach (int domainId in ddl.doma.axisid_dom)
                            {
                                AxisVM.RLoadDomainConstant_V154 domainconstant = default;
                                domainconstant.qx = 0;
                                domainconstant.qy = 0;
                                domainconstant.qz = 0;

                                domainconstant.DomainId = domainId;
                                domainconstant.LoadCaseId = currentloadCase;
                                domainconstant.DistributionType = AxisVM.ESurfaceDomainDistributionType.SDDT_UNIFORM;

                                if (ddl.typ == Structs_OBSOLETE_V4p1.AxDistributedDomainLoad_OBSOLETE_V4p1.type.global)
                                    domainconstant.SystemGLR = AxisVM.ESystem.S_GLOBAL;
                                else
                                    domainconstant.SystemGLR = AxisVM.ESystem.S_REFERENCE;
                                if (ddl.dir == Structs_OBSOLETE_V4p1.AxDistributedDomainLoad_OBSOLETE_V4p1.direction.X)
                                {
                                    domainconstant.qx = ddl.intensity;
                                }
                                else if (ddl.dir == Structs_OBSOLETE_V4p1.AxDistributedDomainLoad_OBSOLETE_V4p1.direction.Y)
                                {
                                    domainconstant.qy = ddl.intensity;
                                }
                                else
                                {
                                    domainconstant.qz = ddl.intensity;
                                }

                                axloads.AddDomainConstant_V154(ref domainconstant);
                            }
                        }


                    }
                }

                // Line loads need a non-zero start or end value. Beams (num 0) get a beam
                // distributed load and ribs (num 1) a rib distributed load; lines with any other
                // num get no load here.
                foreach (Structs_OBSOLETE_V4p1.AxDistributedLineLoad_OBSOLETE_V4p1 dll in x.Value.DLL)
                {

                    if (dll.int1 != 0 || dll.int2 != 0)
                    {
                        foreach (int j in dll.lines.axisid_line)
                        {
                            //BeamDistributed
                            if (dll.lines.num == 0)
                            {
                                AxisVM.RLoadBeamDistributed _dll = new AxisVM.RLoadBeamDistributed();
                                _dll.DistributionType = AxisVM.EBeamRibDistributionType.LENGTH;

                                // start and end go to Position1 and Position2 with the LENGTH
                                // distribution type. int1 and int2 become the chosen direction's
                                // two end values, with Trapezoid set to false.
                                _dll.Position1 = dll.start;
                                _dll.Position2 = dll.end;

                                _dll.LineId = j;
                                _dll.LoadCaseId = currentloadCase;
                                _dll.Trapezoid = AxisVM.ELongBoolean.lbFalse;

                                _dll.LoadCaseId = currentloadCase;

                                if (dll.dir == Structs_OBSOLETE_V4p1.AxDistributedLineLoad_OBSOLETE_V4p1.direction.X)
                                {
                                    _dll.qx1 = dll.int1;
                                    _dll.qx2 = dll.int2;
                                }
                                else if (dll.dir == Structs_OBSOLETE_V4p1.AxDistributedLineLoad_OBSOLETE_V4p1.direction.Y)
                                {
                                    _dll.qy1 = dll.int1;
                                    _dll.qy2 = dll.int2;
                                }
                                else
                                {
                                    _dll.qz1 = dll.int1;
                                    _dll.qz2 = dll.int2;
                                }

                                if (dll.typ == Structs_OBSOLETE_V4p1.AxDistributedLineLoad_OBSOLETE_V4p1.type.global)
                                {
                                    _dll.SystemGLR = AxisVM.ESystem.S_GLOBAL;
                                }
                                else
                                {
                                    _dll.SystemGLR = AxisVM.ESystem.S_REFERENCE;
                                }

                                int f = axloads.AddBeamDistributed(ref _dll);
                            }
                            else if (dll.lines.num == 1)
                            {
                                //RibDistributed
                                AxisVM.RLoadRibDistributed _dll = new AxisVM.RLoadRibDistributed();
                                _dll.DistributionType = AxisVM.EBeamRibDistributionType.LENGTH;

                                _dll.Position1 = dll.start;
                                _dll.Position2 = dll.end;

                                _dll.LineId = j;
                                _dll.LoadCaseId = currentloadCase;
                                _dll.Trapezoid = AxisVM.ELongBoolean.lbFalse;

                                _dll.LoadCaseId = currentloadCase;

                                if (dll.dir == Structs_OBSOLETE_V4p1.AxDistributedLineLoad_OBSOLETE_V4p1.direction.X)
                                {
                                    _dll.qx1 = dll.int1;
                                    _dll.qx2 = dll.int2;
                                }
                                else if (dll.dir == Structs_OBSOLETE_V4p1.AxDistributedLineLoad_OBSOLETE_V4p1.direction.Y)
                                {
                                    _dll.qy1 = dll.int1;
                                    _dll.qy2 = dll.int2;
                                }
                                else
                                {
                                    _dll.qz1 = dll.int1;
                                    _dll.qz2 = dll.int2;
                                }

                                if (dll.typ == Structs_OBSOLETE_V4p1.AxDistributedLineLoad_OBSOLETE_V4p1.type.global)
                                {
                                    _dll.SystemGLR = AxisVM.ESystem.S_GLOBAL;
                                }
                                else
                                {
                                    _dll.SystemGLR = AxisVM.ESystem.S_REFERENCE;
                                }


                                int cix = axloads.AddRibDistributed(ref _dll);
                            }
                        }
                    }

                }

                // Surface loads with non-zero intensity are built as one record per surface id of
                // the referenced mesh and added in a single batch call.
                foreach (Structs_OBSOLETE_V4p1.AxDistributedSurfaceLoad_OBSOLETE_V4p1 adsl in x.Value.DSL)
                {
                    if (adsl.intensity != 0)
                    {
                        List<AxisVM.RLoadSurfaceDistributed> outputlist = new List<AxisVM.RLoadSurfaceDistributed>();
                        foreach (int j in adsl.mesh.axisid_mesh)
                        {



                            AxisVM.RLoadSurfaceDistributed tempcent = new AxisVM.RLoadSurfaceDistributed();
                            tempcent.DistributionType = AxisVM.ESurfaceDomainDistributionType.SDDT_UNIFORM;
                            tempcent.SurfaceId = j;
                            tempcent.LoadCaseId = currentloadCase;
                            if (adsl.typ == Structs_OBSOLETE_V4p1.AxDistributedSurfaceLoad_OBSOLETE_V4p1.type.global)
                            {
                                tempcent.SystemGLR = AxisVM.ESystem.S_GLOBAL;
                            }
                            else
                            {
                                tempcent.SystemGLR = AxisVM.ESystem.S_REFERENCE;
                            }

                            // As with domain loads, only the component named by dir gets the
                            // intensity, and any direction other than X or Y means Z.
                            if (adsl.dir == Structs_OBSOLETE_V4p1.AxDistributedSurfaceLoad_OBSOLETE_V4p1.direction.X)
                            {
                                tempcent.qx = adsl.intensity;
                            }
                            else if (adsl.dir == Structs_OBSOLETE_V4p1.AxDistributedSurfaceLoad_OBSOLETE_V4p1.direction.Y)
                            {
                                tempcent.qy = adsl.intensity;
                            }
                            else
                            {
                                tempcent.qz = adsl.intensity;
                            }

                            outputlist.Add(tempcent);
                        }

                        Array redtn = null;
                        axloads.AddSurfaceDistributeds(outputlist.ToArray(), ref redtn);
                    }
                }

                // Polygon area loads: the polygon's segments become a new 3D line collection, and
                // a constant load of intensity P1 on the chosen axis, in the global or local
                // distribution, is added through AddDomainPolyArea.
                foreach (Structs_OBSOLETE_V4p1.AxDomainAreaLoad_OBSOLETE_V4p1 dal in x.Value.DAL)
                {
                    if ((dal.mesh != null || dal.doma != null) && dal.intensity != 0)
                    {
                        if (dal.mesh != null)
                        {
                            foreach (int domainId in dal.mesh.axisid_dom)
                            {
                                AxisVM.AxisVMLines3d line3d = new AxisVM.AxisVMLines3dClass();
                                AxisVM.RLoadDomainPolyArea polyArea = new AxisVM.RLoadDomainPolyArea();

                                if (dal.typ == Structs_OBSOLETE_V4p1.AxDomainAreaLoad_OBSOLETE_V4p1.type.global)
                                    polyArea.DistributionType = AxisVM.EDistributionType.DY_GLOBAL;
                                else
                                    polyArea.DistributionType = AxisVM.EDistributionType.DT_LOCAL;
                                polyArea.LoadCaseId = currentloadCase;
                                if (dal.dir == Structs_OBSOLETE_V4p1.AxDomainAreaLoad_OBSOLETE_V4p1.direction.X)
                                    polyArea.Component = AxisVM.EAxis.A_X;
                                else if (dal.dir == Structs_OBSOLETE_V4p1.AxDomainAreaLoad_OBSOLETE_V4p1.direction.Y)
                                    polyArea.Component = AxisVM.EAxis.A_Y;
                                else
                                    polyArea.Component = AxisVM.EAxis.A_Z;
                                polyArea.P1 = dal.intensity;
                                polyArea.LoadDistributionType = AxisVM.ELoadDistributionType.LDT_CONSTANT;

                                // Each polygon segment becomes one straight 3D line from its start
                                // point to its end point.
                                Rhino.Geometry.Line[] sep = dal.polygon.GetSegments();

                                foreach (Rhino.Geometry.Line lpf in sep)
                                {
                                    AxisVM.RLine3d tbn123 = new AxisVM.RLine3d();
                                    AxisVM.RPoint3d from;
                                    AxisVM.RPoint3d dir;
                                    from.x = lpf.FromX;
                                    from.y = lpf.FromY;
                                    from.z = lpf.FromZ;

                                    dir.x = lpf.ToX;
                                    dir.y = lpf.ToY;
                                    dir.z = lpf.ToZ;

                                    tbn123.LineType = AxisVM.ELine3dType.l3dLINE;
                                    tbn123.P1 = from;
                                    tbn123.P2 = dir;

                                    line3d.Add(ref tbn123);
                                }

                                int cec = axloads.AddDomainPolyArea(line3d, ref polyArea);
                                // One polygon load covers the domains beneath it, so it is added once.
                                break;
                            }
                        }

                        if (dal.doma != null)
                        {
                            // For polyline domains, the polygon load is built and added once for
                            // every domain id of the member.
                            foreach (int domainId in dal.doma.axisid_dom)
                            {
                                AxisVM.AxisVMLines3d line3d = new AxisVM.AxisVMLines3dClass();
                                AxisVM.RLoadDomainPolyArea polyArea = new AxisVM.RLoadDomainPolyArea();

                                if (dal.typ == Structs_OBSOLETE_V4p1.AxDomainAreaLoad_OBSOLETE_V4p1.type.global)
                                    polyArea.DistributionType = AxisVM.EDistributionType.DY_GLOBAL;
                                else
                                    polyArea.DistributionType = AxisVM.EDistributionType.DT_LOCAL;
                                polyArea.LoadCaseId = currentloadCase;
                                if (dal.dir == Structs_OBSOLETE_V4p1.AxDomainAreaLoad_OBSOLETE_V4p1.direction.X)
                                    polyArea.Component = AxisVM.EAxis.A_X;
                                else if (dal.dir == Structs_OBSOLETE_V4p1.AxDomainAreaLoad_OBSOLETE_V4p1.direction.Y)
                                    polyArea.Component = AxisVM.EAxis.A_Y;
                                else
                                    polyArea.Component = AxisVM.EAxis.A_Z;
                                polyArea.P1 = dal.intensity;
                                polyArea.LoadDistributionType = AxisVM.ELoadDistributionType.LDT_CONSTANT;

                                Rhino.Geometry.Line[] sep = dal.polygon.GetSegments();

                                foreach (Rhino.Geometry.Line lpf in sep)
                                {
                                    AxisVM.RLine3d tbn123 = new AxisVM.RLine3d();
                                    AxisVM.RPoint3d from;
                                    AxisVM.RPoint3d dir;
                                    from.x = lpf.FromX;
                                    from.y = lpf.FromY;
                                    from.z = lpf.FromZ;

                                    dir.x = lpf.ToX;
                                    dir.y = lpf.ToY;
                                    dir.z = lpf.ToZ;

                                    tbn123.LineType = AxisVM.ELine3dType.l3dLINE;
                                    tbn123.P1 = from;
                                    tbn123.P2 = dir;

                                    line3d.Add(ref tbn123);
                                }

                                int cec = axloads.AddDomainPolyArea(line3d, ref polyArea);
                            }
                        }
                    }
                }

                // Self weight is added per element kind: lines and edges by num (1 rib, 2 truss,
                // anything else beam), surfaces by surface id, and domains from both mesh domains
                // and polyline domains.
                foreach (Structs_OBSOLETE_V4p1.AxSelfWei_OBSOLETE_V4p1ght selfWeight in x.Value.SW)
                {
                    bool start1 = true;
                    foreach (int j in selfWeight.lines.axisid_line)
                    {
                        if (selfWeight.lines.num == 1)
                            axloads.AddRibSelfWeight(j, currentloadCase);
                        else if (selfWeight.lines.num == 2)
                            axloads.AddTrussSelfWeight(j, currentloadCase);
                        else
                            axloads.AddBeamSelfWeight(j, currentloadCase);

                    }
                    foreach (int j in selfWeight.edges.axisid_edge)
                    {
                        if (selfWeight.edges.num == 1)
                            axloads.AddRibSelfWeight(j, currentloadCase);
                        else if (selfWeight.edges.num == 2)
                            axloads.AddTrussSelfWeight(j, currentloadCase);
                        else
                            axloads.AddBeamSelfWeight(j, currentloadCase);
                    }
                    foreach (int j in selfWeight.surfs.axisid_mesh)
                    {
                        axloads.AddSurfaceSelfWeight(j, currentloadCase);
                    }
                    foreach (int j in selfWeight.doms.axisid_dom)
                    {
                        axloads.AddDomainSelfWeight(j, currentloadCase);
                    }
                    foreach (int j in selfWeight.dom2.axisid_dom)
                    {
                        axloads.AddDomainSelfWeight(j, currentloadCase);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread with the data access passed to RunWorkerAsync. It opens the
        /// model on the first run, then picks one of three modes from the settings: move existing
        /// nodes only, send only changes, or delete everything drawn before and redraw it all.
        /// Model edits are bracketed by BeginUpdate and EndUpdate, the application is shown at the
        /// end, and an optional analysis follows.
        /// </summary>
        public void bw1_DoWork(object sender, DoWorkEventArgs e)
        {

            IGH_DataAccess DA;

            DA = (IGH_DataAccess)e.Argument;

            AxisData_OBSOLETE_V4p1 datar = null;
            // Input 7 is the settings item. It selects the mode and carries isNew, filePath,
            // checkDouble and axAnalysis.
            if (!DA.GetData(7, ref datar))
            {
            }

            // Model setup happens once per component instance. A new model is created when isNew
            // is set; otherwise a file path is required, and a null or empty path aborts the
            // solution before any model exists, so the next run tries again.
            if (!ModellSet)
            {
                if (datar.Value.isNew)
                {
                    initialize();
                    ModellSet = true;
                }
                else
                {
                    if (datar.Value.filePath == null || datar.Value.filePath == "")
                    {
                        DA.AbortComponentSolution();
                        return;
                    }
                    initialize(datar.Value.filePath);
                    ModellSet = true;
                }


            }
            // Move-only mode: for each input, the node ids stored on every sent member of that
            // kind are concatenated in list order and passed with the new input to the matching
            // _JP method, which sets those nodes' coordinates by position. Nothing is created or
            // deleted and the sent lists stay as they are, so this mode suits only edits that keep
            // each input's members and point counts.
            if (datar.Value.justPoints)
            {

                List<AxisPoint_OBSOLETE_V4p1> lista1 = new List<AxisPoint_OBSOLETE_V4p1>();

                List<AxisLine_OBSOLETE_V4p1> lista123 = new List<AxisLine_OBSOLETE_V4p1>();
                List<AxisMesh_OBSOLETE_V4p1> lista = new List<AxisMesh_OBSOLETE_V4p1>();

                List<AxisMesh_OBSOLETE_V4p1> lista2 = new List<AxisMesh_OBSOLETE_V4p1>();
                List<AxisMesh_OBSOLETE_V4p1> lista3 = new List<AxisMesh_OBSOLETE_V4p1>();
                List<AxisDomain_OBSOLETE_V4p1> lista4 = new List<AxisDomain_OBSOLETE_V4p1>();

                AxModel.BeginUpdate();

                List<int> temp = new List<int>();

                List<RPoint3d> cache = new List<RPoint3d>();
                foreach (var m in points_sent) {
                    temp.AddRange(m.axisid_point);
                }
                // Each input is repositioned only when GetDataList succeeds; an input that yields
                // nothing leaves its nodes where they are.
                if (DA.GetDataList<AxisPoint_OBSOLETE_V4p1>(0, lista1))
                {
                    drawPonts_JP(lista1, temp.ToArray());
                }

                temp = new List<int>();
                foreach (var m in lines_sent)
                {
                    temp.AddRange(m.axisid_point);
                }
                if (DA.GetDataList<AxisLine_OBSOLETE_V4p1>(1, lista123))
                {
                    drawLines_JP(lista123, temp.ToArray());
                }

                temp = new List<int>();
                foreach (var m in surfaces_sent)
                {
                    temp.AddRange(m.axisid_point);
                }
                if (DA.GetDataList<AxisMesh_OBSOLETE_V4p1>(2, lista))
                {
                    drawMeshs_JP(lista, temp.ToArray());
                }

                temp = new List<int>();
                foreach (var m in domains_sent)
                {
                    temp.AddRange(m.axisid_point);
                }
                if (DA.GetDataList<AxisMesh_OBSOLETE_V4p1>(3, lista2))
                {
                    drawMeshs2_JP(lista2, temp.ToArray());
                }

                temp = new List<int>();
                foreach (var m in edges_sent)
                {
                    temp.AddRange(m.axisid_point);
                }
                if (DA.GetDataList<AxisMesh_OBSOLETE_V4p1>(4, lista3))
                {
                    drawEdges_JP(lista3, temp.ToArray());
                }

                temp = new List<int>();
                foreach (var m in domain2s_sent)
                {
                    temp.AddRange(m.axisid_point);
                }
                if (DA.GetDataList<AxisDomain_OBSOLETE_V4p1>(5, lista4))
                {
                    drawDomains_JP(lista4, temp.ToArray());
                }

                AxModel.EndUpdate();
                AxApp.Visible = AxisVM.ELongBoolean.lbTrue;
            }
            else
            {
                // Change-only mode: inputs equal to a sent member are dropped, sent members with
                // no geometric counterpart are forgotten and their nodes deleted, and what remains
                // is drawn. The draw methods see sendOnlyChanges as true, so a remaining input
                // whose geometry matches a kept sent member only has its attributes updated.
                if (datar.Value.sendOnlyChanges)
                {
                    sendOnlyChanges = true;

                    #region data extraction
                    List<int> temp = new List<int>();
                    List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> pRem = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
                    List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> lRem = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
                    List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> sRem = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
                    List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> dRem = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
                    List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> eRem = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
                    List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> d2Rem = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
                    List<Structs_OBSOLETE_V4p1.AxLoadCase_OBSOLETE_V4p1> lcoadRem = new List<Structs_OBSOLETE_V4p1.AxLoadCase_OBSOLETE_V4p1>();

                    List<AxisPoint_OBSOLETE_V4p1> rponts1 = new List<AxisPoint_OBSOLETE_V4p1>();
                    List<AxisLine_OBSOLETE_V4p1> rlines = new List<AxisLine_OBSOLETE_V4p1>();
                    List<AxisMesh_OBSOLETE_V4p1> rmeshs = new List<AxisMesh_OBSOLETE_V4p1>();
                    List<AxisMesh_OBSOLETE_V4p1> rdoms = new List<AxisMesh_OBSOLETE_V4p1>();
                    List<AxisMesh_OBSOLETE_V4p1> redges = new List<AxisMesh_OBSOLETE_V4p1>();
                    List<AxisDomain_OBSOLETE_V4p1> rdom2s = new List<AxisDomain_OBSOLETE_V4p1>();
                    List<AxLoadCase_OBSOLETE_V4p1> rlcs = new List<AxLoadCase_OBSOLETE_V4p1>();

                    List<AxisPoint_OBSOLETE_V4p1> list1 = new List<AxisPoint_OBSOLETE_V4p1>();
                    List<AxisLine_OBSOLETE_V4p1> list2 = new List<AxisLine_OBSOLETE_V4p1>();
                    List<AxisMesh_OBSOLETE_V4p1> list3 = new List<AxisMesh_OBSOLETE_V4p1>();
                    List<AxisMesh_OBSOLETE_V4p1> list4 = new List<AxisMesh_OBSOLETE_V4p1>();
                    List<AxisMesh_OBSOLETE_V4p1> list5 = new List<AxisMesh_OBSOLETE_V4p1>();
                    List<AxisDomain_OBSOLETE_V4p1> list6 = new List<AxisDomain_OBSOLETE_V4p1>();
                    List<AxLoadCase_OBSOLETE_V4p1> list7 = new List<AxLoadCase_OBSOLETE_V4p1>();

                    if (DA.GetDataList<AxisPoint_OBSOLETE_V4p1>(0, list1))
                    {
                    }

                    if (DA.GetDataList<AxisLine_OBSOLETE_V4p1>(1, list2))
                    {
                    }

                    if (DA.GetDataList<AxisMesh_OBSOLETE_V4p1>(2, list3))
                    {
                    }

                    if (DA.GetDataList<AxisMesh_OBSOLETE_V4p1>(3, list4))
                    {
                    }

                    if (DA.GetDataList<AxisMesh_OBSOLETE_V4p1>(4, list5))
                    {
                    }

                    if (DA.GetDataList<AxisDomain_OBSOLETE_V4p1>(5, list6))
                    {
                    }

                    #region Check for loadcase ideas

                    if (DA.GetDataList<AxLoadCase_OBSOLETE_V4p1>(6, list7)) {
                    }
                    // An input that a sent member reports as Equal is collected in rponts1 and
                    // later removed from list1, so it is not drawn again.
                    using (var curr = list1.GetEnumerator()) {
                        while (curr.MoveNext()) {
                            if (points_sent.FindAll(x => x.Equals(curr.Current.Value)).Count == 0)
                            {
                                //sendable
                                continue;
                            }
                            else
                            {
                                rponts1.Add(curr.Current);
                            }
                        }
                    }
                    // A sent member with no input of equal geometry is scheduled for removal, and
                    // its node ids are collected into temp for deletion.
                    using (var curr = points_sent.GetEnumerator()) {
                        while (curr.MoveNext()) {
                            if (list1.FindAll(x => x.Value.GeometryEquals((Structs_OBSOLETE_V4p1.AxisPoint_OBSOLETE_V4p1)curr.Current)).Count == 0) {
                                pRem.Add(curr.Current);
                                temp.AddRange(curr.Current.axisid_point);
                             }
                        }
                    }

                    // Removal from the sent list happens only after both passes, so neither pass
                    // iterates a list while it is being changed.
                    points_sent.RemoveAll(x => pRem.Contains(x));
                    list1.RemoveAll(x => rponts1.Contains(x));

                    // The same two passes repeat for lines, surfaces, mesh domains, edges and
                    // polyline domains, all feeding the one temp list of node ids; the
                    // polyline-domain pass compares with Equals rather than GeometryEquals.
                    using (var curr = list2.GetEnumerator()) {
                        while (curr.MoveNext()) {
                            if (lines_sent.FindAll(x => x.Equals(curr.Current.Value)).Count == 0)
                            {
                                //sendable
                                continue;
                            }
                            else
                            {
                                rlines.Add(curr.Current);
                            }
                        }
                    }
                    using (var curr = lines_sent.GetEnumerator()) {
                        while (curr.MoveNext()) {
                            if (list2.FindAll(x => x.Value.GeometryEquals((Structs_OBSOLETE_V4p1.AxisLine_OBSOLETE_V4p1)curr.Current)).Count == 0) {
                                lRem.Add(curr.Current);
                                temp.AddRange(curr.Current.axisid_point);
                            }
                        }
                    }

                    lines_sent.RemoveAll(x => lRem.Contains(x));
                    list2.RemoveAll(x => rlines.Contains(x));

                    using (var curr = list3.GetEnumerator()) {
                        while (curr.MoveNext()) {
                            if (surfaces_sent.FindAll(x => x.Equals(curr.Current.Value)).Count == 0)
                            {
                                //sendable
                                continue;
                            }
                            else
                            {
                                rmeshs.Add(curr.Current);
                            }
                        }
                    }
                    using (var curr = surfaces_sent.GetEnumerator()) {
                        while (curr.MoveNext()) {
                            if (list3.FindAll(x => x.Value.GeometryEquals((Structs_OBSOLETE_V4p1.AxisMesh_OBSOLETE_V4p1)curr.Current)).Count == 0) {
                                sRem.Add(curr.Current);
                                temp.AddRange(curr.Current.axisid_point);
                            }
                        }
                    }

                    surfaces_sent.RemoveAll(x => sRem.Contains(x));
                    list3.RemoveAll(x => rmeshs.Contains(x));

                    using (var curr = list4.GetEnumerator()) {
                        while (curr.MoveNext()) {
                            if (domains_sent.FindAll(x => x.Equals(curr.Current.Value)).Count == 0)
                            {
                                //sendable
                                continue;
                            }
                            else
                            {
                                rdoms.Add(curr.Current);
                            }
                        }
                    }
                    using (var curr = domains_sent.GetEnumerator()) {
                        while (curr.MoveNext()) {
                            if (list4.FindAll(x => x.Value.GeometryEquals((Structs_OBSOLETE_V4p1.AxisMesh_OBSOLETE_V4p1)curr.Current)).Count == 0) {
                                dRem.Add(curr.Current);
                                temp.AddRange(curr.Current.axisid_point);
                            }
                        }
                    }

                    domains_sent.RemoveAll(x => dRem.Contains(x));
                    list4.RemoveAll(x => rdoms.Contains(x));

                    using (var curr = list5.GetEnumerator()) {
                        while (curr.MoveNext()) {
                            if (edges_sent.FindAll(x => x.Equals(curr.Current.Value)).Count == 0)
                            {
                                //sendable
                                continue;
                            }
                            else
                            {
                                redges.Add(curr.Current);
                            }
                        }
                    }
                    using (var curr = edges_sent.GetEnumerator()) {
                        while (curr.MoveNext()) {
                            if (list5.FindAll(x => x.Value.GeometryEquals((Structs_OBSOLETE_V4p1.AxisMesh_OBSOLETE_V4p1)curr.Current)).Count == 0) {
                                eRem.Add(curr.Current);
                                temp.AddRange(curr.Current.axisid_point);
                            }
                        }
                    }

                    edges_sent.RemoveAll(x => eRem.Contains(x));
                    list5.RemoveAll(x => redges.Contains(x));

                    using (var curr = list6.GetEnumerator()) {
                        while (curr.MoveNext()) {
                            if (domain2s_sent.FindAll(x => x.Equals(curr.Current.Value)).Count == 0)
                            {
                                //sendable
                                continue;
                            }
                            else
                            {
                                rdom2s.Add(curr.Current);
                            }
                        }
                    }
                    using (var curr = domain2s_sent.GetEnumerator()) {
                        while (curr.MoveNext()) {
                            if (list6.FindAll(x => x.Value.Equals((Structs_OBSOLETE_V4p1.AxisDomain_OBSOLETE_V4p1)curr.Current)).Count == 0) {
                                d2Rem.Add(curr.Current);
                                temp.AddRange(curr.Current.axisid_point);
                            }
                        }
                    }

                    domain2s_sent.RemoveAll(x => d2Rem.Contains(x));
                    list6.RemoveAll(x => rdom2s.Contains(x));
                    #endregion

                    #endregion

                    // Stale nodes are deleted before anything new is drawn. The draw results are
                    // then appended to the trimmed sent lists, so the lists again record what this
                    // component has placed in the model.
                    AxModel.BeginUpdate();

                    AxNodes.BulkDelete(temp.ToArray());
                    points_sent.AddRange(drawPonts(list1));

                    lines_sent.AddRange(drawLines(list2));

                    surfaces_sent.AddRange(drawMeshs(list3));

                    domains_sent.AddRange(drawMeshs2(list4));

                    edges_sent.AddRange(drawEdges(list5));

                    domain2s_sent.AddRange(drawDomains(list6));


                    // Load cases are not diffed: every case in the input is passed to loadFill on
                    // each change-only run.
                    if (DA.GetDataList<AxLoadCase_OBSOLETE_V4p1>(6, list7))
                    {
                        loadFill(list7);
                    }





                    // With checkDouble set, AxNodes.Check runs over the model's nodes before
                    // EndUpdate.
                    if (datar.Value.checkDouble)
                    {
                        AxNodes.Check(1e-6, AxisVM.ELongBoolean.lbTrue, AxisVM.ELongBoolean.lbTrue);
                    }

                    AxModel.EndUpdate();
                    AxApp.Visible = AxisVM.ELongBoolean.lbTrue;
                }
                else
                {

                    // Full mode: node ids from every sent member are collected, the sent lists are
                    // emptied, those nodes are deleted, and every input is then drawn from scratch
                    // with sendOnlyChanges false, so no geometry match is looked for.
                    sendOnlyChanges = false;
                    #region data extraction
                    List<int> temp = new List<int>();


                    List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> pRem = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
                    List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> lRem = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
                    List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> sRem = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
                    List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> dRem = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
                    List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> eRem = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();
                    List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1> d2Rem = new List<Structs_OBSOLETE_V4p1.AxisMember_OBSOLETE_V4p1>();

                    foreach (var x in points_sent) {
                        temp.AddRange(x.axisid_point);
                        pRem.Add(x);
                    }
                    foreach (var x in lines_sent) {
                        temp.AddRange(x.axisid_point);
                        lRem.Add(x);
                    }
                    foreach (var x in surfaces_sent) {
                        temp.AddRange(x.axisid_point);
                        sRem.Add(x);
                    }
                    foreach (var x in domains_sent) {
                        temp.AddRange(x.axisid_point);
                        dRem.Add(x);
                    }
                    foreach (var x in edges_sent) {
                        temp.AddRange(x.axisid_point);
                        eRem.Add(x);
                    }
                    foreach (var x in domain2s_sent) {
                        temp.AddRange(x.axisid_point);
                        d2Rem.Add(x);
                    }

                    points_sent.Clear();
                    lines_sent.Clear();
                    surfaces_sent.Clear();
                    domains_sent.Clear();
                    edges_sent.Clear();
                    domain2s_sent.Clear();


                    AxModel.BeginUpdate();

                    AxNodes.BulkDelete(temp.ToArray());

                    List<AxisPoint_OBSOLETE_V4p1> lista1 = new List<AxisPoint_OBSOLETE_V4p1>();
                    List<AxisLine_OBSOLETE_V4p1> lista123 = new List<AxisLine_OBSOLETE_V4p1>();
                    List<AxisMesh_OBSOLETE_V4p1> lista = new List<AxisMesh_OBSOLETE_V4p1>();
                    List<AxisMesh_OBSOLETE_V4p1> lista2 = new List<AxisMesh_OBSOLETE_V4p1>();
                    List<AxisMesh_OBSOLETE_V4p1> lista3 = new List<AxisMesh_OBSOLETE_V4p1>();
                    List<AxisDomain_OBSOLETE_V4p1> lista4 = new List<AxisDomain_OBSOLETE_V4p1>();
                    List<AxLoadCase_OBSOLETE_V4p1> lista5 = new List<AxLoadCase_OBSOLETE_V4p1>();


                    
                    

                    // The kinds are drawn in the same order as in change-only mode, and load cases
                    // come last because loadFill reads ids stored on the members drawn just
                    // before.
                    if (DA.GetDataList<AxisPoint_OBSOLETE_V4p1>(0, lista1))
                    {
                        points_sent.AddRange(drawPonts(lista1));

                    }

                    if (DA.GetDataList<AxisLine_OBSOLETE_V4p1>(1, lista123))
                    {
                        lines_sent.AddRange(drawLines(lista123));
                    }

                    if (DA.GetDataList<AxisMesh_OBSOLETE_V4p1>(2, lista))
                    {
                        surfaces_sent.AddRange( drawMeshs(lista));
                    }

                    if (DA.GetDataList<AxisMesh_OBSOLETE_V4p1>(3, lista2))
                    {
                        domains_sent.AddRange(drawMeshs2(lista2));
                    }

                    if (DA.GetDataList<AxisMesh_OBSOLETE_V4p1>(4, lista3))
                    {
                        edges_sent.AddRange(drawEdges(lista3));
                    }

                    if (DA.GetDataList<AxisDomain_OBSOLETE_V4p1>(5, lista4))
                    {
                        domain2s_sent.AddRange(drawDomains(lista4));
                    }
                    if (DA.GetDataList<AxLoadCase_OBSOLETE_V4p1>(6, lista5))
                    {
                        loadFill(lista5);
                    }

                    if (datar.Value.checkDouble)
                    {
                        AxNodes.Check(1e-6, AxisVM.ELongBoolean.lbTrue, AxisVM.ELongBoolean.lbTrue);
                    }

                    AxModel.EndUpdate();
                    AxApp.Visible = AxisVM.ELongBoolean.lbTrue;
                    #endregion
                }
            }
            // The analysis runs after whichever mode ran, once EndUpdate has been called, whenever
            // axAnalysis is set.
            if (datar.Value.axAnalysis)
            {
                axisRunAnalysis();
            }

        }

        /// <summary>
        /// Runs when the worker finishes. If bw1_DoWork threw, it calls EndUpdate on the model,
        /// since the exception may have left a BeginUpdate open, then reports the message on the
        /// component and expires its display. Afterwards, if a solve arrived while the worker was
        /// busy, the worker is restarted with that stored data access.
        /// </summary>
        private void Bw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                if (AxModel != null)
                {
                    AxModel.EndUpdate();
                }
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Error.Message);
                OnDisplayExpired(true);
            }
            // If another arguments are saved in the arg variable
            //  then start a new solution
            if (arg != null)
            {
                // arg is cleared only after its value has been handed to RunWorkerAsync, so the
                // pending request is not lost; a solve arriving now finds the worker busy and
                // parks its own request.
                bw1.RunWorkerAsync(arg);
                arg = null;
            }
        }

        #endregion

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The input order defines the indices bw1_DoWork reads: 0 points, 1 lines, 2 meshes as
            // surfaces, 3 meshes as domains, 4 mesh edges, 5 polyline domains, 6 load cases, 7
            // settings.
            pManager.AddParameter(new AxisPointParameter_OBSOLETE_V4p1(), "AXISVM Point", "AxP", "Points with AXISVM parameters", GH_ParamAccess.list);

            pManager.AddParameter(new AxisLineParameter_OBSOLETE_V4p1(), "AXISVM Line", "AxL", "Lines with AXISVM parameters", GH_ParamAccess.list);

            pManager.AddParameter(new AxisMeshParameter_OBSOLETE_V4p1(), "AXISVM Surface", "AxM_S", "AXISVM Meshes to AXISVM Surfaces", GH_ParamAccess.list);

            pManager.AddParameter(new AxisMeshParameter_OBSOLETE_V4p1(), "AXISVM Domain", "AxM_D", "AXISVM Meshes to AXISVM Domains ", GH_ParamAccess.list);

            pManager.AddParameter(new AxisMeshParameter_OBSOLETE_V4p1(), "AXISVM Edges", "AxM_E", "AXISVM Meshs' edges to AXISVM Lines / Beams", GH_ParamAccess.list);

            pManager.AddParameter(new AxisDomainParameter_OBSOLETE_V4p1(), "AXISVM Domain", "AxD", "AXISVM Domains to AXISVM Domains", GH_ParamAccess.list);

            pManager.AddParameter(new AxLoadCaseParameter_OBSOLETE_V4p1(), "AXISVM Load Cases", "AxLC", "Load Cases for model", GH_ParamAccess.list);

            pManager.AddParameter(new AxisDataParameter_OBSOLETE_V4p1(), "AXISVM Settings", "AxStt", "Settings for AXISVM Model", GH_ParamAccess.item);

            // Every input except the settings at index 7 may be left empty.
            pManager[0].Optional = true;
            pManager[1].Optional = true;
            pManager[2].Optional = true;
            pManager[3].Optional = true;
            pManager[4].Optional = true;
            pManager[5].Optional = true;
            pManager[6].Optional = true;

            // The worker's handlers are attached here, along with the parameters, so they are
            // wired once when the inputs are registered.
            bw1.DoWork += new DoWorkEventHandler(bw1_DoWork);
            bw1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bw1_RunWorkerCompleted);
            bw1.WorkerSupportsCancellation = true;

        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {

        }
        /// <summary>
        /// Hidden exposure keeps the component out of the toolbar tabs.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return GrassHopperToAxisVM.Properties.Resource1.ic_AxModel;
            }
        }

        /// <summary>
        /// Each component must have a unique Guid to identify it. 
        /// It is vital this Guid doesn't change otherwise old ghx files 
        /// that use the old ID will partially fail during loading.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("92640c28-0d9d-4679-b2ce-83fc7234e1c6"); }
        }

        /// <summary>
        /// Initializes a new instance of the GrassHopperToAxisVMComponent class.
        /// </summary>
        public GrassHopperToAxisVMComponent_OBSOLETE_V4p2()
          : base("GrasshopperToAXISVM_V4p2", "AXISVM", "Component for exporting elements to AXISVM", "AXISVM", "Send")
        {
        }

        /// <summary>
        /// Never does the work itself. When the worker is idle it starts the worker with this data
        /// access; otherwise it stores the data access in arg, replacing any earlier one, so at
        /// most one request waits and it is always the latest.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (!bw1.IsBusy)
            {
                // started when no worker in operation
                bw1.RunWorkerAsync(DA);
                arg = null;
            }
            else
            {
                //any background operation happens
                arg = DA;

            }
        }
    }
}
