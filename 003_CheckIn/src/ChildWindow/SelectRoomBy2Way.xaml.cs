/*
 * Lets the user pick rooms row by row, choosing a room type per row, through a SelectRoom2WayVM
 * built from the given parameters. Add-row asks the view model to initialise data. OK is refused
 * with a message while the view model's SumCount is zero; otherwise it raises ReturnSelect and
 * closes. A room type drop-down closes itself as it opens once the rows already cover every type
 * it lists.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using CheckIn.ViewModel;
using Model.UserModels;
using Common.Event;

namespace CheckIn.ChildWindow
{
    public partial class SelectRoomBy2Way : RadWindow
    {
        private SelectRoom2WayVM _VM;
        private SelectRoomPar Par;

        public SelectRoomBy2Way(SelectRoomPar par,string roomTypeCode="")
        {
            InitializeComponent();
            this.Par = par;
            this._VM = new SelectRoom2WayVM(par);
            this.DataContext = _VM;
            this.Owner = (ContentControl)Application.Current.MainWindow;
            
        }

        #region Event

        public event EventHandler ReturnSelect;

        protected virtual void OnReturnSelect()
        {
            if (ReturnSelect != null)
            {
                ReturnSelect(this, new EventArgs());
            }
        }
        #endregion

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void RadButton_Click_Ok(object sender, RoutedEventArgs e)
        {
            if (_VM!=null)
            {
                // A zero count shows a message and returns, leaving the window open without
                // raising the event.
                if (_VM.SumCount==0)
                {
                    CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "未选任何房间" });
                    return;
                }
            }
           
            OnReturnSelect();
            this.Close();
        }

        private void AddNewRow_Click(object sender, RoutedEventArgs e)
        {
            _VM.InitData();
        }

        private void RadComboBox_DropDownOpened(object sender, EventArgs e)
        {
            if (_VM!=null)
            {
                var cbox = sender as RadComboBox;
                if (cbox==null)
                {
                    return;
                }
                // Only a combo box that already has a room type selected is checked.
                var objl= cbox.SelectedItem as MELREVIO.Server.Models.Room.TRRoomType;
                if (objl==null)
                {
                    return;
                }

                // Collects the distinct type codes chosen across all rows; for example, three rows
                // using two codes against a three-item combo leave it open, while covering all
                // three closes it.
                var codeList = _VM.ShowRoom2WayList.Select(x => x.SelectedRoomType.RoomTypeCode).Distinct().ToList();
                if (codeList.Count==cbox.Items.Count)
                {
                    cbox.IsDropDownOpen = false;
                }

            }
        }
    }
}
