// Stand-in for the outside library torneTec.Veos.Common.Libraries.VeosTypes, which can't be had
// here: only the types and members that the component uses.
namespace torneTec.Veos.Common.Libraries.VeosTypes
{
    /// <summary>
    /// The base data types of a variable.
    /// </summary>
    public enum BaseType
    {
        Boolean,
        Float32,
        Float64,
        Integer8,
        Integer16,
        Integer32,
        Unsigned8,
        Unsigned16,
        Unsigned32,
        Structure
    }

    /// <summary>
    /// The alignment of a data type on the target; each value is its byte count.
    /// </summary>
    public enum Alignment
    {
        Unknown = 0,
        OneByte = 1,
        TwoBytes = 2,
        FourBytes = 4,
        EightBytes = 8
    }

    /// <summary>
    /// How the target lays out one base type.
    /// </summary>
    public interface ITargetBaseType
    {
        Alignment Alignment { get; }

        uint NumberOfBits { get; }
    }

    /// <summary>
    /// A plain target base type, so that a caller can build a target table.
    /// </summary>
    public class TargetBaseType : ITargetBaseType
    {
        public Alignment Alignment { get; set; }

        public uint NumberOfBits { get; set; }
    }
}
