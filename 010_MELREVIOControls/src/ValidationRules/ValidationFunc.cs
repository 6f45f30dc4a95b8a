/*
 * Static counterpart of the validation behavior. Given a Grid with a BindingGroup, it returns true
 * when no binding has an error. Otherwise it focuses the first invalid descendant, moves the mouse
 * cursor to that element's centre and returns false.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Interactivity;
using MELREVIO.Controls.WPFHelper;
using System.Windows;
using System.Runtime.InteropServices;

namespace MELREVIO.Controls.ValidationRules
{
    public class ValidationFunc
    {
        public struct POINT
        {
            public int X;
            public int Y;

            public POINT(int x, int y)
            {
                this.X = x;
                this.Y = y;
            }
        }

        [DllImport("User32")]
        public static extern void SetCursorPos(int x, int y);

        /// <summary>
        /// 光标定位到未验证文本框
        /// </summary>
        /// <param name="bg"></param>
        public static bool Validation(System.Windows.Controls.Grid bg)
        {
            bool result = false;
            // A single binding error makes the result false, even when no visual child reports
            // Validation.HasError and so nothing gets focused.
            if (bg.BindingGroup.BindingExpressions.FirstOrDefault(x => x.HasError) != null)
            {
                var childElements = VisualHelper.GetChildObjects<FrameworkElement>(bg);

                foreach (var element in childElements)
                {
                    if (System.Windows.Controls.Validation.GetHasError(element))
                    {
                        element.Focus();
                        
                        //取坐标点存放在points数组中
                        Point p = element.PointToScreen(new Point(0, 0));
                        System.Windows.Point[] points = { p };

                        double pointX = points[0].X;
                        // NaN sizes count as 0, so a top-left of (50, 80) with Width 200 and an
                        // auto Height puts the cursor at (150, 80); Convert.ToInt32 rounds halves
                        // to even, so 150.5 becomes 150.
                        pointX = pointX + (double.IsNaN(element.Width) ? 0 : element.Width) / 2;
                        double pointY = points[0].Y;
                        pointY = pointY + (double.IsNaN(element.Height) ? 0 : element.Height) / 2;

                        //移动鼠标位置到没有验证通过文本框中心
                        SetCursorPos(Convert.ToInt32(pointX), Convert.ToInt32(pointY));

                        break;
                    }
                }

                result = false;
            }
            else
            {
                result = true;
            }

            return result;
        }

    }
}
