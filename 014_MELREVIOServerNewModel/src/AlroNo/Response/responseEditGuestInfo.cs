/*
 * Carries only a message string as the result of a guest edit.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class responseEditGuestInfo
    {
        public string message { get; set; }
    }
}
