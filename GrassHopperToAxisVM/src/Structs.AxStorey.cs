// The storey data that the AxStorey goo wraps, laid out like Structs.AxSeismicStorey.
namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// A storey of the AXISVM model: a name and an elevation, and the index AXISVM gave it once
        /// it is created (-100 until then).
        /// </summary>
        public class AxStorey
        {
            public string name = "";
            public double z = 0;
            public int axisid = -100;

            /// <summary>
            /// A shared instance with an empty name at z = 0. Use Clone before changing it, because
            /// every user sees the same object.
            /// </summary>
            public static AxStorey Default { get; } = new AxStorey("", 0.0, -100);

            public AxStorey(string name, double z, int axisid)
            {
                this.name = name;
                this.z = z;
                this.axisid = axisid;
            }

            /// <summary>
            /// A storey known only by its index in the model, e.g. one read back from AXISVM or
            /// given as an integer. Its name is empty and its elevation 0.
            /// </summary>
            public AxStorey(int axisid) : this("", 0.0, axisid)
            {
            }

            /// <summary>
            /// Adds the storey to the model and returns the index from the storey collection's Add,
            /// or a negative error code. Name and height are passed in reverse order to the field
            /// order here, as for seismic storeys.
            /// </summary>
            public int Create(AxisVM.IAxisVMStoreys axStoreys)
            {
                int id = axStoreys.Add(this.z, this.name);
                return id;
            }

            /// <summary>
            /// A constant hash keeps equal storeys on the same hash. Every storey falls in one
            /// bucket, so hashed lookups compare each entry with Equals.
            /// </summary>
            public override int GetHashCode()
            {
                return 0;
            }

            /// <summary>
            /// Storeys are equal when name and height are; the model index plays no part, so a
            /// storey matches its copy from before it was created.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                    return false;
                AxStorey other = (AxStorey)obj;
                return this.name == other.name && this.z == other.z;
            }

            public AxStorey Clone()
            {
                return new AxStorey(this.name == null ? null : string.Copy(this.name), this.z, this.axisid);
            }

            public override string ToString()
            {
                var storey = new System.Text.StringBuilder();
                storey.Append("Name: ").Append(this.name).Append(" \n").Append("z = ").Append(this.z).Append("m \n");
                if (this.axisid > 0) storey.Append("ID: ").Append(this.axisid).Append(" \n");
                return storey.ToString();
            }
        }
    }
}
