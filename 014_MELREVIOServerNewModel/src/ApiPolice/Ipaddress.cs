/*
 * Pairs an IP address string with a display string and holds data only.
 */
namespace MELREVIO.Server.NewModel.ApiPolice
{
   public class Ipaddress
    {
        public string ipaddress { get; set; }
        public string display { get; set; }
    }
}
