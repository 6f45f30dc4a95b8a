/*
 * Returns orderNo, roomNo and a humanNum count held as a string.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class responseTogether
    {
        public string orderNo { get; set; }
        public string roomNo { get; set; }
        public string humanNum { get; set; }
    }
}
