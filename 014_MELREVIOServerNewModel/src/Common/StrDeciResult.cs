/*
 * Pairs a string key with a decimal value.
 */
namespace MELREVIO.Server.NewModel.Common
{
    public class StrDeciResult
    {
        public string KeyStr { get; set; }

        public decimal ValueDeci { get; set; }
    }
}
