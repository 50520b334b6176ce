// Stand-in for Grasshopper: the component server, which keeps category icons and makes objects by their ComponentGuid.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;

namespace Grasshopper.Kernel
{
    public class GH_ComponentServer
    {
        private readonly Dictionary<string, Bitmap> m_icons = new Dictionary<string, Bitmap>();
        private readonly Dictionary<string, char> m_symbols = new Dictionary<string, char>();
        private readonly Dictionary<Guid, Type> m_types = new Dictionary<Guid, Type>();
        private readonly HashSet<Assembly> m_scanned = new HashSet<Assembly>();

        public void AddCategoryIcon(string category, Bitmap icon) => m_icons[category] = icon;

        public void AddCategorySymbolName(string category, char symbol) => m_symbols[category] = symbol;

        /// <summary>The icon given for a category, null when none was.</summary>
        public Bitmap GetCategoryIcon(string category) => m_icons.TryGetValue(category, out var icon) ? icon : null;

        /// <summary>The one-letter symbol given for a category, '\0' when none was.</summary>
        public char GetCategorySymbolName(string category) => m_symbols.TryGetValue(category, out var symbol) ? symbol : '\0';

        /// <summary>
        /// A new instance of the document object whose ComponentGuid this is, found among the loaded
        /// assemblies that use Grasshopper; null when none has it.
        /// </summary>
        public IGH_DocumentObject EmitObject(Guid id)
        {
            lock (m_types)
            {
                if (!m_types.ContainsKey(id)) Scan();
                return m_types.TryGetValue(id, out var type) ? (IGH_DocumentObject)Activator.CreateInstance(type) : null;
            }
        }

        private void Scan()
        {
            string self = typeof(GH_ComponentServer).Assembly.GetName().Name;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic || !m_scanned.Add(assembly)) continue;
                if (assembly.GetReferencedAssemblies().All(a => a.Name != self)) continue;
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
                foreach (var type in types)
                {
                    if (type.IsAbstract || !type.IsClass || !typeof(IGH_DocumentObject).IsAssignableFrom(type)) continue;
                    if (type.ContainsGenericParameters || type.GetConstructor(Type.EmptyTypes) == null) continue;
                    try
                    {
                        var obj = (IGH_DocumentObject)Activator.CreateInstance(type);
                        if (!m_types.ContainsKey(obj.ComponentGuid)) m_types[obj.ComponentGuid] = type;
                    }
                    catch (Exception) { }
                }
            }
        }
    }
}
