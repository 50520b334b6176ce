// Stand-in for the AxisVM application (a COM server that cannot run here): a model, saved to and loaded from a file.
using System;
using System.IO;

namespace AxisVM.Standin
{
    /// <summary>
    /// The model holds its collections (nodes, lines, ...) as child objects. SaveToFile writes
    /// them all to the path and LoadFromFile puts a saved model back in place of this one.
    /// </summary>
    public partial class StandinModel
    {
        public override ELongBoolean SaveToFile(string FileName, ELongBoolean SaveAsPreviousVersion)
        {
            try
            {
                if (string.IsNullOrEmpty(FileName)) return StdFalse;
                StdValues["FileName"] = FileName;
                StdValues["NeedsSaving"] = StdFalse;
                StandinFile.Save(this, FileName);
                return StdTrue;
            }
            catch (Exception)
            {
                return StdFalse;
            }
        }

        public override ELongBoolean LoadFromFile(string FileName)
        {
            try
            {
                if (!File.Exists(FileName)) return StdFalse;
                StandinObject loaded = StandinFile.Load(FileName);
                StdValues.Clear();
                StdItems.Clear();
                foreach (var kv in loaded.StdValues)
                {
                    if (kv.Value is StandinObject child) child.StdOwner = this;
                    StdValues[kv.Key] = kv.Value;
                }
                StdItems.AddRange(loaded.StdItems);
                StdNextUid = loaded.StdNextUid;
                StdValues["FileName"] = FileName;
                StdValues["NeedsSaving"] = StdFalse;
                return StdTrue;
            }
            catch (Exception)
            {
                return StdFalse;
            }
        }
    }
}
