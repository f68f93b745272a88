/*
 * Contract for array-valued fields that are merged with another IArrayField through Merge.
 */
namespace Lanratia.PhoneMiner.Blackberry.Fields
{
    public interface IArrayField
    {
        void Merge(IArrayField other);
    }
}
