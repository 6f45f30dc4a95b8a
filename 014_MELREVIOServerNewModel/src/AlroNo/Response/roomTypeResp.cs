/*
 * Pairs a room type code with its name, both strings.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class roomTypeResp
    {
        public string roomTypeCode { get; set; }
        public string roomTypeName { get; set; }
    }
}
