/*
 * Guest search filter with name and certificate number, plus the paging values startcount and
 * number kept as strings.
 */
namespace MELREVIO.Server.NewModel.XieZhu.Request
{
    public class selectGuest
    {
        public string name { get; set; }

        public string cert_no { get; set; }

        public string startcount { get; set; }

        public string number { get; set; }

    }
}
