/*
 * Pairs an AccStatData with a THAccounts so both travel together.
 */
using MELREVIO.Server.NewModel.Account;

namespace MELREVIO.Server.Models.Hotel
{
    public class THAccountAndAccStatData
    {
        public AccStatData accStatData { get; set; }
        public THAccounts tHAccountData { get; set; }
    }
}
