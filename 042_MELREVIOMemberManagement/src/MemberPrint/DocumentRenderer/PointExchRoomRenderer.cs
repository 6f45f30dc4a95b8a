/*
 * IDocumentRenderer that MemberRealPrint creates for the name "PointExchRoomRenderer".
 */
using System.Windows;
using System.Windows.Documents;

namespace MELREVIO.MemberManagement.MemberPrint.DocumentRenderer
{
	public class PointExchRoomRenderer : IDocumentRenderer
	{
		public void Render(FlowDocument doc, object data)
		{

		}
	}
}
