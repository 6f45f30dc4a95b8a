/*
 * Wraps DocumentViewer so that, once its template is applied, the toolbar's first button is
 * exposed through PrintButton with its built-in command cleared, leaving printing to caller
 * handlers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PrintDocument.Controls
{
    public class MyDocumentViewer : DocumentViewer
    {
        Button printbtn;

        public MyDocumentViewer()
        {
        }

        public Button PrintButton
        {
            get { return printbtn; }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ContentControl commonParent = ((VisualTreeHelper.GetChild(this, 0) as Border).Child as Grid).Children[0] as ContentControl;
            // The ContentControl's template must be applied first, or its ToolBar child is not yet
            // in the visual tree.
            commonParent.ApplyTemplate();
            this.printbtn = (VisualTreeHelper.GetChild(commonParent, 0) as ToolBar).Items[0] as Button;
            this.printbtn.Command = null;
        }
    }
}
