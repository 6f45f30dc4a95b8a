/*
 * Fills a booking document from a DestinePrintModelS. Service-guide lines go into the seviceGuides
 * section at a font size fetched for the logged-in user's hotel. Each room entry then becomes a
 * three-column row of room type, room number and count in the typeList row group.
 */
using System;
using System.Linq;
using System.Windows.Documents;
using Common;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;

namespace PrintDocument.DocumentRenderer
{
    public class DestineRenderer:IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
            DestinePrintModelS printModel = data as DestinePrintModelS;
            #region 客户须知
            Section seviceGuides = doc.FindName("seviceGuides") as Section;
            foreach (string s in printModel.ServiceGuides)
            {
                Paragraph p = new Paragraph(new Run(s) {FontSize = GetFontSize()});
                seviceGuides.Blocks.Add(p);
            }
            #endregion
            #region 订房明细
            TableRowGroup typeList = doc.FindName("typeList") as TableRowGroup;
            // A null room list skips the table entirely; otherwise typeList must exist in the
            // document.
            if (printModel.RoomInfoList != null)
                foreach (BillInfoS bill in printModel.RoomInfoList)
                {
                    TableRow row = new TableRow();
                    TableCell cell = new TableCell();
                    cell = new TableCell(new Paragraph(new Run(bill.RoomType)));
                    row.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(bill.RoomNo)));
                    row.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(bill.Count)));
                    row.Cells.Add(cell);
                    typeList.Rows.Add(row);
                }
            #endregion
        }

        private double GetFontSize()
        {
            // This is called once per guide line, so a guide of n lines makes n service calls.
            return HotelConnect.GetGuestsKnowFont(((THUser) User.GetUser()).HotelCode);
        }
    }
}
