/*
 * Wraps a design-member struct as Grasshopper goo and publishes it through a hidden persistent
 * parameter. Duplicate goes through the copy constructor, which takes its value from the struct's
 * Clone. Equals and GetHashCode both defer to the wrapped value.
 */
using AxisVM;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    // ########## Goo ##########
    #region Goo
    public class AxDesignMember_OBSOLETE_V6p2 : GH_Goo<Structs.AxDesignMember_OBSOLETE_V6p2>
    {
        /// <summary>
        /// Copies through the value's Clone, so a null source or a null source value throws.
        /// </summary>
        public AxDesignMember_OBSOLETE_V6p2(AxDesignMember_OBSOLETE_V6p2 source)
        {
            Value = source.Value.Clone();
        }

        public AxDesignMember_OBSOLETE_V6p2()
        {
            Value = Structs.AxDesignMember_OBSOLETE_V6p2.Default;
        }

        public override IGH_Goo Duplicate() { return new AxDesignMember_OBSOLETE_V6p2(this); }

        public override bool IsValid { get { return true; } }
        public override string TypeName { get { return "AxDM_V6p2"; } }
        public override string TypeDescription { get { return "AXISVM Design Member (steel or timber)"; } }

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            // Requires the exact runtime type, so derived types never compare equal.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            AxDesignMember_OBSOLETE_V6p2 other = (AxDesignMember_OBSOLETE_V6p2)obj;
            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // The hash follows the wrapped value, in step with Equals above.
            return Value.GetHashCode();
        }
    }
    #endregion

    // ########## Parameters ##########
    #region Parameters
    public class AxDesignMemberParameter_OBSOLETE_V6p2 : GH_PersistentParam<AxDesignMember_OBSOLETE_V6p2>
    {
        public AxDesignMemberParameter_OBSOLETE_V6p2() :
          base("AXISVM Design Member_V6p2", "AxDM_V6p2", "AXISVM Design Member (steel or timber)", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure
        {
            get
            {
                // no exposure
                return GH_Exposure.hidden;
            }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ip_AxDesignMember;
            }
        }

        public override Guid ComponentGuid
        {
            // Persistent identity of this parameter. It must stay unchanged for saved definitions
            // to load, and distinct from every other parameter's id.
            get { return new Guid("AED72786-EB71-4626-B8FE-7C80D9029799"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref AxDesignMember_OBSOLETE_V6p2 value)
        {
            // Prompting gathers no input and yields goo holding the struct's Default settings.
            value = new AxDesignMember_OBSOLETE_V6p2();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxDesignMember_OBSOLETE_V6p2> values)
        {
            values = new List<AxDesignMember_OBSOLETE_V6p2>();
            // An empty list counts as success, so a plural prompt adds no items.
            return GH_GetterResult.success;
        }
    }
    #endregion
}
