/*
 * Two rounding-setting enums, both starting at 1, so the default value 0 matches no member.
 */
namespace MELREVIO.Shared
{
    public enum ZeroHandlingTypeEnum
    {
        NotDeal=1, 
        Rounding, 
        RoundDown, 
        Ceil
    }

    public enum ZeroHandlingAccuracy
    {
        Horn=1, 
        Element, 
        TenYuan
    }
}
