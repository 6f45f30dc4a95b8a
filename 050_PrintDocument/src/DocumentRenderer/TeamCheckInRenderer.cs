/*
 * Fills a team check-in FlowDocument from a CheckInPrintModelS. Each service guide line becomes a
 * paragraph in the "seviceGuides" section. Each room becomes a five-cell row of guest name, room
 * number, room type, days and total in the "typeList" row group. The rows match the default layout
 * of AlCheckInRenderer, and the setting check ignores case.
 */
namespace PrintDocument.DocumentRenderer
{
    using System.Windows.Documents;

    using Common;

    using MELREVIO.Server.NewModel.Hotel.PrintModel;

    public class TeamCheckInRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
            CheckInPrintModelS model = data as CheckInPrintModelS;
            string settinglist = LocalConfigProperties.GetLocalSettingCustomizedListType();
            TableRowGroup rowGrop = doc.FindName("typeList") as TableRowGroup;
            //团队入住单 自定义模版打印
            if (!string.IsNullOrWhiteSpace(settinglist) && string.Compare("PrintHKS", settinglist, true) == 0)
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

                    // Name is rewritten on the model itself. A room with Name "X" and TogetherName
                    // "Y" keeps "X(Y)" after printing, and a blank companion name leaves Name
                    // unchanged.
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
