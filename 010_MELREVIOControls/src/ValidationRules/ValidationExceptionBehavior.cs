/*
 * When a descendant button named btnValidation or btnSave is clicked, checks the BindingGroup of
 * the attached element and stores the outcome in IsValid of an IValidationExceptionHandler taken
 * from its DataContext. On failure it also focuses the first invalid child and moves the mouse
 * cursor onto it. OnAttached registers the listener, and VisualHelper supplies the children.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;
using MELREVIO.Controls.WPFHelper;
using System.Windows;
using System.Runtime.InteropServices;

namespace MELREVIO.Controls.ValidationRules
{
    public class ValidationExceptionBehavior : Behavior<FrameworkElement>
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

        /// <summary>
        /// Moves the system mouse cursor to absolute screen pixel coordinates.
        /// </summary>
        [DllImport("User32")]
        public static extern void SetCursorPos(int x, int y);

       /// <summary>
       /// 验证错误时，将光标直接定位错误位置
       /// </summary>
        protected override void OnAttached()
        {
            //增加Button事件

            AssociatedObject.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnAssociatedObjectClick), true);
           
        }

        /// <summary>
        /// Registered with handledEventsToo set to true, so it also sees clicks that a button's own
        /// handler already marked handled; every other button is ignored by name.
        /// </summary>
        private void OnAssociatedObjectClick(object sender, RoutedEventArgs e)
        {
            Button btn = e.OriginalSource as Button;
            try
            {
                if (btn != null && btn.Name != null)
                {
                    if (btn.Name.ToString().Equals("btnValidation") || btn.Name.ToString().Equals("btnSave"))
                    {
                        // Read at each click, so a DataContext set after attachment still counts;
                        // without one the click is ignored.
                        IValidationExceptionHandler handler = GetValidationExceptionHandler();

                        if (handler == null || btn == null)
                        {
                            return;
                        }

                        var page = sender as FrameworkElement;

                        if (page == null)
                        {
                            return;
                        }

                        // One binding error is enough to mark the element invalid.
                        if (page.BindingGroup.BindingExpressions.FirstOrDefault(x => x.HasError) != null)
                        {
                            handler.IsValid= false;
                            // Children come depth-first, so the first invalid one in that order
                            // gets the focus and the cursor.
                            var childElements = VisualHelper.GetChildObjects<FrameworkElement>(page);

                            foreach (var element in childElements)
                            {
                                if (Validation.GetHasError(element))
                                {
                                    element.Focus();

                                    //取坐标点存放在points数组中
                                    Point p = element.PointToScreen(new Point(0, 0));
                                    System.Windows.Point[] points = { p };

                                 
                                    double pointX = points[0].X;
                                    // NaN sizes from auto layout count as 0, which leaves the
                                    // cursor on that edge; a top-left of (100, 200) with Width 120
                                    // and Height 30 gives (160, 215).
                                    pointX = pointX + (double.IsNaN(element.Width) ? 0 : element.Width) / 2;
                                    double pointY = points[0].Y;
                                    pointY = pointY + (double.IsNaN(element.Height) ? 0 : element.Height) / 2;

                                    //移动鼠标位置到没有验证通过文本框中心
                                    SetCursorPos(Convert.ToInt32(pointX), Convert.ToInt32(pointY));

                                    break;
                                }
                            }
                        }
                        else
                        {
                            //表示验证通过
                            handler.IsValid = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Returns null unless the DataContext implements the interface.
        /// </summary>
        private IValidationExceptionHandler GetValidationExceptionHandler()
        {
            if (AssociatedObject.DataContext is IValidationExceptionHandler)
            {
                return AssociatedObject.DataContext as IValidationExceptionHandler;
            }

            return null;
        }
    }
}
