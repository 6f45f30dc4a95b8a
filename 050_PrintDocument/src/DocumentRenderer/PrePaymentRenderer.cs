namespace PrintDocument.DocumentRenderer
{
    using System.Windows.Documents;

    /// <summary>
    /// Adds nothing to the document, so the prepayment slip prints only its template content.
    /// </summary>
    public class PrePaymentRenderer : IDocumentRenderer
    {

        /// <summary>
        /// The render.
        /// </summary>
        /// <param name="doc">
        /// The doc.
        /// </param>
        /// <param name="data">
        /// The data.
        /// </param>
        public void Render(FlowDocument doc, object data)
        {
        }
    }
}
