/*
 * Holds four public boolean flags named for nodes, lines, surfaces and min/max-only output. The
 * class adds value equality over all four, a copying Clone and a multi-line text form, and Default
 * has every flag false.
 */
namespace GrassHopperToAxisVM
{
    public partial class Structs
    {

        public class WriteValuesTo
        {
            public static WriteValuesTo Default { get; }

            public bool nodes = false;
            public bool lines = false;
            public bool surfaces = false;
            public bool minMaxOnly = false;

            public WriteValuesTo()
            {
            }

            public WriteValuesTo(bool nodes, bool lines, bool surfaces, bool minMaxOnly)
            {
                this.nodes = nodes;
                this.lines = lines;
                this.surfaces = surfaces;
                this.minMaxOnly = minMaxOnly;
            }

            static WriteValuesTo()
            {
                // Default is shared and its flags are public, so changes to it are seen by every
                // reader; Clone gives an independent copy.
                Default = new WriteValuesTo();
            }

            public override int GetHashCode()
            {
                // Hashes only surfaces, as 0 or 1; Equals compares surfaces too, so equal
                // instances always hash alike.
                return System.Convert.ToInt32(surfaces);
            }

            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                    return false;
                else
                {
                    WriteValuesTo inp = (WriteValuesTo)obj;
                    return nodes == inp.nodes && lines == inp.lines && surfaces == inp.surfaces && minMaxOnly == inp.minMaxOnly;
                }
            }

            public WriteValuesTo Clone()
            {
                return new WriteValuesTo(nodes, lines, surfaces, minMaxOnly);
            }

            public override string ToString() => string.Format(string.Format("Nodes: {0} \nLines: {1} \nSurfaces: {2} \nMinMaxOnly: {3} \n", nodes, lines, surfaces, minMaxOnly));
        }
    }
}
