/*
 * Extends CustomInfo with a month number and that month's decimal amount.
 */
namespace MELREVIO.Server.NewModel.User
{
    public class CustomInfoMonth : CustomInfo
    {
        public int MonthInt { get; set; }
        public decimal MonthDeci { get; set; }
    }
}
