/*
 * Describes a load group: a name, a group type, a simultaneous flag and a combination type. Equals
 * compares those four, the hash is built from the name and the flag, and Clone copies them
 * together with the axis id. ToString writes a short summary whose last line ends in a newline.
 */
using Grasshopper.Kernel.Types;
using System;
using System.Linq;
using System.Text;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        //=======================================================================================
        public class AxLoadGroup
        //=======================================================================================
        {
            /// <summary>
            /// The constructor always overwrites id and nameID, so these starting values never
            /// last.
            /// </summary>
            public int id = -100;

            public string nameID = "lg1";
            public ENUM_LoadGroupType lgt;
            public bool simultan = false;
            public ENUM_GroupCombinationType lgct;

            /// <summary>
            /// axisid is not a constructor parameter; it stays -111 until set and is copied by
            /// Clone.
            /// </summary>
            public int axisid = -111;

            public AxLoadGroup(string name, ENUM_LoadGroupType lgt, bool simultan, ENUM_GroupCombinationType lgct, int id = -1)
            //=======================================================================================
            {
                this.nameID = name;
                this.lgt = lgt;
                this.simultan = simultan;
                this.lgct = lgct;
                this.id = id;
            }

            /// <summary>
            /// Static default load group
            /// </summary>
            public static AxLoadGroup Default { get; }

            /// <summary>
            /// Static constructor for the default load group
            /// </summary>
            static AxLoadGroup()
            //=======================================================================================
            {
                // Default is one shared static instance named "lg1", not simultaneous, with
                // default types.
                Default = new AxLoadGroup("lg1", ENUM_LoadGroupType.Default, false, ENUM_GroupCombinationType.Default, -1);
            }

            /// <summary>
            /// Overrides the Object.Equals
            /// </summary>
            /// <param name="obj"></param>
            /// <returns></returns>
            public override bool Equals(object obj)
            //=======================================================================================
            {
                // Rejects null and every type other than exactly AxLoadGroup; id and axisid are
                // not compared.
                if (obj is not AxLoadGroup || !this.GetType().Equals(obj.GetType()))
                    return false;

                AxLoadGroup x = (AxLoadGroup)obj;
                bool isEqual = true;
                isEqual &= nameID.Equals(x.nameID);
                isEqual &= lgt.Equals(x.lgt);
                isEqual &= lgct.Equals(x.lgct);
                isEqual &= simultan == x.simultan;
                return isEqual;
            }

            public override int GetHashCode()
            {
                // Equal groups share nameID and simultan, so they always get equal hashes;
                // unchecked lets the multiply by 31 wrap instead of throwing on overflow.
                return unchecked((nameID?.GetHashCode() ?? 0) * 31 + simultan.GetHashCode());
            }


            public AxLoadGroup Clone()
            {
                // Both type values are cloned, so the copy does not share them with the source.
                var ex = new AxLoadGroup(nameID, lgt.Clone(), simultan, lgct.Clone(), id);
                ex.axisid = this.axisid;
                return ex;
            }

            public override string ToString()
            {
                StringBuilder b = new StringBuilder();
                b.Append($"{nameID}\n")
                    .Append($"Load group type: {lgt}\n");
                // The "Simultaneous" line appears only when the flag is true.
                if (simultan) b.Append($"Simultaneous\n");
                b.Append($"Combination type: {lgct}\n");
                return b.ToString();
            }
        }
    }

}
