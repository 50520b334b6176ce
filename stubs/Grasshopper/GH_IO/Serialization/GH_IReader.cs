// Stand-in for Grasshopper's GH_IO: the reader side of a chunk, as Read(GH_IReader) methods call it.
namespace GH_IO.Serialization
{
    /// <summary>
    /// Gives back the items and nested chunks that a writer stored. Get* throws when the item is
    /// missing or of another type; TryGet* leaves the value as it is and returns false.
    /// </summary>
    public interface GH_IReader
    {
        bool ItemExists(string item_name);

        int GetInt32(string item_name);
        double GetDouble(string item_name);
        string GetString(string item_name);
        bool GetBoolean(string item_name);
        double[] GetDoubleArray(string item_name);

        bool TryGetInt32(string item_name, ref int value);
        bool TryGetString(string item_name, ref string value);
        bool TryGetBoolean(string item_name, ref bool value);

        GH_IReader FindChunk(string chunk_name);
        GH_IReader FindChunk(string chunk_name, int chunk_index);
    }
}
