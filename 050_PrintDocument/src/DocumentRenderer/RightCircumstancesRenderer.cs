/*
 * Appends each service-guide line of a RightCircumstancesPrintModelS to the document's
 * "seviceGuides" section as its own paragraph. Each paragraph's font size comes from GetFontSize,
 * which asks the hotel service for the size that belongs to the current user's hotel code.
 */
using System;
using Common;
using MELREVIO.Server.NewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Documents;
using PrintDocument.PrintModel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using log4net;
using MELREVIO.Client.Services;
using ServiceConnect = MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;

namespace PrintDocument.DocumentRenderer
{
    public class RightCircumstancesRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, Object data)
        {
            RightCircumstancesPrintModelS fillModel = data as RightCircumstancesPrintModelS;
            string customedBillListType = LocalConfigProperties.GetLocalSettingCustomizedListType();
            Section guestsKnow = doc.FindName("seviceGuides") as Section;
            foreach (string s in fillModel.ServiceGuides)
            {
                // GetFontSize is evaluated once per line, so N guide lines make N service calls.
                Paragraph para = new Paragraph(new Run(s) { FontSize =GetFontSize()});
                guestsKnow.Blocks.Add(para);
            }
        }

        private double GetFontSize()
        {
            // The current user must be a THUser, or this cast throws InvalidCastException.
            THUser user = (THUser)Common.User.GetUser();
            return ServiceConnect.HotelConnect.GetGuestsKnowFont(user.HotelCode);
        }
    }
}
