/*
 * Removes fully reversed account pairs when the system constant looked up by Constants.PCTDY has
 * FirstValue "0". With any other value, or no constant, the list comes back unchanged. For each
 * matching red entry, both the entry whose Id equals its RichId and the red entry itself are
 * removed from the list passed in, which is the same list returned.
 */
using System.Collections.Generic;
using System.Linq;
using MELREVIO.Server.Models.Hotel;
using Model.HotelModels;


namespace Common.CommBusiness
{
    public class CommIsPrintChongTiao
    {
        public static List<Accounts> IsPrintChongTiao(List<Accounts> accountList)
        {
            THSysConstant syc = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant
                                                                                                 {
                                                                                                     Code = Constants.PCTDY
                                                                                                 }).FirstOrDefault();
            if (syc != null)
            {
                if (syc.FirstValue == "0")
                {
                    // ToList takes a separate snapshot, so removing from accountList inside the
                    // loop does not disturb the enumeration.
                    var redList = accountList.Where(a => a.Red == 1 && a.BusinessDetail.Contains("完全冲调")).ToList();
                    if (redList.Any())
                    {
                        foreach (var item in redList)
                        {
                            var needRemove = accountList.FirstOrDefault(a => a.Id == item.RichId);
                            // A red entry whose partner is not in the list is kept.
                            if (needRemove != null)
                            {
                                accountList.Remove(needRemove);
                                accountList.Remove(item);
                            }
                        }
                    }
                }
            }
            return accountList;
        }
    }
}
