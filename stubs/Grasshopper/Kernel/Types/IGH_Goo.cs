// Stand-in for Grasshopper: goo, the wrapper every item of a data tree is.
using System;
using GH_IO.Serialization;

namespace Grasshopper.Kernel.Types
{
    public interface IGH_Goo : GH_IO.GH_ISerializable
    {
        bool IsValid { get; }
        string TypeName { get; }
        string TypeDescription { get; }
        IGH_Goo Duplicate();
        bool CastFrom(object source);
        bool CastTo<T>(out T target);
        object ScriptVariable();
        string ToString();
    }

    /// <summary>
    /// Goo around a value of type T. By default a goo casts from a T (or from goo holding one) and
    /// to any type that its value is, or that it is itself.
    /// </summary>
    public abstract class GH_Goo<T> : IGH_Goo
    {
        protected T m_value;

        protected GH_Goo() { m_value = default(T); }
        protected GH_Goo(T internal_data) { m_value = internal_data; }
        protected GH_Goo(GH_Goo<T> other)
        {
            if (other == null) throw new ArgumentNullException(nameof(other));
            m_value = other.m_value;
        }

        public virtual T Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public abstract bool IsValid { get; }
        public abstract string TypeName { get; }
        public abstract string TypeDescription { get; }
        public abstract IGH_Goo Duplicate();
        public abstract override string ToString();

        public virtual bool CastFrom(object source)
        {
            if (source is T t)
            {
                Value = t;
                return true;
            }
            if (source is GH_Goo<T> goo)
            {
                Value = goo.Value;
                return true;
            }
            return false;
        }

        public virtual bool CastTo<Q>(ref Q target)
        {
            if (m_value is Q q)
            {
                target = q;
                return true;
            }
            if (this is Q self)
            {
                target = self;
                return true;
            }
            return false;
        }

        bool IGH_Goo.CastTo<Q>(out Q target)
        {
            target = default(Q);
            return CastTo(ref target);
        }

        public virtual object ScriptVariable() => Value;

        public virtual bool Write(GH_IWriter writer) => true;
        public virtual bool Read(GH_IReader reader) => true;
    }
}
