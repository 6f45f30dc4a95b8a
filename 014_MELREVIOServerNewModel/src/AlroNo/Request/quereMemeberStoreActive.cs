/*
 * Filters a hotel's activities by name, type and type code, with a key; the type field is spelled
 * activits_type.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class quereMemeberStoreActive
    {
        public string hotel_code { get; set; }
        public string activities_name { get; set; }
        public string activits_type { get; set; }
        public string type_code { get; set; }
        public string key { get; set; }
    }
}
