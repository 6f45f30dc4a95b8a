/*
 * Holds one guest's mobile, birthday, name, sex and document number, all as strings with no format
 * checks.
 */
namespace MELREVIO.Server.NewModel.PingLianKeJi
{
    /// <summary>
    /// 入住客人资料
    /// </summary>
    public class GuestList
    {
         
        public string Mobile { get; set; }
         
        public string Birthday { get; set; }
        
        public string Name { get; set; }
         
        public string Sex { get; set; }
         
        public string DoctNumber { get; set; }
    }
}
