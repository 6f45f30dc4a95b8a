/*
 * Template picker dialog bound to a SelectSmsTempletVm, which pages and filters the templates. It
 * records the template the user picks when a "SelectedMyTemplate" message arrives, and closes on
 * cancel or on the "CloseSelectTemplate" string message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common.Control;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.NewModel.Sms;
using SmsManagement.ViewModel;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace SmsManagement.View
{
    /// <summary>
    /// SelectSmsTemplet.xaml 的交互逻辑
    /// </summary>
    public partial class SelectSmsTemplet : RadWindow
    {
        public SelectSmsTemplet()
        {
            _vm = new SelectSmsTempletVm();
            this.DataContext = _vm;
            InitializeComponent();
            // Listens only for object messages sent with the "SelectedMyTemplate" token and hands
            // each payload to SelectCustom.
            Messenger.Default.Register<object>(this, "SelectedMyTemplate", SelectCustom);
            //关闭窗体
            Messenger.Default.Register<string>(this, msg =>
            {
                
                if (msg == "CloseSelectTemplate")
                    Close();
              
            });

        }

        #region Var
        public SelectSmsTempletVm _vm;
        /// <summary>
        /// The last picked template is kept in a public field, which stays null until a selection
        /// message arrives.
        /// </summary>
        public MyTemplate SelectMyTemplate;

        #endregion

        #region Event
        void Btn_CanCel(object sender, RoutedEventArgs e)
        {
            
        }

        private void SelectCustom(object obj)
        {
            // Because of the as cast, a payload that is not a MyTemplate sets the field to null
            // instead of throwing.
            SelectMyTemplate = obj as MyTemplate;
        }

        private void BtnCanCel(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = DataContext as SelectSmsTempletVm;
            }

            if (_vm != null)
                _vm.SearchData(e.CurrentPageIndex, Common.Constants.Pagesize);
        }

        private void SelectionChanged(object sender, EventArgs e)
        {
            _vm.SelectedFirstType();
        }

        #endregion
    }

  
}
