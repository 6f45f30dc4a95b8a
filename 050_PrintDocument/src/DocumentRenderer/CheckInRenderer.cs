/*
 * Fills a check-in print document by cast-and-mutate: the incoming data is treated as a
 * CheckInPrintModelS and, depending on the locally configured customized list type, either
 * service-guide paragraphs are added to the document's "seviceGuides" section or fields on the
 * model are rewritten into the forms a given template expects. Because the model is the caller's
 * own object, every rewrite is visible to whatever reads it after Render returns. The customized
 * type is matched case-insensitively through IsType, and the first matching branch wins.
 */
using System;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows.Documents;
using Common;
using MELREVIO.Client.Services;
using ServiceConnect = MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Shared.Utils;

namespace PrintDocument.DocumentRenderer
{
   public class CheckInRenderer : IDocumentRenderer
    {
        /// <summary>
        /// 渲染
        /// </summary>
        /// <param name="doc">FlowDocument流布局容器</param>
        /// <param name="data">数据模型</param>
       public void Render(FlowDocument doc,object data)
        {
            // An empty or whitespace customized type selects the standard layout, which also uses
            // the separate list-type setting and a hotel-specific font size.
            string CustomizedType = LocalConfigProperties.GetLocalSettingCustomizedListType();
            CheckInPrintModelS model = data as CheckInPrintModelS;
            string sum = null;
            string result = null;
            string ListType = LocalConfigProperties.GetLocalSettingListType();
            if (string.IsNullOrWhiteSpace(CustomizedType))
            {
                double fontSize = GetFontSize();
                Section list =doc.FindName("seviceGuides") as Section;
                if (!string.IsNullOrWhiteSpace(model.Together))
                {
                    // Companions are shown in brackets after the guest name, so "Guest" with
                    // Together "A B" prints as "Guest(A B)".
                    model.ClientName = model.ClientName + "(" + model.Together + ")";
                }
                // For the "A4 1/3" layout all guides are joined with no separator into one
                // paragraph; any other list type gets one paragraph per guide.
                if (ListType == "A4 1/3")
                {
                    foreach (string Guide in model.ServiceGuides)
                    {
                        sum += Guide;
                        result = sum;
                    }
                    Paragraph paragraph = new Paragraph(new Run(result) { FontSize = fontSize });
                    list.Blocks.Add(paragraph);
                }
                else
                {
                    foreach (string Guide in model.ServiceGuides)
                    {
                        Paragraph paragraph = new Paragraph(new Run(Guide) { FontSize = fontSize });
                        list.Blocks.Add(paragraph);
                    }
                }
            }
            else if (IsType(CustomizedType, "zdy_lzc"))
            {
                // Nights are the difference between the departure and arrival dates with times
                // dropped, and a same-day stay counts as one night. Example: Price "200" over
                // three nights gives Money "¥600元" and TotalMoney "¥700元", since the fixed 100 is
                // added to the room charge.
                decimal price = Convert.ToDecimal(model.Price);
                // Deposit is replaced by the GetCnString result for the fixed amount 100, the same
                // 100 added into TotalMoney below.
                model.Deposit = MoneyToString.GetCnString("100");
                TimeSpan stay = DateTime.Parse(model.Departure).Date - DateTime.Parse(model.Arrival).Date;
                int days = stay.Days;
                if (days == 0)
                {
                    days = 1;
                }
                decimal roomMoney = price * days;
                model.Money = "¥" + roomMoney.ToString() + "元";
                model.TotalMoney = "¥" + Convert.ToString(100m + roomMoney) + "元";
                // Companion records are looked up by the order number; when any exist, Together is
                // rebuilt from their names, each followed by a space.
                ObservableCollection<TUTogether> togethers = ServiceConnect.UserConnect.SearchUTogether(new TUTogether { CheckInNo = model.OrderNo });
                if (togethers.Count > 0)
                {
                    model.Together = null;
                    for (int k = 0; k < togethers.Count; k++)
                    {
                        model.Together = model.Together + togethers[k].Name + " ";
                    }
                }
            }
            else if (IsType(CustomizedType, "printty") || IsType(CustomizedType, "printfq") || IsType(CustomizedType, "printfy") || IsType(CustomizedType, "PrintHKS"))
            {
                // 这些模板无需额外处理
            }
            else if (IsType(CustomizedType, "printlt"))
            {
                // Inserts a space before every digit or uppercase A–F character that directly
                // follows another one, so "AB12" becomes "A B 1 2".
                model.IdNo = Regex.Replace(model.IdNo, "(?<=[0-9A-F]{1})[0-9A-F]{1}", " $0");
                if (model.CertType == "身份证")
                {
                    // For identity cards, extra spaces are inserted at fixed positions of the
                    // already spaced string, so the string must be at least 23 characters long
                    // here.
                    model.IdNo = model.IdNo.Insert(5, " ").Insert(13, " ").Insert(23, " ");
                }
                // Date and time separators become four spaces each, so a "yyyy-MM-dd HH:mm" value
                // spreads its parts apart.
                model.Arrival = model.Arrival.Replace("-", "    ").Replace(":", "    ");
                model.Departure = model.Departure.Replace("-", "    ").Replace(":", "    ");
            }
            else if (IsType(CustomizedType, "PrintHLD"))
            {
                // Fixed offsets assume Arrival starts with "yyyy-MM-dd". Month loses its leading
                // zero but Day keeps it, and Second takes everything from the last space onward,
                // including that space.
                model.Year = model.Arrival.Substring(0, 4);
                model.Month = model.Arrival.Substring(5, 2).TrimStart('0');
                model.Day = model.Arrival.Substring(8, 2);
                model.Second = model.Arrival.Substring(model.Arrival.LastIndexOf(" "));
                model.Price += "元";
            }
            else if (IsType(CustomizedType, "PrintGM"))
            {
                model.ArrivalYear = model.Arrival.Substring(0, 4);
                model.ArrivalMonth = model.Arrival.Substring(5, 2).TrimStart('0');
                model.ArrivalDay = model.Arrival.Substring(8, 2);
                // The hour is the two characters after the last space with any colon removed, so
                // "9:30" yields "9" and "14:30" yields "14".
                model.ArrivalHour = model.Arrival.Substring(model.Arrival.LastIndexOf(' ') + 1, 2).Replace(":", "");
                model.DepartureYear = model.Departure.Substring(0, 4);
                model.DepartureMonth = model.Departure.Substring(5, 2).TrimStart('0');
                model.DepartureDay = model.Departure.Substring(8, 2);
                model.DepartureHour = model.Departure.Substring(model.Departure.LastIndexOf(' ') + 1, 2).Replace(":", "");
                // Company takes precedence over Mediation; when both are empty, Remarks is left
                // unchanged.
                if (!string.IsNullOrEmpty(model.Company))
                {
                    model.Remarks = "单位名称：" + model.Company;
                }
                else if (!string.IsNullOrEmpty(model.Mediation))
                {
                    model.Remarks = "中介名称：" + model.Mediation;
                }
            }
            else if (IsType(CustomizedType, "PrintXHT"))
            {
                // Both times are parsed, so every part is written without zero padding, for
                // example month 3 rather than "03".
                DateTime arrival = DateTime.Parse(model.Arrival);
                model.ArrivalYear = arrival.Year.ToString();
                model.ArrivalMonth = arrival.Month.ToString();
                model.ArrivalDay = arrival.Day.ToString();
                model.ArrivalHour = arrival.Hour.ToString();
                model.ArrivalMinute = arrival.Minute.ToString();
                DateTime departure = DateTime.Parse(model.Departure);
                model.DepartureYear = departure.Year.ToString();
                model.DepartureMonth = departure.Month.ToString();
                model.DepartureDay = departure.Day.ToString();
                model.DepartureHour = departure.Hour.ToString();
                model.DepartureMinute = departure.Minute.ToString();
            }
            else
            {
                // Any other customized type gets one paragraph per guide in the document's default
                // font size.
                Section list = doc.FindName("seviceGuides") as Section;
                foreach (string Guide in model.ServiceGuides)
                {
                    Paragraph paragraph = new Paragraph(new Run(Guide));
                    list.Blocks.Add(paragraph);
                }
            }
        }

       /// <summary>
       /// Compares case-insensitively, so "PRINTLT" and "printlt" select the same branch.
       /// </summary>
       private static bool IsType(string customizedType, string name)
       {
           return string.Compare(name, customizedType, true) == 0;
       }

       /// <summary>
       /// Asks the hotel service for the guest-notice font size of the current user's hotel; the
       /// current user must be a THUser.
       /// </summary>
       private double GetFontSize()
       {
           return ServiceConnect.HotelConnect.GetGuestsKnowFont(((THUser)Common.User.GetUser()).HotelCode);
       }
    }
}
