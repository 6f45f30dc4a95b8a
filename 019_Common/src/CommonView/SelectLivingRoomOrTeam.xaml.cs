/*
 * Lets the user pick an entry from one of three lists, _resverveList, _teamList or _livingList,
 * depending on pars.Mode. InitControls sets the header, the search watermark and which list is
 * visible before the view model is created. The pager asks the view model to reload a page, and
 * Confirm closes with DialogResult true only when the current selection carries the data its type
 * needs.
 */
using System.Windows;
using System.Windows.Controls;

using Common;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using Common.Event;
using Common.CommonViewModel;

namespace Common.CommonView
{
    /// <summary>
    /// 加入房间或团队
    /// </summary>
    public partial class SelectLivingRoomOrTeam : RadWindow
    {
        public SelectLivingRoomOrTeamVM _vm { get; private set; }
        public SelectLivingRoomOrTeam(ParamModel2MultBatches pars)
        {
            InitializeComponent();

            InitControls(pars.Mode);

            _vm = new SelectLivingRoomOrTeamVM(pars);
            this.DataContext = _vm;
        }

        private void InitControls(short type)
        {
            // Modes 3 and 4 show only the reservation list and differ only in the watermark. Mode
            // 2 shows only the team list, and any other mode leaves the visibility set in markup.
            if (type == 3 || type == 4)
            {
                this.Header = "预订订单";
                this._queryTxt.WatermarkContent = type == 3 ? "输入批次号/预订人检索" : "输入批次号/预订人/团名检索";
                this._resverveList.Visibility = Visibility.Visible;
                this._teamList.Visibility = Visibility.Collapsed;
                this._livingList.Visibility = Visibility.Collapsed;
            }
            if (type == 2)
            {
                this.Header = "在住团队";
                this._queryTxt.WatermarkContent = "团名/姓名检索";
                this._teamList.Visibility = Visibility.Visible;
                this._livingList.Visibility = Visibility.Collapsed;
                this._resverveList.Visibility = Visibility.Collapsed;
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            // A page change is ignored until the view model exists; after that the view model
            // reloads the given page index.
            if (_vm != null)
                _vm.Refresh(e.CurrentPageIndex);
        }

        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
            // With no view model or no selection the click does nothing and the window stays open.
            if (_vm != null && _vm.TuSelection != null)
            {
                // Selections of data type 3 or 4 need ReserveInfor, and any other type needs
                // OrderInfor or TeamInfor. A missing value shows a prompt and keeps the window
                // open.
                if (this._vm.TuSelection.DataType == 3
                    || this._vm.TuSelection.DataType == 4)
                {
                    if (this._vm.TuSelection.ReserveInfor == null)
                    {

                        CustomShowMessage.ShowMessage
                           .Invoke(null, new EventHandlerArgs
                           {
                               Message = "请选择您要加入预订订单"
                           });
                        return;
                    }
                    else
                    {
                        DialogResult = true;
                        this.Close();
                    }
                }
                else
                {
                    if (this._vm.TuSelection.OrderInfor == null &&
                   this._vm.TuSelection.TeamInfor == null)
                    {

                        CustomShowMessage.ShowMessage
                           .Invoke(null, new EventHandlerArgs
                           {
                               Message = "请选择您要加入的房间或团队"
                           });
                        return;
                    }
                    DialogResult = true;
                    this.Close();
                }
            }
        }
    }
}
