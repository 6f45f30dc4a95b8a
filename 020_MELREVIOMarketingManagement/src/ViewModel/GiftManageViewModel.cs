/*
 * Lists the non-deleted gifts of the current user's hotel and lets the user add, edit or delete
 * them. The list loads in the constructor. It reloads after an add or edit dialog that reports
 * success, and after each delete that reaches the service. Deletion is refused while the gift is
 * in use; otherwise the record is marked deleted with the user and time.
 */
using System.Collections.ObjectModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MarketingManagement.ChildWindow;
using MELREVIO.MarketingManagement.ServiceConnect;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using System;
using System.Windows;

namespace MELREVIO.MarketingManagement.ViewModel
{
    public class GiftManageViewModel : BaseViewModel
    {
        private RelayCommand _addCommand;
        private RelayCommand<YMGift> _deleteCommand;
        private RelayCommand<YMGift> _editCommand;
        private ObservableCollection<YMGift> _giftList;

        public GiftManageViewModel()
        {
            FreshData();
        }

        public RelayCommand<YMGift> DeleteCommand
        {
            get
            {
                return _deleteCommand ??
                       (_deleteCommand = new RelayCommand<YMGift>(ExecuteDeleteCommand));
            }
        }

        public RelayCommand AddCommand
        {
            get
            {
                return _addCommand ??
                       (_addCommand = new RelayCommand(ExecuteAddCommand));
            }
        }

        public RelayCommand<YMGift> EditCommand
        {
            get
            {
                return _editCommand ?? (_editCommand = new RelayCommand<YMGift>(ExecuteEditCommand));
            }
        }

        public ObservableCollection<YMGift> GiftList
        {
            get { return _giftList; }
            set
            {
                _giftList = value;
                RaisePropertyChanged("GiftList");
            }
        }

        /// <summary>
        ///     删除
        /// </summary>
        /// <param name="item"></param>
        private void ExecuteDeleteCommand(YMGift item)
        {
            if (UMessageBox.Show("提示", "确认删除当前选中项?") == true)
            {
                // The in-use check receives only the ID and gift code. A gift still in use is left
                // alone and the list is not reloaded.
                if (MarketingConnect.IsGiftInUse(new YMGift {ID = item.ID, GiftCode = item.GiftCode}))
                {
                    NotificationShow.ShowWarningBox("正在使用");
                }
                else
                {
                    // Sends a soft delete: IsDelete 1 plus the current user and timestamps. The
                    // service's reply string is compared with SUCCESS to choose which notice to
                    // show.
                    if (MarketingConnect.DeleteYMGift(new YMGift
                    {
                        ID = item.ID,
                        GiftCode = item.GiftCode,
                        IsDelete = 1,
                        Modifier = StockUsers.GetStockUser().UserId,
                        UpdateTime = DateTime.Now,
                        DeleteTime = DateTime.Now
                    }) == MarketingConstants.SUCCESS)
                    {
                        NotificationShow.ShowSuccessBox(MarketingConstants.SUCCESS);
                    }
                    else
                    {
                        NotificationShow.ShowWarningBox(MarketingConstants.Failure);
                    }
                    // Reloads whether or not the delete succeeded, so the list reflects the server
                    // either way.
                    FreshData();
                }
            }
        }

        /// <summary>
        ///     编辑
        /// </summary>
        /// <param name="item"></param>
        private void ExecuteEditCommand(YMGift item)
        {
            // Passing the gift code opens the dialog for that gift. ShowDialog blocks until the
            // dialog closes, and the list reloads only when its view model reports Result true.
            var view = new AddAndEditGiftView(item.GiftCode)
            {
                Owner = Application.Current.MainWindow
            };
            view.ShowDialog();
            if (view.ViewModel.Result == true)
            {
                FreshData();
            }
        }

        private void ExecuteAddCommand()
        {
            // Same dialog without a gift code, for a new gift. Any Result other than true leaves
            // the list as it is.
            var view = new AddAndEditGiftView {Owner = Application.Current.MainWindow};
            view.ShowDialog();
            if (view.ViewModel.Result == true)
            {
                FreshData();
            }
        }

        public void FreshData()
        {
            // Filters to IsDelete 0 and the user's hotel; null is passed for the paging argument.
            var data = MarketingConnect.SearchYMGiftForPage(new YMGift
            {
                IsDelete = 0,
                HotelCode = StockUsers.GetStockUser().HotelCode
            }, null);
            GiftList = data.List;
        }
    }
}
