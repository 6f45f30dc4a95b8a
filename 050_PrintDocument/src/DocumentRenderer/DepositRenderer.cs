/*
 * Fills a deposit-receipt print document by treating the incoming data as a DepositPrintModelS,
 * choosing a branch from the case-insensitive customized list type, and then either adding
 * service-guide text or table rows to named elements of the document or rewriting model fields in
 * place for the template. The standard layout, used when no customized type is set, follows the
 * same list-type and font-size rules as check-in printing. Several branches take the amount as the
 * text before the first space in Deposit and hand it to CommonFuncs.GetNumInMoney together with
 * the model.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using Common;
using MELREVIO.Client.Services;
using ServiceConnect = MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.NewModel.Hotel.PrintModel.Custom;

namespace PrintDocument.DocumentRenderer
{
   public class DepositRenderer : IDocumentRenderer
    {
       public void Render(FlowDocument doc, object data)
       {
           DepositPrintModelS model = data as DepositPrintModelS;
           string CustomizedType = LocalConfigProperties.GetLocalSettingCustomizedListType();
           Section list = doc.FindName("seviceGuides") as Section;
           // Caps the concatenated guide text in the "printdz" layout at this many characters.
           int fixedlength = 250;
           int roomlength = 0;
           string sum = null;
           string result = null;
           string ListType = LocalConfigProperties.GetLocalSettingListType();

           if (string.IsNullOrWhiteSpace(CustomizedType))
           {
               double fontSize = GetFontSize();
               if (!string.IsNullOrWhiteSpace(model.Together))
               {
                   model.ClientName = model.ClientName + "(" + model.Together + ")";
               }
               if (ListType == "A4 1/3")
               {
                   foreach (string Guide in model.ServiceGuides)
                   {
                       sum += Guide;
                       result = sum;
                   }
                   list.Blocks.Add(new Paragraph(new Run(result) { FontSize = fontSize }));
               }
               else
               {
                   foreach (string Guide in model.ServiceGuides)
                   {
                       list.Blocks.Add(new Paragraph(new Run(Guide) { FontSize = fontSize }));
                   }
               }
           }
           else if (IsType(CustomizedType, "printty") || IsType(CustomizedType, "printBDHZ"))
           {
               // PrintTime is cut at fixed offsets, so it must start with "yyyy-MM-dd"; here month
               // and day keep their leading zeros.
               model.Year = model.PrintTime.Substring(0, 4);
               model.Month = model.PrintTime.Substring(5, 2);
               model.Day = model.PrintTime.Substring(8, 2);
               // Only the text before the first space of Deposit is kept, so "500 xyz" gives
               // "500".
               model.ZDYDeposit = model.Deposit.Split(' ')[0];
               model.Money = model.Deposit.Split(' ')[0];
               CommonFuncs.GetNumInMoney(model.Money, model);
           }
           else if (IsType(CustomizedType, "zdy_mc") || IsType(CustomizedType, "printfy") || IsType(CustomizedType, "printmdl"))
           {
               model.Money = model.Deposit.Split(' ')[0];
               CommonFuncs.GetNumInMoney(model.Money, model);
           }
           else if (IsType(CustomizedType, "printxy"))
           {
               // Keeps only the first ten characters, the date part of a "yyyy-MM-dd ..." value.
               model.Arrival = model.Arrival.Substring(0, 10);
               model.Departure = model.Departure.Substring(0, 10);
               CommonFuncs.GetNumInMoney(model.Money, model);
           }
           else if (IsType(CustomizedType, "printjl") || IsType(CustomizedType, "PrintGS") || IsType(CustomizedType, "PrintLYCL") || IsType(CustomizedType, "PrintHKS"))
           {
               // 这些模板无需额外处理
           }
           else if (IsType(CustomizedType, "zdy_yk") && "1".Equals(model.OrderType))
           {
               TableRowGroup typeList = doc.FindName("typeList") as TableRowGroup;
               // Each room adds one row to the "typeList" table group, with cells for type,
               // number, money, count and total price in that order.
               foreach (BillInfoS room in model.RoomInfoList)
               {
                   TableRow row = new TableRow();
                   row.Cells.Add(CreateCell(room.RoomType));
                   row.Cells.Add(CreateCell(room.RoomNo));
                   row.Cells.Add(CreateCell(room.Money));
                   row.Cells.Add(CreateCell(room.Count));
                   row.Cells.Add(CreateCell(room.TotalPrice));
                   typeList.Rows.Add(row);
               }
               foreach (string Guide in model.ServiceGuides)
               {
                   list.Blocks.Add(new Paragraph(new Run(Guide)));
               }
           }
           else if (IsType(CustomizedType, "printdz"))
           {
               // Guides are concatenated, and once the running length passes 250 the result is the
               // first 250 characters of everything so far. Example: guides of 200 and 100
               // characters give 300 characters, trimmed to 250.
               foreach (string Guide in model.ServiceGuides)
               {
                   roomlength = Guide.Length + roomlength;
                   sum += Guide;
                   result = sum;
                   if (roomlength > fixedlength)
                   {
                       result = sum.Substring(0, fixedlength);
                   }
               }
               list.Blocks.Add(new Paragraph(new Run(result)));
           }
           else if (IsType(CustomizedType, "PrintAP"))
           {
               // Year receives the whole PrintTime string rather than a year slice.
               model.Year = model.PrintTime;
               model.Arrival = model.Arrival.Substring(0, 10);
               model.Departure = model.Departure.Substring(0, 10);
               model.ZDYDeposit = model.Deposit.Split(' ')[0];
               model.Money = model.Deposit.Split(' ')[0];
               CommonFuncs.GetNumInMoney(model.Money, model);
           }
           else if (IsType(CustomizedType, "PrintSJ"))
           {
               model.Arrival = model.Arrival.Substring(0, 10);
               model.Departure = model.Departure.Substring(0, 10);
           }
           else if (IsType(CustomizedType, "PrintHJJP"))
           {
               // The word "押金" is removed from the deposit type, which is then placed in front of
               // the deposit text.
               model.DepositType = model.DepositType.Replace("押金", "");
               model.Deposit = model.DepositType + model.Deposit;
               TableRowGroup infoList = doc.FindName("InfoList") as TableRowGroup;
               foreach (SYMJPrintModel guest in model.SYMJ)
               {
                   TableRow row = new TableRow();
                   row.Cells.Add(CreateCell(guest.Name));
                   row.Cells.Add(CreateCell(guest.Sex));
                   // A missing age becomes an empty cell.
                   row.Cells.Add(CreateCell(guest.Age.HasValue ? guest.Age.Value.ToString() : null));
                   row.Cells.Add(CreateCell(guest.Address));
                   // The certificate number is spread over eighteen single-character cells, and
                   // positions past its end are left blank.
                   for (int k = 0; k < 18; k++)
                   {
                       row.Cells.Add(CreateCell(guest.CertNo.Length > k ? guest.CertNo[k].ToString() : ""));
                   }
                   infoList.Rows.Add(row);
               }
               // Here the joined guide text goes into a TextBlock named "tb_seviceGuides", not
               // into the guide section.
               TextBlock guideText = doc.FindName("tb_seviceGuides") as TextBlock;
               foreach (string Guide in model.ServiceGuides)
               {
                   sum += Guide;
               }
               guideText.Text = sum;
           }
           else
           {
               foreach (string Guide in model.ServiceGuides)
               {
                   list.Blocks.Add(new Paragraph(new Run(Guide)));
               }
           }
       }

       /// <summary>
       /// Wraps text in a single-run paragraph inside a table cell.
       /// </summary>
       private static TableCell CreateCell(string text)
       {
           return new TableCell(new Paragraph(new Run(text)));
       }

       private static bool IsType(string customizedType, string name)
       {
           return string.Compare(name, customizedType, true) == 0;
       }

       private double GetFontSize()
       {
           return ServiceConnect.HotelConnect.GetGuestsKnowFont(((THUser)Common.User.GetUser()).HotelCode);
       }
    }
}
