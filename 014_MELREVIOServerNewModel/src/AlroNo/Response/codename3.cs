/*
 * Like codename, with one more free-text string field, other.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class codename3
    {
        public string code { get; set; }
        public string name { get; set; }
        public string other { get; set; }

    }
}
