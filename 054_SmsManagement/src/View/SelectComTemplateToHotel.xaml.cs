/*
 * Dialog for pushing a central SMS template down to a hotel, bound to a
 * SelectComTemplateToHotelVM. Pager changes and grid selection changes are passed on to that view
 * model, and the window closes on cancel or on the "CloseSelectComTemplateToHotel" string message.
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
    /// 按照中心短信模板下发
    /// </summary>
    public partial class SelectComTemplateToHotel : RadWindow
    {
        private SelectComTemplateToHotelVM _VM;
        public SelectComTemplateToHotel()
        {
            _VM = new SelectComTemplateToHotelVM();
            this.DataContext = _VM;
            InitializeComponent();
            //关闭窗体
            Messenger.Default.Register<string>(this, msg =>
            {

                if (msg == "CloseSelectComTemplateToHotel")
                    Close();

            });
            
        }

        #region Event
        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            // If the field is null, the view model is taken from DataContext; the pager's new page
            // index and the shared page size are then passed on so the view model loads that page.
            if (_VM == null)
            {
                _VM = DataContext as SelectComTemplateToHotelVM;
            }

            if (_VM != null)
                _VM.SearchData(e.CurrentPageIndex, Common.Constants.Pagesize);
        }

        private void BtnCanCel(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void SelectionChanged(object sender, EventArgs e)
        {
            // Uses the field directly and relies on the constructor having set it.
            _VM.ExecSelectFirstComm();
        }
        #endregion
    }
}
