// Stand-in for Grasshopper: objects that take part in a solution (runtime messages, phases, expiry).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Grasshopper.Kernel
{
    public abstract class GH_ActiveObject : GH_DocumentObject, IGH_ActiveObject
    {
        private readonly List<KeyValuePair<GH_RuntimeMessageLevel, string>> m_messages = new List<KeyValuePair<GH_RuntimeMessageLevel, string>>();

        protected GH_ActiveObject() { }
        protected GH_ActiveObject(string name, string nickname, string description, string category, string subCategory)
            : base(name, nickname, description, category, subCategory) { }
        protected GH_ActiveObject(GH_InstanceDescription tag) : base(tag) { }

        public bool Locked { get; set; }

        public GH_SolutionPhase Phase { get; set; } = GH_SolutionPhase.Blank;

        #region runtime messages
        /// <summary>Keeps a message for this solution; the same text at the same level is kept once.</summary>
        public virtual void AddRuntimeMessage(GH_RuntimeMessageLevel level, string text)
        {
            lock (m_messages)
            {
                var entry = new KeyValuePair<GH_RuntimeMessageLevel, string>(level, text);
                if (!m_messages.Contains(entry)) m_messages.Add(entry);
            }
        }

        public IList<string> RuntimeMessages(GH_RuntimeMessageLevel level)
        {
            lock (m_messages) return m_messages.Where(m => m.Key == level).Select(m => m.Value).ToList();
        }

        /// <summary>The most severe level among the kept messages.</summary>
        public GH_RuntimeMessageLevel RuntimeMessageLevel
        {
            get
            {
                lock (m_messages)
                {
                    var level = GH_RuntimeMessageLevel.Blank;
                    foreach (var m in m_messages) if (m.Key > level) level = m.Key;
                    return level;
                }
            }
        }

        public virtual void ClearRuntimeMessages()
        {
            lock (m_messages) m_messages.Clear();
        }
        #endregion

        #region solution
        public abstract void ClearData();
        public abstract void CollectData();
        public abstract void ComputeData();

        /// <summary>
        /// Drops the results of the last solution here and downstream. With recompute, the document
        /// solves again (an object on no document solves itself and what it depends on).
        /// </summary>
        public override void ExpireSolution(bool recompute)
        {
            if (!m_expiring)
            {
                m_expiring = true;
                try
                {
                    ClearData();
                    ExpireDownStreamObjects();
                }
                finally { m_expiring = false; }
            }
            if (recompute) GH_Document.Recompute(this);
        }

        private bool m_expiring;

        /// <summary>Expires what reads this object's data.</summary>
        protected virtual void ExpireDownStreamObjects() { }
        #endregion
    }
}
