/*
 * Holds an on/off flag, a type name and a hotel code for a setting.
 */
namespace MELREVIO.Server.NewModel.Common
{
    public class ESignSystem
    {
        public bool IsOpen { get; set; }

        public string TypeName { get; set; }

        public string HotelCode { get; set; }

    }
}
