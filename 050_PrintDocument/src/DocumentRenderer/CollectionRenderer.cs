/*
 * Adds one paragraph per service-guide line of a CollectionPrintModelS to the document's
 * seviceGuides section. The data must be that model type. Lines are dropped silently when the
 * document has no such section.
 */
using System.Windows.Documents;
using Common;
using MELREVIO.Server.NewModel.Hotel.PrintModel;

namespace PrintDocument.DocumentRenderer
{
    public class CollectionRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
            CollectionPrintModelS printModel = data as CollectionPrintModelS;
            string customized = LocalConfigProperties.GetLocalSettingCustomizedListType();
            #region 客户须知
            Section seviceGuides = doc.FindName("seviceGuides") as Section;
            foreach (string s in printModel.ServiceGuides)
            {
                Paragraph p = new Paragraph(new Run(s));
                if (seviceGuides != null)
                {
                    seviceGuides.Blocks.Add(p);
                }
            }
            #endregion
        }
    }
}
