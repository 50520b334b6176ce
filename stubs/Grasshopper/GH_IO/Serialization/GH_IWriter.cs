// Stand-in for Grasshopper's GH_IO: the writer side of a chunk, as Write(GH_IWriter) methods call it.
namespace GH_IO.Serialization
{
    /// <summary>
    /// Stores named items and nested chunks (an optional index tells chunks of one name apart).
    /// </summary>
    public interface GH_IWriter
    {
        void SetInt32(string item_name, int item_value);
        void SetDouble(string item_name, double item_value);
        void SetString(string item_name, string item_value);
        void SetBoolean(string item_name, bool item_value);
        void SetDoubleArray(string item_name, double[] item_value);

        GH_IWriter CreateChunk(string chunk_name);
        GH_IWriter CreateChunk(string chunk_name, int chunk_index);
    }
}
