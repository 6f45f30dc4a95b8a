/*
 * Fills a check-in FlowDocument from a CheckInPrintModelS by appending content to two elements
 * that the template must name. The Section "seviceGuides" gets one paragraph per service guide
 * line, and the TableRowGroup "typeList" gets one five-cell row per room. The customized list type
 * setting picks the columns. "zdy_yk" prints room type, room number, Money, Count and total, while
 * the default path prints guest name, room number, room type, days and total. Rows are appended,
 * so any rows already in the template stay above them.
 */
namespace PrintDocument.DocumentRenderer
{
    using System.Windows.Documents;

    using Common;

    using MELREVIO.Server.NewModel.Hotel.PrintModel;

    public class AlCheckInRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
            string settinglist = LocalConfigProperties.GetLocalSettingCustomizedListType();
            string prnFormat = LocalConfigProperties.GetLocalSettingListType();
            CheckInPrintModelS model = data as CheckInPrintModelS;
            // The group is looked up once before branching, and both layouts append to this same
            // group.
            TableRowGroup rowGrop = doc.FindName("typeList") as TableRowGroup;

            //添加自定义打印模板
            //通过server那边添加一个打印类型进行判断
            if (!string.IsNullOrWhiteSpace(settinglist) && string.Compare("zdy_yk", settinglist, true) == 0)
            {
                Section seviceGuides = doc.FindName("seviceGuides") as Section;

                foreach (var service in model.ServiceGuides)
                {
                    Paragraph para = new Paragraph(new Run(service));
                    seviceGuides.Blocks.Add(para);
                }

                foreach (var room in model.RoomInfoList)
                {
                    TableRow item = new TableRow();
                    TableCell cell;

                    cell = new TableCell(new Paragraph(new Run(room.RoomType)));
                    item.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(room.RoomNo)));
                    item.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(room.Money)));
                    item.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(room.Count)));
                    item.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(room.TotalPrice)));
                    item.Cells.Add(cell);
                    rowGrop.Rows.Add(item);
                }
            }
            else if (!string.IsNullOrWhiteSpace(settinglist) && string.Compare("PrintHKS", settinglist, true) == 0)
            {

            }
            else
            {
                Section seviceGuides = doc.FindName("seviceGuides") as Section;

                foreach (var service in model.ServiceGuides)
                {
                    Paragraph para = new Paragraph(new Run(service));
                    seviceGuides.Blocks.Add(para);
                }

                foreach (var room in model.RoomInfoList)
                {
                    TableRow item = new TableRow();
                    TableCell cell;

                    // Name is overwritten on the model itself. A room with Name "X" and
                    // TogetherName "Y" prints and keeps "X(Y)", and a blank companion name leaves
                    // Name as it was.
                    if (!string.IsNullOrWhiteSpace(room.TogetherName))
                    {
                        room.Name = room.Name + "(" + room.TogetherName + ")";
                    }
                    cell = new TableCell(new Paragraph(new Run(room.Name)));
                    item.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(room.RoomNo)));
                    item.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(room.RoomType)));
                    item.Cells.Add(cell);
                    // Days is formatted with ToString, while the other cells take the model's
                    // strings as given.
                    cell = new TableCell(new Paragraph(new Run(room.Days.ToString())));
                    item.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(room.TotalPrice)));
                    item.Cells.Add(cell);
                    rowGrop.Rows.Add(item); 
                }
            }
            

  
        }

    }
}
