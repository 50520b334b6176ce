// The timber design member of V6p2 (used by GH_TD1_OBSOLETE_V6p2), beside the steel one,
// AxSDMember_OBSOLETE_V6p2.
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// A timber design member of V6p2: the lines it was created on and the id the creation
        /// returned.
        /// </summary>
        public class AxTDMember_OBSOLETE_V6p2 : AxDesignMember_OBSOLETE_V6p2
        {
            public AxTDMember_OBSOLETE_V6p2(AxisAppData appData, List<AxisLine> axLines, CrossSection crs, int axisid)
                : base(appData, axLines, crs, axisid)
            {
            }

            public override DesignMemberType MemberType => DesignMemberType.Timber;

            public override AxDesignMember_OBSOLETE_V6p2 Clone()
            {
                return new AxTDMember_OBSOLETE_V6p2(appData, axLines?.ConvertAll(x => (AxisLine)x?.Clone()), crs, axisid);
            }
        }
    }
}
