// The design member data (steel and timber) that the AxDesignMember and
// AxDesignMember_OBSOLETE_V6p2 goo types wrap: the constructor and clone of
// Structs.AxSDMember (the rest of it is in Structs.TimberDesignSettings.cs) and the timber
// member. The design components send the members; these classes hold what was sent.
using System;
using System.Collections.Generic;
using System.Linq;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// A steel or timber design member: the structural lines it is made of, the AXISVM ids of
        /// the design members created on them, and the model they were created in.
        /// </summary>
        public abstract class AxDesignMember
        {
            public AxisAppData appData = null;
            public List<AxisLine> axLines = new List<AxisLine>();
            /// <summary>
            /// Ids of the AXISVM design members that cover axLines.
            /// </summary>
            public List<int> axisIDList = new List<int>();
            public CrossSection crs = null;

            public abstract DesignMemberType MemberType { get; }

            protected AxDesignMember(AxisAppData appData, List<AxisLine> axLines, CrossSection crs)
            {
                this.appData = appData;
                this.axLines = axLines ?? new List<AxisLine>();
                this.crs = crs;
            }

            /// <summary>
            /// A steel member without lines, for goo types that need a value before one is made.
            /// Shared; clone before changing.
            /// </summary>
            public static AxDesignMember Default { get; } = new AxSDMember(null, new List<AxisLine>(), null, null, null, null);

            public abstract AxDesignMember Clone();

            /// <summary>
            /// Brings axisIDList in line with the model, for design members changed in AXISVM
            /// since they were sent.
            /// </summary>
            public virtual void ReviewMemberIDs(IAxisVMModel axModel)
            {
            }

            /// <summary>
            /// The review shared by steel and timber members: when a stored design member no longer
            /// resolves, or reaches outside axLines, the ids are rebuilt from the model's design
            /// members that lie wholly on the lines of the structural members of each line.
            /// getLineIds returns a negative value for an id that does not resolve.
            /// </summary>
            protected void ReviewMemberIDs(IAxisVMModel axModel, int designMemberCount, Func<int, List<int>> getLineIds)
            {
                bool atypical = false;
                foreach (int id in axisIDList)
                {
                    List<int> lineIDs = getLineIds(id);
                    if (lineIDs == null || !lineIDs.All(lineID => axLines.Any(axLine => axLine.axisid_line.Contains(lineID))))
                    {
                        atypical = true;
                        break;
                    }
                }
                if (!atypical) return;

                axisIDList.Clear();
                IAxisVMMembers members = axModel.Members;
                List<List<int>> lineIDListList = new List<List<int>>();
                foreach (AxisLine lines in axLines)
                {
                    List<int> lineIDList = new List<int>();
                    for (int i = 0; i < lines.axisUID_member.Count; i++)
                    {
                        Array memberLineIDs = null;
                        IAxisVMMember attachedMember = members[members.get_IndexOfUID(lines.axisUID_member[i])];
                        attachedMember.GetLines(ref memberLineIDs);
                        if (memberLineIDs != null)
                            foreach (int item in memberLineIDs) lineIDList.Add(item);
                    }
                    lineIDListList.Add(lineIDList);
                }
                // Design member ids run from 1 to Count.
                List<int> ids = new List<int>();
                List<List<int>> idLines = new List<List<int>>();
                for (int id = 1; id <= designMemberCount; id++)
                {
                    List<int> lineIDs = getLineIds(id);
                    if (lineIDs == null || lineIDs.Count == 0) continue;
                    ids.Add(id);
                    idLines.Add(lineIDs);
                }
                for (int l = 0; l < axLines.Count; l++)
                    for (int k = 0; k < ids.Count; k++)
                        if (idLines[k].All(lineID => lineIDListList[l].Contains(lineID)))
                            axisIDList.Add(ids[k]);
            }
        }

        /// <summary>
        /// A steel design member with the settings it was created with.
        /// </summary>
        public partial class AxSDMember : AxDesignMember
        {
            public AxSD_ULSSettings ulsSettings = null;
            public AxSDFireSettings fireSettings = null;
            public AxSD_SLSSettings slsSettings = null;

            public AxSDMember(AxisAppData appData, List<AxisLine> axLines, AxSD_ULSSettings ulsSettings, AxSDFireSettings fireSettings, AxSD_SLSSettings slsSettings, CrossSection crs)
                : base(appData, axLines, crs)
            {
                this.ulsSettings = ulsSettings;
                this.fireSettings = fireSettings;
                this.slsSettings = slsSettings;
            }

            public override DesignMemberType MemberType => DesignMemberType.Steel;

            /// <summary>
            /// Settings and lines are cloned, the ids copied; the model data is shared.
            /// </summary>
            public override AxDesignMember Clone()
            {
                AxSDMember copy = new AxSDMember(appData, axLines?.ConvertAll(x => (AxisLine)x?.Clone()), ulsSettings?.Clone(), fireSettings?.Clone(), slsSettings?.Clone(), crs);
                copy.axisIDList = axisIDList?.ToList() ?? new List<int>();
                return copy;
            }
        }

        /// <summary>
        /// A timber design member.
        /// </summary>
        public class AxTDMember : AxDesignMember
        {
            public AxTDMember(AxisAppData appData, List<AxisLine> axLines, CrossSection crs)
                : base(appData, axLines, crs)
            {
            }

            public override DesignMemberType MemberType => DesignMemberType.Timber;

            public override AxDesignMember Clone()
            {
                AxTDMember copy = new AxTDMember(appData, axLines?.ConvertAll(x => (AxisLine)x?.Clone()), crs);
                copy.axisIDList = axisIDList?.ToList() ?? new List<int>();
                return copy;
            }

            /// <summary>
            /// The review of steel members, on the model's timber design members.
            /// </summary>
            public override void ReviewMemberIDs(IAxisVMModel axModel)
            {
                IAxisVMTimberDesignMembers tds = axModel.TimberDesignMembers;
                ReviewMemberIDs(axModel, tds.Count, id =>
                {
                    Array lineIDs = null;
                    if (tds.GetLineIds(id, ref lineIDs) <= 0 || lineIDs == null) return null;
                    return lineIDs.Cast<int>().ToList();
                });
            }
        }

        /// <summary>
        /// A design member of V6p2 (steel or timber): its lines, the settings it was created with
        /// and the id of the AXISVM design member, -100 until it is created.
        /// </summary>
        public abstract class AxDesignMember_OBSOLETE_V6p2
        {
            public AxisAppData appData = null;
            public List<AxisLine> axLines = new List<AxisLine>();
            public CrossSection crs = null;
            public int axisid = -100;

            public abstract DesignMemberType MemberType { get; }

            protected AxDesignMember_OBSOLETE_V6p2(AxisAppData appData, List<AxisLine> axLines, CrossSection crs, int axisid)
            {
                this.appData = appData;
                this.axLines = axLines ?? new List<AxisLine>();
                this.crs = crs;
                this.axisid = axisid;
            }

            /// <summary>
            /// A steel member without lines, for goo types that need a value before one is made.
            /// Shared; clone before changing.
            /// </summary>
            public static AxDesignMember_OBSOLETE_V6p2 Default { get; } = new AxSDMember_OBSOLETE_V6p2(null, new List<AxisLine>(), null, null, null, null, -100);

            public abstract AxDesignMember_OBSOLETE_V6p2 Clone();

            public override string ToString()
            {
                return string.Format("{0} design member{1}, {2} line(s)\n", MemberType, axisid > 0 ? " #" + axisid : "", axLines?.Count ?? 0);
            }
        }

        /// <summary>
        /// A steel design member of V6p2 with the settings it was created with.
        /// </summary>
        public class AxSDMember_OBSOLETE_V6p2 : AxDesignMember_OBSOLETE_V6p2
        {
            public AxSD_ULSSettings_OBSOLETE_V6p2 ulsSettings = null;
            public AxSDFireSettings fireSettings = null;
            public AxSD_SLSSettings slsSettings = null;

            public AxSDMember_OBSOLETE_V6p2(AxisAppData appData, List<AxisLine> axLines, AxSD_ULSSettings_OBSOLETE_V6p2 ulsSettings, AxSDFireSettings fireSettings, AxSD_SLSSettings slsSettings, CrossSection crs, int axisid)
                : base(appData, axLines, crs, axisid)
            {
                this.ulsSettings = ulsSettings;
                this.fireSettings = fireSettings;
                this.slsSettings = slsSettings;
            }

            public override DesignMemberType MemberType => DesignMemberType.Steel;

            public override AxDesignMember_OBSOLETE_V6p2 Clone()
            {
                return new AxSDMember_OBSOLETE_V6p2(appData, axLines?.ConvertAll(x => (AxisLine)x?.Clone()), ulsSettings?.Clone(), fireSettings?.Clone(), slsSettings?.Clone(), crs, axisid);
            }
        }
    }
}
