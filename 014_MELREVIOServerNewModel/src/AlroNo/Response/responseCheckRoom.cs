/*
 * Returns an order number and a room number, both as strings.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class responseCheckRoom
    {
        public string orderNo { get; set; }
        public string roomNo { get; set; }
    }
}
