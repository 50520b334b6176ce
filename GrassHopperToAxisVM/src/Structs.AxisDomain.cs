/*
 * Reads each domain of an open AxisVM model and rebuilds it as an AxisDomain whose outer contour
 * and holes are Rhino curves. Where a domain edge's AxisVM line number already belongs to an
 * AxisLine in appData.lines_sent, that line's curve is reused; otherwise the raw line data is
 * converted through Converter. The bulk API returns line IDs, line data and UIDs for all domains
 * as flat arrays, so they are first split into per-domain lists using each domain's count. Those
 * lists are then read with the same 1-based domain number used for every per-domain API call.
 * Materials, cross-sections, references and XLAM panels are looked up by AxisVM ID in appData's
 * mat_sent, crs_sent, references_sent and xlamPanels_sent lists, so those should be filled first;
 * a missing entry gives null, or a default reference clone. The AxisLine member class, with its
 * curves, line settings, basic-line test and clipping box, is declared here too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxisDomain : AxisMember, IAXISVMItem
        {
            /// <summary>
            /// Returns false when appData or its model is null, when the bulk domain or line-data
            /// reads give null, or when no surface attributes come back. Otherwise it appends one
            /// AxisDomain per surface attribute to appData.domains_sent and returns true. Results
            /// gather in a local list and are added only at the very end, so a false return leaves
            /// domains_sent unchanged.
            /// </summary>
            public bool SetupAxItem(Structs.AxisAppData appData)
            {
                // Local accumulator, added to appData.domains_sent only after every domain has
                // been built.
                List<Structs.AxisDomain> axdomains = new List<Structs.AxisDomain>();

                // The null-conditional means a null appData also ends up here as a null model and
                // returns false.
                AxisVM.IAxisVMModel model = appData?.GetAxModel();
                if (model == null) return false;
                // nodes is handed to the converter for edges with no matching AxisLine; lines
                // serves the bulk line reads for both contours and holes.
                AxisVM.IAxisVMNodes nodes = model.Nodes;
                AxisVM.IAxisVMMembers members = model.Members;
                AxisVM.IAxisVMLines lines = model.Lines;
                AxisVM.IAxisVMMaterials materials = model.Materials;
                AxisVM.IAxisVMCrossSections sections = model.CrossSections;
                AxisVM.IAxisVMDomains domains = model.Domains;

                // Number of domains in AxisVM
                int domain_count = domains.Count;
                // AxisVM domain numbers are 1-based, so for 3 domains this list is [1, 2, 3].
                // Position i holds number i+1, and the same numbers are later stored in
                // axisid_domain.
                List<int> node_number = new List<int>();
                for (int naxfe = 1; naxfe <= domain_count; naxfe++) node_number.Add(naxfe);

                Array node_dldomain1 = node_number.ToArray();
                // These arrays are filled by the ref/out bulk calls below.
                Array axDomainPointsCount = null;
                Array axDomainLinesID = null;
                Array axDomainSurfAttr1 = null;
                Array lineseglook1 = null;
                Array lineuidlist = null;

                // For every requested domain this fills a count, the flattened IDs of all the
                // domains' lines in one array, and one surface attribute.
                domains.BulkGetDomains(node_dldomain1, ref axDomainPointsCount, ref axDomainLinesID, ref axDomainSurfAttr1);
                // The line data comes back in the same order as the flat ID array, so position k
                // of both describes the same line.
                lines.BulkGetLineData(axDomainLinesID, out lineseglook1);
                // UIDs are also aligned with the flat ID array; this result is not null-checked
                // before it is iterated below.
                lines.BulkGetUIDs(axDomainLinesID, ref lineuidlist);

                List<int> domainnumpointsasint = new List<int>();
                List<List<int>> axdomlineslist = new List<List<int>>();
                List<List<int>> axdomlineslistuid = new List<List<int>>();

                // Per-domain lists of line data, kept parallel to axdomlineslist so that [d][k] in
                // both describes the same line.
                List<List<AxisVM.RLineData>> hehetekell = new List<List<AxisVM.RLineData>>();
                // Both the counts and the line data are needed to split the flat arrays; without
                // them the method gives up.
                if (axDomainPointsCount != null && lineseglook1 != null)
                {
                    // Copied into a List<int> so the split loops can index counts by domain.
                    foreach (int gol in axDomainPointsCount)
                    {
                        domainnumpointsasint.Add(gol);
                    }
                    List<int> points_int__from_lines_uid = new List<int>();
                    foreach (int gol in lineuidlist)
                    {
                        points_int__from_lines_uid.Add(gol);
                    }

                    // xgg counts entries taken for the current domain, ygg is the index of the
                    // domain being filled, and counter1 walks the flat UID list in step with the
                    // IDs.
                    int ygg = 0;
                    int xgg = 0;
                    int counter1 = 0;
                    List<int> templistax = new List<int>();
                    List<int> templistaxuid = new List<int>();

                    // Splits the flat IDs into consecutive chunks, each as long as its domain's
                    // count. With counts [4, 3] and IDs [a,b,c,d,e,f,g] the result is
                    // [[a,b,c,d],[e,f,g]], with UIDs grouped the same way.
                    foreach (int nexter in axDomainLinesID)
                    {
                        templistax.Add(nexter);
                        templistaxuid.Add(points_int__from_lines_uid[counter1]);
                        xgg++;
                        counter1++;
                        // A chunk is closed when it reaches its domain's count; fresh lists are
                        // started so the stored chunk is not changed afterwards.
                        if (xgg == domainnumpointsasint[ygg])
                        {
                            axdomlineslist.Add(templistax);
                            axdomlineslistuid.Add(templistaxuid);
                            ygg++;
                            xgg = 0;
                            templistax = new List<int>();
                            templistaxuid = new List<int>();
                        }
                    }

                    // Counters are reset so the line-data split starts again at the first domain.
                    xgg = 0;
                    ygg = 0;

                    List<AxisVM.RLineData> tempListOfLineData = new List<AxisVM.RLineData>();

                    // Same chunking as for the IDs, so hehetekell[d][k] is the line data of
                    // axdomlineslist[d][k].
                    foreach (AxisVM.RLineData nexter in lineseglook1)
                    {
                        tempListOfLineData.Add(nexter);
                        xgg++;
                        if (xgg == domainnumpointsasint[ygg])
                        {
                            hehetekell.Add(tempListOfLineData);
                            ygg++;
                            xgg = 0;
                            tempListOfLineData = new List<AxisVM.RLineData>();
                        }
                    }

                }
                else return false;

                // Checked only after the splitting work; with no surface attributes no domain can
                // be built.
                if (axDomainSurfAttr1 == null)
                {
                    return false;
                }
                else
                {
                    Array nodeUIArray = null;
                    // Domain UIDs come back in the order of node_dldomain1, so entry i belongs to
                    // domain number i+1.
                    domains.BulkGetUIDs(node_dldomain1, ref nodeUIArray);
                    List<int> tempNewUIDList = new List<int>();
                    foreach (int gol in nodeUIArray)
                    {
                        tempNewUIDList.Add(gol);
                    }

                    // Pairs the surface attributes with domain numbers 1, 2, …; the k-th attribute
                    // is treated as domain k and the 0-based lists are read at k-1.
                    int empindex_domain_list = 1; // ITERATOR


                    foreach (AxisVM.RSurfaceAttr nexter in axDomainSurfAttr1)
                    {
                        AxisVM.IAxisVMDomain axDomain = domains.get_Item(empindex_domain_list);
                        // Outer-contour edges as Rhino curves, in whatever order the domain lists
                        // its lines.
                        List<Curve> extLoopCurves = new List<Curve>();
                        // Collects node IDs of edges that had to be converted from raw line data,
                        // both contour and hole edges.
                        List<int> points_int_egyeb_ = new List<int>();
                        List<int> points_uid_int_egyeb_ = new List<int>();

                        // The contour's line count is the size of this domain's chunk from the
                        // earlier split.
                        int domainLineCount = axdomlineslist[empindex_domain_list - 1].Count;
                        for (int lineIndex = 0; lineIndex < domainLineCount; lineIndex++)
                        {
                            int linenum = axdomlineslist[empindex_domain_list - 1][lineIndex];
                            AxisVM.RLineData cln = hehetekell[empindex_domain_list - 1][lineIndex];

                            // Find returns the first AxisLine whose axisid_line contains this
                            // AxisVM line number, or null if none does.
                            var templine = appData.lines_sent.Find(delegate (Structs.AxisLine x) { return x.axisid_line.Contains(linenum); });

                            // No AxisLine covers this edge, so its two node IDs are recorded and
                            // the curve is built from the raw line data and the model's nodes.
                            if (templine == null)
                            {
                                points_int_egyeb_.Add(cln.NodeId1);
                                points_int_egyeb_.Add(cln.NodeId2);
                                Curve tempedge = Converter.ConvertRLineDataToRhinoGeom(appData.points_sent, nodes, cln);
                                extLoopCurves.Add(tempedge);
                            }
                            else
                            {
                                // axisid_line and line are kept parallel: the position of the line
                                // number in axisid_line selects the curve at the same position. A
                                // shallow duplicate is added rather than the stored curve object
                                // itself.
                                int axisLineID = templine.axisid_line.FindIndex(delegate (int x) { return x == linenum; });
                                extLoopCurves.Add(templine.line[axisLineID].DuplicateShallow() as Curve);
                            }
                        }

                        // The list returned by Converter.OrganizeContourCurves, not the raw edge
                        // list, becomes the domain's contour in every branch below.
                        List<Curve> closedcurveordered = Converter.OrganizeContourCurves(extLoopCurves);

                        int domainMatID = nexter.MaterialId;
                        // Matched on the AxisVM material ID; null if mat_sent has no such
                        // material.
                        Material relevantMaterial = appData.mat_sent.Find(delegate (Structs.Material x) { return x.axisID == domainMatID; });

                        // Starts from a clone of Default, because the constant-thickness branch
                        // writes into this object.
                        Structs.AxDomainThickness domainThickness = Structs.AxDomainThickness.Default.Clone();
                        // Variable thickness gives three thicknesses at three points plus a type.
                        // Otherwise only thicknesses.x is set, from the surface attribute.
                        if (domains.get_HasVariableThickness(empindex_domain_list) == AxisVM.ELongBoolean.lbTrue)
                        {
                            AxisVM.RDomainVariableThickness variableThickness = new AxisVM.RDomainVariableThickness();
                            domains.GetVariableThickness(empindex_domain_list, ref variableThickness);
                            domainThickness = new Structs.AxDomainThickness(
                                new Structs.XYZ(variableThickness.t1, variableThickness.t2, variableThickness.t3),
                                new Point3d(variableThickness.P1.x, variableThickness.P1.y, variableThickness.P1.z),
                                new Point3d(variableThickness.P2.x, variableThickness.P2.y, variableThickness.P2.z),
                                new Point3d(variableThickness.P3.x, variableThickness.P3.y, variableThickness.P3.z),
                                new Structs.ENUM_DomainVariableThicknessType(variableThickness.VariableThicknessType));
                        }
                        else
                        {
                            domainThickness.thicknesses.x = nexter.Thickness;
                        }

                        // The eccentricity object likewise starts from a clone of Default.
                        Structs.AxDomainEccentricity domainEccentricity = Structs.AxDomainEccentricity.Default.Clone();
                        // An eccentric domain gives three points, three eccentricities, a type and
                        // a group ID. Otherwise only the type is set, to the enum's default value.
                        if (domains.get_IsExcentic(empindex_domain_list) == AxisVM.ELongBoolean.lbTrue)
                        {
                            AxisVM.RDomainExcentricity excentricity = new AxisVM.RDomainExcentricity();
                            domains.GetExcentricity(empindex_domain_list, ref excentricity);
                            domainEccentricity = new Structs.AxDomainEccentricity(
                                new Point3d(excentricity.P1.x, excentricity.P1.y, excentricity.P1.z),
                                new Point3d(excentricity.P2.x, excentricity.P2.y, excentricity.P2.z),
                                new Point3d(excentricity.P3.x, excentricity.P3.y, excentricity.P3.z),
                                new Structs.XYZ(excentricity.exc1, excentricity.exc2, excentricity.exc3),
                                new Structs.ENUM_DomainExcentricityType(excentricity.ExcentricityType),
                                excentricity.GroupID);
                        }
                        else
                        {
                            // default(...) is the enum member with value zero.
                            domainEccentricity.type.t = default(AxisVM.EDomainExcentricityType);
                        }

                        // The X reference is looked up by AxisVM ID; when found, the shared object
                        // from references_sent is used, otherwise a default clone.
                        int ext_reference_sent_id = nexter.RefXId;
                        var sum = appData.references_sent.Any(p => p.axisid == ext_reference_sent_id);
                        AxReference ext_reference_x_clone = Structs.AxReference.Default.Clone();
                        if (sum)
                        {
                            ext_reference_x_clone = appData.references_sent.Find(delegate (Structs.AxReference x) { return x.axisid == ext_reference_sent_id; });
                        }

                        // The Z reference uses the same lookup, keyed on RefZId.
                        int ext_reference_z_id = nexter.RefZId;
                        var sum1 = appData.references_sent.Any(p => p.axisid == ext_reference_z_id);
                        AxReference ext_reference_z_clone = Structs.AxReference.Default.Clone();
                        if (sum1)
                        {
                            ext_reference_z_clone = appData.references_sent.Find(delegate (Structs.AxReference x) { return x.axisid == ext_reference_z_id; });
                        }


                        // Both colours are read from the domain object and passed unchanged to
                        // whichever constructor runs below.
                        uint matcolor = axDomain.MaterialColour;
                        uint contourcolor = axDomain.ContourColour;

                        // Each hole becomes one PolyCurve built from its edge curves.
                        int holecount = axDomain.HoleCount;
                        List<PolyCurve> holeloops = new List<PolyCurve>();



                        for (int eye = 0; eye < holecount; eye++)
                        {
                            // Hole numbers are 1-based in the API, hence eye + 1.
                            Array holelinesasarray = axDomain.get_HoleLines(eye + 1);
                            PolyCurve currentHole = new PolyCurve();
                            List<Curve> currLoop = new List<Curve>();

                            Array holelines = null;
                            // Line data for the hole's lines, in the same order as
                            // holelinesasarray.
                            lines.BulkGetLineData(holelinesasarray, out holelines);

                            List<AxisVM.RLineData> currentholelistline = new List<AxisVM.RLineData>();

                            // If no line data comes back the hole is skipped, so holeloops can
                            // hold fewer loops than HoleCount.
                            if (holelines == null)
                                continue;

                            foreach (AxisVM.RLineData no in holelines) currentholelistline.Add(no);

                            // counter16 keeps the line data aligned with the line ID being
                            // visited.
                            int counter16 = 0;
                            foreach (int s in holelinesasarray)
                            {
                                int linenum16 = s;
                                AxisVM.RLineData cln16 = currentholelistline[counter16];

                                var templines = appData.lines_sent.Find(delegate (Structs.AxisLine x) { return x.axisid_line.Contains(linenum16); });

                                // Same reuse-or-convert choice as for the outer contour; node IDs
                                // from converted hole edges go into the same points list.
                                if (templines == null)
                                {
                                    points_int_egyeb_.Add(cln16.NodeId1);
                                    points_int_egyeb_.Add(cln16.NodeId2);
                                    Curve tempedge = Converter.ConvertRLineDataToRhinoGeom(appData.points_sent, nodes, cln16);
                                    currLoop.Add(tempedge);
                                }
                                else
                                {
                                    // Unlike the contour branch, the stored curve object itself is
                                    // added here, not a DuplicateShallow copy.
                                    int axisLineID = templines.axisid_line.FindIndex(delegate (int x) { return x == linenum16; });
                                    currLoop.Add(templines.line[axisLineID]);
                                }
                                counter16++;
                            }

                            // The reorganized hole curves are appended one after another into a
                            // single PolyCurve.
                            List<Curve> closedholeordered = Converter.OrganizeContourCurves(currLoop);

                            foreach (Curve boo in closedholeordered)
                            {
                                currentHole.Append(boo);
                            }

                            holeloops.Add(currentHole);
                        }

                        // Exactly one branch below assigns this. The checks run in order and the
                        // first true one wins, so a domain flagged as both composite rib and
                        // ribbed is built as a composite rib.
                        Structs.AxisDomain axisDomain = null;

                        // Rib domain
                        if (domains.get_IsCompositeRib(empindex_domain_list) == AxisVM.ELongBoolean.lbTrue)
                        {
                            // Composite rib: rib material and cross-section are matched by AxisVM
                            // ID in mat_sent and crs_sent and are null when absent. Like the other
                            // special types, it passes only the attribute thickness and
                            // eccentricity x, not the full thickness and eccentricity objects.
                            AxisVM.RDomainCompositeRib egyrdomaincompositerib = new AxisVM.RDomainCompositeRib();

                            domains.GetCompositeRibParameters(empindex_domain_list, ref egyrdomaincompositerib);
                            int stressingmaterialid_new = egyrdomaincompositerib.RibMaterial;
                            Structs.Material mate2 = appData.mat_sent.Find(delegate (Structs.Material x) { return x.axisID == stressingmaterialid_new; });

                            int crossSection_new = egyrdomaincompositerib.CrossSection;
                            Structs.CrossSection mate3 = appData.crs_sent.Find(delegate (Structs.CrossSection x) { return x.axisID == crossSection_new; });

                            // AxisVM long booleans become bool only when they equal lbTrue.
                            bool hascustomshear = egyrdomaincompositerib.HasCustomShear == AxisVM.ELongBoolean.lbTrue;
                            bool usesrealribs = egyrdomaincompositerib.ActualRibs == AxisVM.ELongBoolean.lbTrue;

                            axisDomain = (new Structs.AxisDomain(closedcurveordered, new ENUM_SurfaceType(nexter.SurfaceType),
                                nexter.Thickness, relevantMaterial, domainEccentricity.eccentricities.x, holeloops,
                                Converter.RPoint3dToPoint3d(egyrdomaincompositerib.Origin),
                                new ENUM_XYDirection(egyrdomaincompositerib.Direction),

                                egyrdomaincompositerib.d, mate2, mate3,
                                new ENUM_DomainCompRibEccType(egyrdomaincompositerib.EccType),
                                hascustomshear, egyrdomaincompositerib.CustomShear,
                                usesrealribs, egyrdomaincompositerib.Eccentricity,
                                matcolor, contourcolor, ext_reference_x_clone, ext_reference_z_clone));
                        }
                        // Hollow core domain
                        else if (domains.get_IsHollowCore(empindex_domain_list) == AxisVM.ELongBoolean.lbTrue)
                        {

                            // Hollow core: origin, direction, d, hole type and the fi, b and h
                            // values come straight from the API struct.
                            AxisVM.RDomainHollowCore egyrdomainhollowcore1 = new AxisVM.RDomainHollowCore();

                            domains.GetHollowCoreParameters(empindex_domain_list, ref egyrdomainhollowcore1);

                            axisDomain = (new Structs.AxisDomain(closedcurveordered, new ENUM_SurfaceType(nexter.SurfaceType),
                               nexter.Thickness, relevantMaterial, domainEccentricity.eccentricities.x, holeloops,
                               Converter.RPoint3dToPoint3d(egyrdomainhollowcore1.Origin),
                               new ENUM_XYDirection(egyrdomainhollowcore1.Direction),

                               egyrdomainhollowcore1.d,
                               new ENUM_HollowHoleType(egyrdomainhollowcore1.HoleType),
                               egyrdomainhollowcore1.fi, egyrdomainhollowcore1.b, egyrdomainhollowcore1.h,
                               matcolor, contourcolor, ext_reference_x_clone, ext_reference_z_clone));

                        }
                        // Ribbed
                        else if (domains.get_IsRibbed(empindex_domain_list) == AxisVM.ELongBoolean.lbTrue)
                        {
                            // Ribbed: one call fills the origin and a parameter set for each of
                            // the two rib directions.
                            AxisVM.RPoint3d originObtained = new AxisVM.RPoint3d();


                            AxisVM.RRibbedDomainParameters egyrribeddomain_1 = new AxisVM.RRibbedDomainParameters();
                            AxisVM.RRibbedDomainParameters egyrribeddomain_2 = new AxisVM.RRibbedDomainParameters();

                            domains.GetRibbedDomainParameters(empindex_domain_list, ref originObtained, ref egyrribeddomain_1,
                                ref egyrribeddomain_2);


                            AxisVM.ELongBoolean actualRibs = AxisVM.ELongBoolean.lbFalse;
                            // The actual-ribs flag is read through the ref argument, and only it
                            // is passed on.
                            int result1obt = domains.GetRibbedDomainActual(empindex_domain_list, ref actualRibs);

                            axisDomain = (new Structs.AxisDomain(closedcurveordered, new ENUM_SurfaceType(nexter.SurfaceType),
                              nexter.Thickness, relevantMaterial, domainEccentricity.eccentricities.x, holeloops,
                              Converter.RPoint3dToPoint3d(originObtained),
                              new ENUM_AutoExcentricityType(egyrribeddomain_1.AutoExcentricityType),
                              new ENUM_AutoExcentricityType(egyrribeddomain_2.AutoExcentricityType),

                              egyrribeddomain_1.h, egyrribeddomain_1.w, egyrribeddomain_1.d, egyrribeddomain_1.exc,
                              egyrribeddomain_2.h, egyrribeddomain_2.w, egyrribeddomain_2.d, egyrribeddomain_2.exc,
                              actualRibs == AxisVM.ELongBoolean.lbTrue,
                              matcolor, contourcolor, ext_reference_x_clone, ext_reference_z_clone));

                        }
                        // Trapezoidal
                        else if (domains.get_IsTrapezoidal(empindex_domain_list) == AxisVM.ELongBoolean.lbTrue)
                        {

                            // Trapezoidal: infill and plate materials are looked up by ID and
                            // passed instead of the domain material and thickness.
                            AxisVM.RDomainTrapezoidal egyrdomaintrap = new AxisVM.RDomainTrapezoidal();

                            domains.GetTrapezoidalParameters(empindex_domain_list, ref egyrdomaintrap);

                            int stressingmaterialid_infillOld = egyrdomaintrap.InfillMaterial;
                            int stressingmaterialid_PlateOld = egyrdomaintrap.PlateMaterial;
                            Structs.Material infillMatNew = appData.mat_sent.Find(delegate (Structs.Material x) { return x.axisID == stressingmaterialid_infillOld; });
                            Structs.Material plateMatNew = appData.mat_sent.Find(delegate (Structs.Material x) { return x.axisID == stressingmaterialid_PlateOld; });


                            axisDomain = (new Structs.AxisDomain(closedcurveordered, new ENUM_SurfaceType(nexter.SurfaceType),
                             infillMatNew, plateMatNew, domainEccentricity.eccentricities.x, holeloops,
                             Converter.RPoint3dToPoint3d(egyrdomaintrap.Origin) /*origin*/,
                             new ENUM_XYDirection(egyrdomaintrap.Direction),

                             egyrdomaintrap.h, egyrdomaintrap.t, egyrdomaintrap.V, egyrdomaintrap.d, egyrdomaintrap.b,
                             egyrdomaintrap.w, egyrdomaintrap.P, egyrdomaintrap.Eta,
                             matcolor, contourcolor, ext_reference_x_clone, ext_reference_z_clone));




                        }
                        // XLAM
                        else if (domains.get_IsXLAM(empindex_domain_list) == AxisVM.ELongBoolean.lbTrue)
                        {
                            // XLAM: the panel is matched on XLAMindex against xlamPanels_sent
                            // axisid and is null when no panel matches.
                            AxisVM.RXLAMParams egyrxlamparam = new AxisVM.RXLAMParams();

                            domains.GetXLAMParameters_V161(empindex_domain_list, ref egyrxlamparam);

                            // Convert from XLAMindex to an AxisXLAMPanel structure
                            AxXLAMPanel axXLAMPanelTemp = appData.xlamPanels_sent.Find(delegate (Structs.AxXLAMPanel x) { return x.axisid == egyrxlamparam.XLAMindex; });

                            // k_fin and k_sys become bools for the constructor.
                            bool isFinite = egyrxlamparam.k_fin == AxisVM.ELongBoolean.lbTrue;
                            bool systemEccentricity = egyrxlamparam.k_sys == AxisVM.ELongBoolean.lbTrue;

                            axisDomain = new Structs.AxisDomain(closedcurveordered, new ENUM_SurfaceType(nexter.SurfaceType),
                              relevantMaterial, domainEccentricity.eccentricities.x, holeloops, axXLAMPanelTemp,
                              new ENUM_XLAMTopLayerDirection(egyrxlamparam.TopLayerDirection),
                              new ENUM_XLAMServiceClass(egyrxlamparam.ServiceClass),
                              egyrxlamparam.k_def, isFinite, systemEccentricity,
                              matcolor, contourcolor, ext_reference_x_clone, ext_reference_z_clone);

                        }

                        // Default
                        else
                        {
                            // Check wether we have a custom stiffness matrix or not
                            AxisVM.RMatrix3x3 custom_matrix_Eb_D = new AxisVM.RMatrix3x3();
                            // Default domain: custom stiffness matrices are read first, and a
                            // positive result means they are present.
                            AxisVM.RMatrix3x3 custom_matrix_Es_D = new AxisVM.RMatrix3x3();
                            AxisVM.RMatrix3x3 custom_matrix_Estr_D = new AxisVM.RMatrix3x3();
                            AxisVM.RMatrix2x2 matrix_custom_T_D = new AxisVM.RMatrix2x2();

                            int nResult99 = domains.GetCustomStiffnessMatrix(empindex_domain_list, ref custom_matrix_Eb_D, ref custom_matrix_Es_D, ref custom_matrix_Estr_D, ref matrix_custom_T_D);

                            // A result of zero or less falls back to the standard constructor
                            // below.
                            bool hasCustomStiffness = nResult99 > 0;

                            if (hasCustomStiffness)
                            {
                                // Each API element eRC is copied to [R-1, C-1], so e23 goes to [1,
                                // 2]; the same pattern fills all four matrices.
                                Rhino.Geometry.Matrix matrix1_edited = new Rhino.Geometry.Matrix(3, 3);
                                matrix1_edited[0, 0] = custom_matrix_Eb_D.e11;
                                matrix1_edited[0, 1] = custom_matrix_Eb_D.e12;
                                matrix1_edited[0, 2] = custom_matrix_Eb_D.e13;
                                matrix1_edited[1, 0] = custom_matrix_Eb_D.e21;
                                matrix1_edited[1, 1] = custom_matrix_Eb_D.e22;
                                matrix1_edited[1, 2] = custom_matrix_Eb_D.e23;
                                matrix1_edited[2, 0] = custom_matrix_Eb_D.e31;
                                matrix1_edited[2, 1] = custom_matrix_Eb_D.e32;
                                matrix1_edited[2, 2] = custom_matrix_Eb_D.e33;

                                Rhino.Geometry.Matrix matrix2_edited = new Rhino.Geometry.Matrix(3, 3);
                                matrix2_edited[0, 0] = custom_matrix_Es_D.e11;
                                matrix2_edited[0, 1] = custom_matrix_Es_D.e12;
                                matrix2_edited[0, 2] = custom_matrix_Es_D.e13;
                                matrix2_edited[1, 0] = custom_matrix_Es_D.e21;
                                matrix2_edited[1, 1] = custom_matrix_Es_D.e22;
                                matrix2_edited[1, 2] = custom_matrix_Es_D.e23;
                                matrix2_edited[2, 0] = custom_matrix_Es_D.e31;
                                matrix2_edited[2, 1] = custom_matrix_Es_D.e32;
                                matrix2_edited[2, 2] = custom_matrix_Es_D.e33;

                                Rhino.Geometry.Matrix matrix3_edited = new Rhino.Geometry.Matrix(3, 3);
                                matrix3_edited[0, 0] = custom_matrix_Estr_D.e11;
                                matrix3_edited[0, 1] = custom_matrix_Estr_D.e12;
                                matrix3_edited[0, 2] = custom_matrix_Estr_D.e13;
                                matrix3_edited[1, 0] = custom_matrix_Estr_D.e21;
                                matrix3_edited[1, 1] = custom_matrix_Estr_D.e22;
                                matrix3_edited[1, 2] = custom_matrix_Estr_D.e23;
                                matrix3_edited[2, 0] = custom_matrix_Estr_D.e31;
                                matrix3_edited[2, 1] = custom_matrix_Estr_D.e32;
                                matrix3_edited[2, 2] = custom_matrix_Estr_D.e33;

                                // The fourth matrix is 2x2 and uses the same index mapping.
                                Rhino.Geometry.Matrix matrix4_edited = new Rhino.Geometry.Matrix(2, 2);
                                matrix4_edited[0, 0] = matrix_custom_T_D.e11;
                                matrix4_edited[0, 1] = matrix_custom_T_D.e12;
                                matrix4_edited[1, 0] = matrix_custom_T_D.e21;
                                matrix4_edited[1, 1] = matrix_custom_T_D.e22;

                                axisDomain = (new Structs.AxisDomain(closedcurveordered, new ENUM_SurfaceType(nexter.SurfaceType),
                              nexter.Thickness, relevantMaterial, domainEccentricity.eccentricities.x, holeloops,
                              matrix1_edited, matrix2_edited, matrix3_edited, matrix4_edited,
                                matcolor, contourcolor, ext_reference_x_clone, ext_reference_z_clone));
                            }
                            else
                            {
                                // Only this constructor receives the full thickness and
                                // eccentricity objects, so variable thickness and multi-point
                                // eccentricity data reach the domain only in this case.
                                axisDomain = (new AxisDomain(closedcurveordered, new ENUM_SurfaceType(nexter.SurfaceType),
                                    relevantMaterial, domainThickness, domainEccentricity, holeloops,
                                    matcolor, contourcolor, ext_reference_x_clone, ext_reference_z_clone, -1));
                            }

                        }

                        // Point IDs come only from converted edges, and axisid_line holds only
                        // contour line numbers, not hole lines. The domain's own number and UID
                        // are taken at the same 0-based position.
                        axisDomain.axisid_point.AddRange(points_int_egyeb_);
                        axisDomain.axisUID_point.AddRange(points_uid_int_egyeb_);
                        axisDomain.axisid_line.AddRange(axdomlineslist[empindex_domain_list - 1]);
                        axisDomain.axisUID_line.AddRange(axdomlineslistuid[empindex_domain_list - 1]);
                        axisDomain.axisid_domain.Add(node_number[empindex_domain_list - 1]);
                        axisDomain.axisUID_domain.Add(tempNewUIDList[empindex_domain_list - 1]);

                        axdomains.Add(axisDomain);

                        // Advanced last, so every lookup above uses this domain's number.
                        empindex_domain_list++;
                    }

                    // All domains are added at once, after the loop finishes.
                    appData.domains_sent.AddRange(axdomains);
                    return true;
                }
            }
        }

        // Line member class
        public partial class AxisLine : AxisMember, IAXISVMItem
        {
            /// <summary>
            /// Kept parallel to axisid_line: the curve at index i belongs to the AxisVM line number
            /// at index i, and the domain import above relies on this.
            /// </summary>
            public List<Curve> line = new List<Curve>();
            /// <summary>
            /// Field defaults apply only when a constructor leaves them unset; the full constructor
            /// overwrites all of them.
            /// </summary>
            public ENUM_LineType lineType = new ENUM_LineType(AxisVM.ELineType.LT_CABLE);
            public Material material = null;
            public CrossSection crs_start = null, crs_end = null;
            public ENUM_MemberLocXOrientation localXOrientation = new ENUM_MemberLocXOrientation(AxisVM.EMemberLocXOrientation.MEMBERLOC_EDGE1_POINT1);
            public AxReleases start_release = AxReleases.Default;
            public AxReleases end_release = AxReleases.Default;
            public AxReference reference = null;
            public AxLineEccentricity eccentricity = null;
            public ENUM_LineNonLinearity trussType = new ENUM_LineNonLinearity(AxisVM.ELineNonLinearity.lnlTensionAndCompression);
            public double resistance;
            public int serviceClass;
            public double kdef;
            public double kx;
            public AxisDomain domain1 = null;
            public AxisDomain domain2 = null;
            public bool beam7DOF;
            public int materialcolor;
            public int contourcolor;

            public ENUM_GapType gapType = new ENUM_GapType(AxisVM.EGapType.EGT_GapOnly);

            public double activeStiffness,
                         inactiveStiffness,
                         initialOpening,
                         minPenetration,
                         maxPenetration,
                         adjusmtentRatio;
            /// <summary>
            /// Set from the springDir argument of the full constructor.
            /// </summary>
            public ENUM_SpringDirection springType = new ENUM_SpringDirection(AxisVM.ESpringDirection.SPRING_UX);
            /// <summary>
            /// Set from the stiffness argument of the full constructor.
            /// </summary>
            public XYZXXYYZZ_SC springCharacteristics = new XYZXXYYZZ_SC();

            public int seismicIsolatorIndex = 0;
            public double isolatorD2;

            public bool deconstructAsExtended = false;

            public bool createMember = false;
            public bool meshExists = false;

            public AxSpringCharacteristics isolatorChar = null;

            /// <summary>
            /// True for cable, simple and rigid-link lines. Truss, beam and rib lines are basic
            /// only when kdef and serviceClass are both -1, the values set by the short
            /// constructor.
            /// </summary>
            public bool IsBasicLine
            {
                get
                {
                    // For example, a beam with kdef 0.6 and serviceClass 1 is not basic, while the
                    // same beam with both at -1 is. Spring and gap lines are never basic, since
                    // they are not listed.
                    if ((((lineType.t == AxisVM.ELineType.LT_TRUSS) ||
                        (lineType.t == AxisVM.ELineType.LT_BEAM) ||
                        (lineType.t == AxisVM.ELineType.LT_RIB)) &&
                        ((kdef == -1.0) && (serviceClass == -1))) ||

                        ((lineType.t == AxisVM.ELineType.LT_CABLE) ||
                        (lineType.t == AxisVM.ELineType.LT_SIMPLELINE))
                     || (lineType.t == AxisVM.ELineType.LT_RIGIDLINK)
                     )
                        return true;
                    else
                        return false;
                }
            }

            /// <summary>
            /// Stores every argument unchanged and passes -1 as the id to the base class;
            /// isolatorChar is optional and defaults to null.
            /// </summary>
            public AxisLine(List<Curve> line,
                            ENUM_LineType lineType,
                            Material material,
                            CrossSection crs_start,
                            CrossSection crs_end,
                            ENUM_MemberLocXOrientation localXOrientation,
                            AxReleases start_release,
                            AxReleases end_release,
                            AxReference reference,
                            AxLineEccentricity eccentricity,
                            ENUM_LineNonLinearity trussType,
                            double resistance,
                            int serviceClass,
                            double kdef,
                            double kx,
                            AxisDomain domain1,
                            AxisDomain domain2,
                            bool beam7DOF,
                            int materialcolor,
                            int contourcolor,
                            ENUM_GapType gapType,
                            double activeStiffness,
                            double inactiveStiffness,
                            double initialOpening,
                            double minPenetration,
                            double maxPenetration,
                            double adjusmtentRatio,
                            ENUM_SpringDirection springDir,
                            XYZXXYYZZ_SC stiffness,
                            int seismicIsolatorIndex,
                            double isolatorD2,
                            bool createMember,
                            bool meshExists,
                            AxSpringCharacteristics isolatorChar = null
                            )
                : base(-1)
            {
                this.line = line;
                this.lineType = lineType;
                this.material = material;
                this.crs_start = crs_start;
                this.crs_end = crs_end;
                this.localXOrientation = localXOrientation;
                this.start_release = start_release;
                this.end_release = end_release;
                this.reference = reference;
                this.eccentricity = eccentricity;
                this.trussType = trussType;
                this.resistance = resistance;
                this.serviceClass = serviceClass;
                this.kdef = kdef;
                this.kx = kx;
                this.domain1 = domain1;
                this.domain2 = domain2;
                this.beam7DOF = beam7DOF;
                this.materialcolor = materialcolor;
                this.contourcolor = contourcolor;

                this.gapType = gapType;
                this.activeStiffness = activeStiffness;
                this.inactiveStiffness = inactiveStiffness;
                this.initialOpening = initialOpening;
                this.minPenetration = minPenetration;
                this.maxPenetration = maxPenetration;
                this.adjusmtentRatio = adjusmtentRatio;
                // The constructor argument names differ here: springDir is stored in springType
                // and stiffness in springCharacteristics.
                this.springType = springDir;
                this.springCharacteristics = stiffness;

                this.seismicIsolatorIndex = seismicIsolatorIndex;
                this.isolatorD2 = isolatorD2;

                this.createMember = createMember;
                this.meshExists = meshExists;
                this.isolatorChar = isolatorChar;
            }

            /// <summary>
            /// Assigned once in the static constructor below and read-only afterwards.
            /// </summary>
            public static Structs.AxisLine Default { get; }

            public GHAxSelectItemType SelectItemType
            {
                get
                {
                    // Spring and gap lines get their own select types; every other line type
                    // counts as a member.
                    if (lineType.t == AxisVM.ELineType.LT_SPRING) return GHAxSelectItemType.sitSpring;
                    else if (lineType.t == AxisVM.ELineType.LT_GAP) return GHAxSelectItemType.sitGap;
                    else return GHAxSelectItemType.sitMember;
                }
            }

            /// <summary>
            /// Chains to the short constructor with no material or cross-section, the default line
            /// type and id -1, so kdef and serviceClass end up as -1.
            /// </summary>
            public AxisLine(List<Curve> line)
                : this(line, null, null, ENUM_LineType.Default, -1)
            {
            }

            static AxisLine()
            {
                // Built with the short constructor, so Default has an empty curve list, null
                // material and section, id -1, and kdef and serviceClass of -1.
                Default = new Structs.AxisLine(
                    new List<Curve>(), null, null, Structs.ENUM_LineType.Default, -1);
            }
            /// <summary>
            /// serviceClass and kdef are set to -1 so that IsBasicLine treats truss, beam and rib
            /// lines made this way as basic. Only the start cross-section is set.
            /// </summary>
            public AxisLine(List<Curve> line, Material material, CrossSection crosssection, Structs.ENUM_LineType lineType, int id = -1)
                : base(id)
            {
                // Fields not set here keep their declared defaults, for example a null end
                // cross-section and a null reference.
                this.line = line;
                this.material = material;
                this.crs_start = crosssection;
                this.lineType = lineType;
                this.serviceClass = -1;
                this.kdef = -1;
            }

            public override BoundingBox ClippingBox
            {
                get
                {
                    // With no curves the empty box is returned and the reference is not
                    // considered.
                    if (line.Count == 0)
                    {
                        return BoundingBox.Empty;
                    }
                    else
                    {
                        var body = new BoundingBox();

                        foreach (var l in line)
                        {
                            // GetBoundingBox(true) asks for an accurate box, and each curve's box
                            // is merged into one.
                            body.Union(l.GetBoundingBox(true));
                        }

                        // None and angle references add no extent of their own. Any other
                        // reference type makes the box grow to include the reference's geometry.
                        if (reference != null && reference.refType.t != AxisVM.EReferenceType.RT_NONE
                            && reference.refType.t != AxisVM.EReferenceType.RT_ANGLE)
                            body.Union(reference.ClippingBox);

                        return body;
                    }

                }
            }
        }
    }
}
