// Stand-in for Grasshopper: the input and output parameter lists of a component.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Grasshopper.Kernel
{
    /// <summary>Enumerates the inputs, then the outputs.</summary>
    public class GH_ComponentParamServer : IEnumerable<IGH_Param>
    {
        private readonly IGH_Component m_owner;

        public GH_ComponentParamServer(IGH_Component owner) { m_owner = owner; }

        public IGH_Component Owner => m_owner;
        public List<IGH_Param> Input { get; } = new List<IGH_Param>();
        public List<IGH_Param> Output { get; } = new List<IGH_Param>();

        public bool RegisterInputParam(IGH_Param new_param) => RegisterInputParam(new_param, Input.Count);

        public bool RegisterInputParam(IGH_Param new_param, int index)
        {
            if (new_param == null || Input.Contains(new_param)) return false;
            (new_param as IGH_ParamWiring)?.SetOwner(m_owner, GH_ParamKind.input);
            Input.Insert(Math.Max(0, Math.Min(index, Input.Count)), new_param);
            return true;
        }

        public bool RegisterOutputParam(IGH_Param new_param) => RegisterOutputParam(new_param, Output.Count);

        public bool RegisterOutputParam(IGH_Param new_param, int index)
        {
            if (new_param == null || Output.Contains(new_param)) return false;
            (new_param as IGH_ParamWiring)?.SetOwner(m_owner, GH_ParamKind.output);
            Output.Insert(Math.Max(0, Math.Min(index, Output.Count)), new_param);
            return true;
        }

        /// <summary>Removes an input and its wires.</summary>
        public bool UnregisterInputParameter(IGH_Param param) => UnregisterInputParameter(param, true);

        public bool UnregisterInputParameter(IGH_Param param, bool isolate)
        {
            if (!Input.Remove(param)) return false;
            if (isolate) param.RemoveAllSources();
            (param as IGH_ParamWiring)?.SetOwner(null, GH_ParamKind.floating);
            return true;
        }

        /// <summary>Removes an output and its wires.</summary>
        public bool UnregisterOutputParameter(IGH_Param param) => UnregisterOutputParameter(param, true);

        public bool UnregisterOutputParameter(IGH_Param param, bool isolate)
        {
            if (!Output.Remove(param)) return false;
            if (isolate)
                foreach (var recipient in new List<IGH_Param>(param.Recipients)) recipient.RemoveSource(param);
            (param as IGH_ParamWiring)?.SetOwner(null, GH_ParamKind.floating);
            return true;
        }

        /// <summary>The index of the input with this name or nickname, -1 when none has it.</summary>
        public int IndexOfInputParam(string name) => Input.FindIndex(p => p.Name == name || p.NickName == name);

        public IEnumerator<IGH_Param> GetEnumerator()
        {
            foreach (var p in Input) yield return p;
            foreach (var p in Output) yield return p;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>Tells the component that its parameters changed: the layout is redone.</summary>
        public void OnParametersChanged()
        {
            m_owner.Attributes?.ExpireLayout();
            (m_owner as GH_DocumentObject)?.OnObjectChanged(GH_ObjectEventType.Input);
        }
    }
}
