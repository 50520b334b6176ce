/*
 * Wraps the nonlinear-analysis iteration settings struct as a Grasshopper goo value so it can pass
 * between components. Each constructor fills Value, duplication goes through Value.Clone(), and
 * equality is delegated to the wrapped value.
 */
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using System;

namespace GrassHopperToAxisVM
{
    public class AxIterationControl : GH_Goo<Structs.AxIterationControl>
    {
        public AxIterationControl(AxIterationControl source) => Value = source.Value.Clone();
        public AxIterationControl(bool strainIncAutoConstraint, bool displIncConstraint, double dic_displacement, double dic_rotation)
            => Value = new Structs.AxIterationControl(strainIncAutoConstraint, displIncConstraint, dic_displacement, dic_rotation);
        public AxIterationControl() => Value = Structs.AxIterationControl.Default;
        public override IGH_Goo Duplicate() => new AxIterationControl(this);
        public override bool IsValid => true;
        public override string TypeName => "AxIterationControl";
        public override string TypeDescription => "AXISVM Iteration Control settings for nonlinear static analysis.";
        public override string ToString() => Value.ToString();
        public override bool Equals(object obj)
        {
            // Only objects of exactly the same runtime type compare equal, so a subclass instance
            // never equals a base instance.
            if (obj == null || !base.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            AxIterationControl x = (AxIterationControl)obj;
            return Value.Equals(x.Value);
        }
        /// <summary>
        /// A constant hash stays consistent with Equals, since any two equal wrappers return the
        /// same code.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
    }
}
