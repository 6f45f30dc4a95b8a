/*
 * Message pairing an item name with a string-keyed parameter dictionary; Params is null until
 * assigned.
 */
using System.Collections.Generic;

namespace MELREVIO.Shared.BaseModel
{
    public class ItemParamsMsg
    {
        public string ItemName { get; set; }

        public Dictionary<string, object> Params { get; set; }
    }
}
