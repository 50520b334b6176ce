// Stand-in for the AxisVM application (a COM server that cannot run here): the folders of custom (user-defined) parts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace AxisVM.Standin
{
    /// <summary>
    /// A folder keeps its subfolders and its parts as items (kinds AddSubFolder and AddPart, a
    /// part's Args holding its items); a subfolder gives its name back with the leading tab that
    /// AxisVM puts before it.
    /// </summary>
    public partial class StandinCustomPartFolder
    {
        List<StandinItem> Of(string kind) => StdItems.Where(i => i.Kind == kind).ToList();

        StandinItem Part(int index) => index >= 1 && index <= PartCount ? Of("AddPart")[index - 1] : null;

        public override int SubFolderCount => Of("AddSubFolder").Count;

        public override AxisVMCustomPartFolder get_SubFolder(int Index)
        {
            var folder = (StandinCustomPartFolder)base.get_SubFolder(Index);
            if (Index >= 1 && Index <= SubFolderCount) folder.StdValues["Name"] = "\t" + Of("AddSubFolder")[Index - 1].Name;
            return folder;
        }

        public override int PartCount => Of("AddPart").Count;

        public override int AddPart(string Name, ref Array Items)
        {
            StdAddNamed("AddPart", Name, Items);
            return PartCount;
        }

        public override int GetPart(int Index, ref Array Items)
        {
            StandinItem part = Part(Index);
            if (part == null) return -1;
            Items = (Array)part.Args[0];
            return Index;
        }

        public override int get_PartId(int Index) => Part(Index) == null ? 0 : Index;

        public override int get_PartUID(int Index) => Part(Index)?.Uid ?? 0;
    }
}
