/*
 * Prompt window that asks for one value, with a caption and a label passed to ChangeValueVm and an
 * input field that is checked when it loses focus. The integer type code given to the constructor
 * picks the rule: 0 any text, 1 any integer, 2 a non-negative integer, 3 any decimal, 4 a
 * non-negative decimal. A failed check hides the Save button and puts focus back on DesValue, so
 * the user cannot confirm until the input passes. Save sets IsSave and closes, and the close
 * button leaves IsSave false.
 */
using Common.CommonViewModel;
using Common.Control;
using Common.ViewModelBase;
using MELREVIO.CommonWindows;
using System;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Common.CommonView
{
    /// <summary>
    /// ChangeValue.xaml 的交互逻辑
    /// </summary>
    public partial class ChangeValue : Telerik.Windows.Controls.RadWindow
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="docHeder"></param>
        /// <param name="bblDes"></param>
        public ChangeValue(string docHeder, string bblDes, int type)
        {
            InitializeComponent();
            // The type code is kept for tb_LostFocus. Values outside 0 to 4 match no branch there,
            // so the Save button keeps whatever visibility it already had.
            this.valuetype = type;
            this.Owner = Application.Current.MainWindow;
            cvVm = new ChangeValueVm(docHeder, bblDes);
            this.DataContext = cvVm;
            cvVm.TxtValue = "";
        }

        private ChangeValueVm cvVm;
        private int valuetype;
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            cvVm.IsSave = true;
            this.Close();
        }


        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 失去焦点时的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tb_LostFocus(object sender, RoutedEventArgs e)
        {
            // The text is trimmed before parsing, so " 12 " counts as 12. The sender is expected
            // to be a FieldTextBox, because the result of the as-cast is used directly.
            string stringvalue = (sender as FieldTextBox).Text.Trim();
            if (valuetype == 0)//文本
            {
                this.Btn_Save.Visibility = Visibility.Visible;
                return;
            }
            else if ( valuetype == 1)//int&不 包含选项为0
            {
                int intNum = 0;
                // Type 1 also accepts negatives: "-5" shows Save here but hides it under type 2.
                if (int.TryParse(stringvalue, out intNum))
                {
                    this.Btn_Save.Visibility = Visibility.Visible;
                }
                else
                {
                    this.Btn_Save.Visibility = Visibility.Hidden;
                    DesValue.Focus();
                }
                return;                
            }
            else if( valuetype == 2)//int&包含选项为0
            {
                int intNum = 0;
                // Both conditions must hold. "0" passes, "-1" parses but fails the sign test, and
                // "abc" fails parsing.
                if (int.TryParse(stringvalue, out intNum) && intNum >= 0)
                {
                    this.Btn_Save.Visibility = Visibility.Visible;
                }
                else
                {
                    this.Btn_Save.Visibility = Visibility.Hidden;
                    DesValue.Focus();
                }
                return;
            }
            else if (valuetype == 3)//decimal&不包含选项为0
            {
                decimal decNum = 0;
                // decimal.TryParse uses the current culture, so the accepted decimal separator
                // depends on the system settings.
                if (decimal.TryParse(stringvalue, out decNum))
                {
                    this.Btn_Save.Visibility = Visibility.Visible;
                }
                else
                {
                    this.Btn_Save.Visibility = Visibility.Hidden;
                    DesValue.Focus();
                }
                return;
            }
            else if (valuetype == 4)//decimal&包含选项为0
            {
                decimal decNum = 0;
                // This is the same as type 3 plus a sign check: "0.5" and "0" pass, while "-0.5"
                // hides Save.
                if (decimal.TryParse(stringvalue, out decNum) && decNum >= 0)
                {
                    this.Btn_Save.Visibility = Visibility.Visible;
                }
                else
                {
                    this.Btn_Save.Visibility = Visibility.Hidden;
                    DesValue.Focus();
                }
                return;
            }

        }

    }

    /// <summary>
    /// Holds the caption, label, entered value and saved flag for ChangeValue. Its setters raise no
    /// change notifications.
    /// </summary>
    public class ChangeValueVm : BaseViewModel
    {
        #region 私有字段
        private string _DocHeader;
        private string _LblDes;
        private string _TxtValue;
        private bool _IsSave;
        #endregion
        #region CTOR
        public ChangeValueVm(string docHeder, string lblDes)
        {
            DocHeader = docHeder;
            LblDes = lblDes;
        }
        #endregion
        #region 属性
        public string DocHeader
        {
            get { return _DocHeader; }
            set { _DocHeader = value; }
        }
        public string LblDes
        {
            get { return _LblDes; }
            set { _LblDes = value; }
        }

        public string TxtValue
        {
            get { return _TxtValue; }
            set { _TxtValue = value; }
        }

        public bool IsSave
        {
            get { return _IsSave; }
            set { _IsSave = value; }
        }
        #endregion
    }
}
