/*
 * Five positional string parameters that carry no further meaning here; all of them start null.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class lockparams
    {
        public string params1 { get; set; }

        public string params2 { get; set; }

        public string params3 { get; set; }

        public string params4 { get; set; }

        public string params5 { get; set; }

    }
}
