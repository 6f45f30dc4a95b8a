/*
 * Holds a display name and code pair for a selectable item.
 */
namespace Common.RoomPriceCode.BaseClass
{
    public class Selection
    {
        public string Name { get; set; }
        public string Code { get; set; }
    }
}
