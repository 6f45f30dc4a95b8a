/*
 * Document viewer that takes the built-in print command off its toolbar's first button and exposes
 * that button through PrintButton, so callers can attach their own printing.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace ALMERO.Common.Control
{
    /// <summary>
    /// 自定义打印，重写打印功能的类
    /// </summary>
    public class MyDocumentViewer : DocumentViewer
    {
        Button printbtn;

        public MyDocumentViewer()
        {
        }

        public Button PrintButton
        {
            get
            {
                return printbtn;
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The walk expects the template's layout to be Border, then Grid, then a
            // ContentControl whose child is a ToolBar with the print button first; PrintButton
            // stays null until the template has been applied.
            Border border = VisualTreeHelper.GetChild(this, 0) as Border;
            Grid grid = border.Child as Grid;
            ContentControl cc = grid.Children[0] as ContentControl;
            cc.ApplyTemplate();
            printbtn = (VisualTreeHelper.GetChild(cc, 0) as ToolBar).Items[0] as Button;
            printbtn.Command = null;

        }
    }
}
