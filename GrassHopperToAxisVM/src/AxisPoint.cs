/*
 * Represents one or more structural nodes as a list of points that share one degree-of-freedom
 * value, and carries the AxisVM node ids and UIDs inherited from AxisMember. Grasshopper previews
 * it through ClippingBox and DrawViewportWires, and compares it through Equals or the
 * geometry-only GeometryEquals. SetupAxItem works in the other direction: it reads every node of
 * the current AxisVM model in bulk and appends one single-point AxisPoint per node to
 * appData.points_sent.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static GrassHopperToAxisVM.Structs;





namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public class AxisPoint : AxisMember, IAXISVMItem
        {
            public List<Point3d> point;
            public ENUM_DegreeOfFreedom dof;
            /// <summary>
            /// Each point adds a cube inflated by 1 unit on every side, so a lone point still
            /// yields a box 2 units wide. An empty list gives BoundingBox.Empty.
            /// </summary>
            public override BoundingBox ClippingBox
            {
                get
                {
                    if (point.Count == 0)
                    {
                        return BoundingBox.Empty;
                    }
                    else
                    {
                        BoundingBox bbox = new BoundingBox();
                        foreach (var p in point)
                        {
                            BoundingBox tempbbox = new BoundingBox(p, p);
                            tempbbox.Inflate(1);
                            bbox.Union(tempbbox);
                        }
                        return bbox;
                    }
                }
            }

            public AxisPoint(List<Point3d> point, ENUM_DegreeOfFreedom dof, int id = -1)
                : base(id)
            {
                this.point = point;
                this.dof = dof;
            }

            /// <summary>
            /// Default is one shared static object with no points, the default degree-of-freedom
            /// value and id -1. Changing its list or dof changes it for every user of Default.
            /// </summary>
            public static AxisPoint Default { get; } = new AxisPoint(
                point: new List<Point3d>(){}, 
                dof: new ENUM_DegreeOfFreedom(default(EDegreeOfFreedom)), 
                id: -1);

            /* IAXISVMItem */
            public GHAxSelectItemType SelectItemType => GHAxSelectItemType.sitNode;

            
            public override bool Equals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType())
                {
                    return false;
                }
                else
                {
                    var tagetObj = (AxisPoint)obj;

                    bool result = true;
                    // Point order matters because SequenceEqual compares position by position. The
                    // rest of the comparison is left to AxisMember.Equals.
                    result &= point.SequenceEqual(tagetObj.point) && base.Equals(tagetObj);
                    // Two null dofs count as equal. One null dof and one set dof count as
                    // different.
                    result &= (dof != null && tagetObj.dof != null && this.dof.Equals(tagetObj.dof) || (dof == null && tagetObj.dof == null));

                    return result;
                }
            }

            /// Override Equals comparison between two AxisPoint that checks only the geometry
            public override bool GeometryEquals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType())
                {
                    return false;
                }
                else
                {
                    var tagetObj = (AxisPoint)obj;

                    // This is Equals without the dof check, so two nodes at the same positions but
                    // with different degree-of-freedom values still match.
                    return point.SequenceEqual(tagetObj.point) && base.Equals(tagetObj);
                }
            }

            /// Override Hash function
            public override int GetHashCode()
            {
                // The hash is only the id. All clones get id -1, so they share one hash and rely
                // on Equals.
                return id;
            }

            /// Override Clone function
            public override AxisMember Clone()
            {
                // Point3d is a struct, so the new list holds independent copies of the
                // coordinates. The clone gets id -1 but keeps the source's AxisVM ids and UIDs.
                List<Point3d> temppoint = point.ConvertAll(x => x);

                AxisMember axismember = new AxisPoint(point: temppoint, dof: dof.Clone(), id: -1);
                axismember.axisid_point = this.axisid_point;
                axismember.axisid_line = this.axisid_line;
                axismember.axisid_meshSurface = this.axisid_meshSurface;
                axismember.axisid_domain = this.axisid_domain;

                axismember.axisUID_point = this.axisUID_point;
                axismember.axisUID_line = this.axisUID_line;
                axismember.axisUID_meshSurface = this.axisUID_meshSurface;
                axismember.axisUID_domain = this.axisUID_domain;

                return axismember;
            }

            /// Override ToString function
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(Convert.ToString(point.Count == 1? "Node:\n" : "Nodes:\n"));
                for (int i = 0; i < point.Count; i++)
                {
                    sb.Append(String.Format("{{{0}, {1}, {2}}}\n", Math.Round(point[i].X, 3), Math.Round(point[i].Y, 3), Math.Round(point[i].Z, 3)));
                }

                // A zero dof prints nothing. A named enum value prints its name. Any other value
                // is split into its bits 2^0 through 2^6, and each set bit prints as its own DOF.
                // For example, a value of 5 that is not a named member prints the entries for 1
                // and 4.
                if (dof.t != 0)
                {
                    sb.Append("DOF: ");
                    if (Enum.IsDefined(typeof(EDegreeOfFreedom), dof.t))
                    {
                        sb.Append(dof.ToString() + " " + Convert.ToString("\n"));
                    }
                    else
                    {
                        sb.Append(Convert.ToString("\n"));
                        for (int i = 0; i <= 6; i++)
                        {
                            int index = (int)dof.t & (int)Math.Pow(2, i);
                            if (index == (int)Math.Pow(2, i))
                            {
                                ENUM_DegreeOfFreedom tempTransDof = new ENUM_DegreeOfFreedom(index);
                                sb.Append(tempTransDof.ToString() + " " + Convert.ToString("\n"));
                            }
                        }
                    }
                }
                return sb.ToString();
            }

            public override void DrawViewportWires(GH_PreviewWireArgs args)
            {
                if (point.Count == 0)
                {
                    return;
                }

                // Points are drawn at a fixed size of 3 in the preview colour that Grasshopper
                // passes in.
                args.Pipeline.DrawPoints(point, PointStyle.RoundSimple, 3, args.Color);
            }

            public List<IGH_Param> GetIGHParamList(bool param = false)
            {
                // The inputs come from a fresh GH_AxPoint component, so they match that
                // component's parameter layout.
                GH_Component ghComponent = new GH_AxPoint();
                List<IGH_Param> Inputs = ghComponent.Params.Input;
                return Inputs;
            }


            public bool SetupAxItem(AxisAppData appData)
            {
                AxisVM.IAxisVMModel axModel = appData?.GetAxModel();
                if (axModel == null) return false;

                AxisVM.IAxisVMNodes axNodes = axModel.Nodes;
                int count = axNodes.Count;

                List<int> ids = new List<int>();
                // AxisVM node indices start at 1, so ids runs from 1 to Count and entry i here is
                // node i.
                for (int i = 1; i <= count; i++)
                {
                    ids.Add(i);
                }

                Array xyz = null;
                Array dofs = null;
                Array uids = null;


                var idarr = ids.ToArray();
                axNodes.BulkGetCoord(idarr, ref xyz);
                axNodes.BulkGetDOF(idarr, ref dofs);
                axNodes.BulkGetUIDs(idarr, ref uids);

                // With no model, or with no coordinate or DOF data, the method returns false and
                // leaves points_sent untouched.
                if (xyz == null || dofs == null) return false;


                List<Structs.AxisPoint> retAxisPoints = new List<AxisPoint>();

                foreach (AxisVM.RPoint3d item in xyz)
                {
                    // The starting dof value is a placeholder that the DOF loop below replaces.
                    var p = new AxisPoint(new List<Point3d>() { new Point3d(item.x, item.y, item.z) }, new ENUM_DegreeOfFreedom(35));


                    retAxisPoints.Add(p);
                }


                List<int> tempuids = new List<int>();
                foreach (int item in uids)
                {
                    tempuids.Add(item);
                }


                int index = 0;
                // The three bulk arrays are read in the same order as idarr, so entry k of each
                // belongs to node k+1. That alignment is what lets index pair each dof with its
                // 1-based node id and its UID.
                foreach (EDegreeOfFreedom item in dofs)
                {
                    retAxisPoints[index].dof.t = item;

                    retAxisPoints[index].axisid_point.Add(index + 1);
                    retAxisPoints[index].axisUID_point.Add(tempuids[index]);

                    index++;
                }

                appData.points_sent.AddRange(retAxisPoints);

                return true;
            }
        }
    }
}
