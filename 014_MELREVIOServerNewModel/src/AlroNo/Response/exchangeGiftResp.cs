/*
 * Member account number and remaining points after an exchange, both held as strings.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class exchangeGiftResp
    {
        public string memberAccno { get; set; }

        public string remainPoint { get; set; }

    }
}
