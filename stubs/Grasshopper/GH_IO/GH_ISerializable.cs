// Stand-in for Grasshopper's GH_IO: objects that write themselves into a chunk and read themselves back.
namespace GH_IO
{
    public interface GH_ISerializable
    {
        bool Write(GH_IO.Serialization.GH_IWriter writer);
        bool Read(GH_IO.Serialization.GH_IReader reader);
    }
}
