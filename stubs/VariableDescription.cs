// Stand-in for the outside library torneTec.Veos.Common.Libraries.BuilderTypes.VariableDescription,
// which can't be had here: only the types and members that the component uses.
namespace torneTec.Veos.Common.Libraries.BuilderTypes.VariableDescription
{
    using torneTec.Veos.Common.Libraries.VeosTypes;

    /// <summary>
    /// One item of an offset list: a data type and how many of it.
    /// </summary>
    public interface IOffsetItem
    {
        BaseType DataType { get; }

        uint Count { get; }
    }

    /// <summary>
    /// A plain offset item.
    /// </summary>
    public class OffsetItem : IOffsetItem
    {
        public BaseType DataType { get; set; }

        public uint Count { get; set; }
    }
}
