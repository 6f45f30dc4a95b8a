/*
 * Returns a breakfast count as a string, so callers must parse it.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class BreakFastNumResponseModel
    {
        public string BreakfastNum { get; set; }
    }
}
