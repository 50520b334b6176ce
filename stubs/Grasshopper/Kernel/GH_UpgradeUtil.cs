// Stand-in for Grasshopper: the utilities that upgraders use to put a new component in place of an old one.
using System;
using System.Linq;

namespace Grasshopper.Kernel
{
    public static class GH_UpgradeUtil
    {
        /// <summary>Moves every wire that goes into <paramref name="from"/> so that it goes into <paramref name="to"/>.</summary>
        public static void MigrateSources(IGH_Param from, IGH_Param to)
        {
            if (from == null || to == null || ReferenceEquals(from, to)) return;
            foreach (var source in from.Sources.ToList()) to.AddSource(source);
            from.RemoveAllSources();
        }

        /// <summary>Moves every wire that leaves <paramref name="from"/> so that it leaves <paramref name="to"/>.</summary>
        public static void MigrateRecipients(IGH_Param from, IGH_Param to)
        {
            if (from == null || to == null || ReferenceEquals(from, to)) return;
            foreach (var recipient in from.Recipients.ToList()) recipient.ReplaceSource(from, to);
        }

        /// <summary>Gives <paramref name="target"/> the inputs of <paramref name="donor"/>, with their wires, in place of its own.</summary>
        public static void ReplaceInputParameters(IGH_Component donor, IGH_Component target)
        {
            var moved = donor.Params.Input.ToList();
            foreach (var p in target.Params.Input.ToList()) target.Params.UnregisterInputParameter(p, false);
            foreach (var p in moved)
            {
                donor.Params.UnregisterInputParameter(p, false);
                target.Params.RegisterInputParam(p);
            }
        }

        /// <summary>Gives <paramref name="target"/> the outputs of <paramref name="donor"/>, with their wires, in place of its own.</summary>
        public static void ReplaceOutputParameters(IGH_Component donor, IGH_Component target)
        {
            var moved = donor.Params.Output.ToList();
            foreach (var p in target.Params.Output.ToList()) target.Params.UnregisterOutputParameter(p, false);
            foreach (var p in moved)
            {
                donor.Params.UnregisterOutputParameter(p, false);
                target.Params.RegisterOutputParam(p);
            }
        }

        /// <summary>
        /// Makes the component with ComponentGuid <paramref name="newId"/>, moves the wires of the old
        /// one onto it input by input and output by output, and puts it on the document in the old
        /// one's place. Null when no such component is known.
        /// </summary>
        public static IGH_Component SwapComponents(IGH_Component component, Guid newId, bool retainInputAccess = false)
        {
            if (component == null) return null;
            if (!(Instances.ComponentServer.EmitObject(newId) is IGH_Component replacement)) return null;

            replacement.Attributes.Pivot = component.Attributes.Pivot;
            int inputs = Math.Min(component.Params.Input.Count, replacement.Params.Input.Count);
            for (int i = 0; i < inputs; i++)
            {
                MigrateSources(component.Params.Input[i], replacement.Params.Input[i]);
                if (retainInputAccess) replacement.Params.Input[i].Access = component.Params.Input[i].Access;
            }
            int outputs = Math.Min(component.Params.Output.Count, replacement.Params.Output.Count);
            for (int i = 0; i < outputs; i++)
                MigrateRecipients(component.Params.Output[i], replacement.Params.Output[i]);

            var doc = component.OnPingDocument();
            if (doc != null)
            {
                int index = doc.Objects.IndexOf(component);
                doc.RemoveObject(component, false);
                doc.AddObject(replacement, false, index < 0 ? doc.ObjectCount : index);
            }
            return replacement;
        }
    }
}
