/*
 * Value kinds for an iPhone field: string, Int32, bool and two DateTime1970 forms.
 */
namespace Lanratia.PhoneMiner.Iphone
{
    public enum IphoneFieldType
    {
        String,
        Int32,
        Bool,
        DateTime1970,
        DateTime1970Double
    }
}
