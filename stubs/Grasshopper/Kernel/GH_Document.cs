// Stand-in for Grasshopper: the document, which holds objects and solves them in dependency order.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Grasshopper.Kernel
{
    public class GH_SolutionEventArgs : EventArgs
    {
        public GH_SolutionEventArgs(GH_Document document) { Document = document; }
        public GH_Document Document { get; }
    }

    /// <summary>
    /// Holds the objects of a definition. NewSolution solves every object that is not solved yet:
    /// before an object, the objects its inputs are wired to (in any order on the document). An
    /// object is solved once per solution; expiring an object (ExpireSolution) clears its data
    /// and that of everything downstream, so the next solution computes them again.
    /// ExpireSolution(true) on an object starts that solution at once; during a solution it only
    /// expires, and a solution scheduled with ScheduleSolution picks the expired objects up.
    /// </summary>
    public class GH_Document
    {
        public delegate void GH_ScheduleDelegate(GH_Document doc);
        public delegate void SolutionStartEventHandler(object sender, GH_SolutionEventArgs e);
        public delegate void SolutionEndEventHandler(object sender, GH_SolutionEventArgs e);

        private readonly List<IGH_DocumentObject> m_objects = new List<IGH_DocumentObject>();
        private readonly object m_solveLock = new object();
        private bool m_solving;
        private readonly Dictionary<IGH_InstanceDescription, string> m_nickNames = new Dictionary<IGH_InstanceDescription, string>();

        public IList<IGH_DocumentObject> Objects => m_objects.AsReadOnly();
        public int ObjectCount => m_objects.Count;

        public event SolutionStartEventHandler SolutionStart;
        public event SolutionEndEventHandler SolutionEnd;

        #region objects
        public bool AddObject(IGH_DocumentObject obj, bool update) => AddObject(obj, update, m_objects.Count);

        public bool AddObject(IGH_DocumentObject obj, bool update, int index)
        {
            if (obj == null || m_objects.Contains(obj)) return false;
            m_objects.Insert(Math.Max(0, Math.Min(index, m_objects.Count)), obj);
            if (obj is GH_DocumentObject docObject) docObject.m_document = this;
            if (update) NewSolution(false);
            return true;
        }

        /// <summary>Takes an object off the document with all its wires.</summary>
        public bool RemoveObject(IGH_DocumentObject obj, bool update)
        {
            if (!m_objects.Remove(obj)) return false;
            foreach (var p in InputsOf(obj)) p.RemoveAllSources();
            foreach (var p in OutputsOf(obj))
                foreach (var recipient in p.Recipients.ToList()) recipient.RemoveSource(p);
            if (obj is GH_DocumentObject docObject) docObject.m_document = null;
            if (update) NewSolution(false);
            return true;
        }

        /// <summary>The object with this instance id; else the first component of this kind (its ComponentGuid).</summary>
        public IGH_Component FindComponent(Guid id)
        {
            return m_objects.OfType<IGH_Component>().FirstOrDefault(o => o.InstanceGuid == id)
                ?? m_objects.OfType<IGH_Component>().FirstOrDefault(o => o.ComponentGuid == id);
        }

        /// <summary>The objects whose attributes are selected.</summary>
        public List<IGH_DocumentObject> SelectedObjects() => m_objects.Where(o => o.Attributes.Selected).ToList();

        /// <summary>The objects whose name or nickname is one of these, at most limit of them.</summary>
        public List<IGH_DocumentObject> FindObjects(List<string> names, int limit)
        {
            return m_objects.Where(o => names.Contains(o.Name) || names.Contains(o.NickName)).Take(limit).ToList();
        }

        /// <summary>Shows full names: every parameter's nickname becomes its name (kept to be given back).</summary>
        public void ConvertNickNamesToFullNames()
        {
            foreach (var p in m_objects.SelectMany(o => InputsOf(o).Concat(OutputsOf(o))))
            {
                if (!m_nickNames.ContainsKey(p)) m_nickNames[p] = p.NickName;
                p.NickName = p.Name;
            }
        }

        /// <summary>Shows nicknames again: the nicknames kept by ConvertNickNamesToFullNames come back.</summary>
        public void ConvertFullNamesToNickNames()
        {
            foreach (var pair in m_nickNames) pair.Key.NickName = pair.Value;
            m_nickNames.Clear();
        }
        #endregion

        #region solution
        public void NewSolution(bool expireAllObjects)
        {
            lock (m_solveLock)
            {
                if (m_solving) return;
                m_solving = true;
                try
                {
                    SolutionStart?.Invoke(this, new GH_SolutionEventArgs(this));
                    if (expireAllObjects)
                        foreach (var obj in m_objects.OfType<IGH_ActiveObject>()) obj.ClearData();
                    var visiting = new HashSet<IGH_DocumentObject>();
                    foreach (var obj in m_objects.ToList()) Solve(obj, visiting);
                }
                finally { m_solving = false; }
                SolutionEnd?.Invoke(this, new GH_SolutionEventArgs(this));
            }
        }

        /// <summary>After delay milliseconds, calls back (when given) and solves again.</summary>
        public void ScheduleSolution(int delay, GH_ScheduleDelegate callback)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                timer.Dispose();
                lock (m_solveLock)
                {
                    callback?.Invoke(this);
                    NewSolution(false);
                }
            }, null, Math.Max(0, delay), Timeout.Infinite);
        }

        /// <summary>Solves what an expired object needs: its document, or the object and what feeds it.</summary>
        internal static void Recompute(IGH_DocumentObject obj)
        {
            var doc = obj.OnPingDocument();
            if (doc != null) doc.NewSolution(false);
            else Solve(TopLevel(obj), new HashSet<IGH_DocumentObject>());
        }

        private static void Solve(IGH_DocumentObject obj, HashSet<IGH_DocumentObject> visiting)
        {
            if (!(obj is IGH_ActiveObject active)) return;
            if (active.Phase == GH_SolutionPhase.Computed || active.Phase == GH_SolutionPhase.Failed) return;
            if (!visiting.Add(obj)) return;
            foreach (var input in InputsOf(obj))
                foreach (var source in input.Sources)
                    Solve(TopLevel(source), visiting);
            active.CollectData();
            active.ComputeData();
        }

        internal static IGH_DocumentObject TopLevel(IGH_DocumentObject obj)
            => obj is IGH_ParamWiring wiring && wiring.OwnerComponent != null ? wiring.OwnerComponent : obj;

        private static IEnumerable<IGH_Param> InputsOf(IGH_DocumentObject obj)
        {
            if (obj is IGH_Component component) return component.Params.Input;
            if (obj is IGH_Param param) return new[] { param };
            return Enumerable.Empty<IGH_Param>();
        }

        private static IEnumerable<IGH_Param> OutputsOf(IGH_DocumentObject obj)
        {
            if (obj is IGH_Component component) return component.Params.Output;
            if (obj is IGH_Param param) return new[] { param };
            return Enumerable.Empty<IGH_Param>();
        }
        #endregion
    }
}
