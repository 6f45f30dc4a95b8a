/*
 * Contract for filling a FlowDocument with content taken from an untyped data object.
 */
using System.Windows.Documents;

namespace MELREVIO.MemberManagement.MemberPrint
{
	public interface IDocumentRenderer
	{
		void Render(FlowDocument doc, object data);
	}
}
