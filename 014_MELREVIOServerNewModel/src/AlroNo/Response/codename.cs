/*
 * A general code and name pair; codename3 adds a third field, other.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class codename
    {
        public string code { get; set; }
        public string name { get; set; }
    }
    
}
