/*
 * Response pairing a receivable amount with a check-in number, both kept as strings.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class HistoryOrderReceivablesResponseModel
    {
        public string ReceivablesMoney { get; set; }

        public string CheckInNo { get; set; }
    }
}
