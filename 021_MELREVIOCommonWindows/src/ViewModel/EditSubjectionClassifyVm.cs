/*
 * View model for adding or editing a subjection classify record of one subject type. A null id
 * means add, and the new record gets the next sort number from the server count. Otherwise the
 * record is loaded by id, and a default record turns IsEnable off. SaveCommand checks the name,
 * rejects one already used by another record of the same type, then inserts or updates through
 * CommonConnect and closes the host window on success. CancelCommand closes the host window.
 */
using System;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.CommonWindows.ServerConnect;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using ALMERO.Common;
using ALMERO.SvcModel.User;

namespace MELREVIO.CommonWindows.ViewModel
{
    internal class EditSubjectionClassifyVm : BaseViewModel
    {
        private string SubjectType;
        private bool IsAdd;
        /// <summary>
        /// Window closed by save or cancel; it is the application's main window when none is
        /// passed.
        /// </summary>
        private readonly Window HostWindow;
        /// <summary>
        /// Backing field for IsEnable; it starts true and is turned off only for default records.
        /// </summary>
        private bool isEnable = true;

        public EditSubjectionClassifyVm(string subjectType, long? subjectID, Window hostWindow = null)
        {
            HostWindow = hostWindow ?? Application.Current.MainWindow;
            SubjectType = subjectType;
            Init(subjectID);
        }

        private void Init(long? subjectID)
        {
            if (subjectID == null)
            {
                IsAdd = true;
                Classify = new YUSubjectionClassify();
                // The sort number is the count of existing records of this subject type plus one,
                // so 4 existing records give SortId 5.
                Classify.SortId = CommonConnect.GetSubjectionClassifyCount(new YUSubjectionClassify { SubjectType = SubjectType });
                if (Classify.SortId == null)
                {
                    //新增时取不到已有分类数量时，设置分类序号初始值为1，防止上传报错！
                    Classify.SortId = 1;
                }
                else
                {
                    Classify.SortId = Classify.SortId + 1;
                }
            }
            else
            {
                // Only the first match of the id search is used.
                Classify = CommonConnect.SearchYUSubjectionClassify(
                new YUSubjectionClassify { Id = subjectID }, false).FirstOrDefault();
                if (Classify==null)
                {
                    NotificationShow.ShowWarningBox("系统错误，请稍后重试");
                    // Leaves Classify null, so SaveFunc later refuses to save with the same
                    // warning.
                    return;
                }
                // The comparison is on a nullable int, so a null IsDefault counts as not default.
                if ((int?)Classify.IsDefault == 1)
                {
                    IsEnable = false;
                }
            }
        }

        private YUSubjectionClassify classify;
        public YUSubjectionClassify Classify
        {
            get { return classify; }
            set { classify = value; RaisePropertyChanged("Classify"); }
        }

        public bool IsEnable
        {
            get { return isEnable; }
            set { isEnable = value; RaisePropertyChanged("IsEnable"); }
        }

        private RelayCommand _saveCommand;
        private RelayCommand _cancelCommand;
 
        public RelayCommand SaveCommand
        {
            get
            {
                return _saveCommand ?? (_saveCommand = new RelayCommand(SaveFunc));
            }
        }

        public RelayCommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new RelayCommand(CloseFunc));
            }
        }


        private void SaveFunc()
        {
            if (Classify == null)
            {
                NotificationShow.ShowWarningBox("系统错误，请稍后重试");
                return;
            }
            // Only a null or empty name is rejected here; the name is trimmed on the next line.
            if (string.IsNullOrEmpty(Classify.TypeName))
            {
                NotificationShow.ShowWarningBox("名称不允许为空");
                return;
            }
            Classify.TypeName = Classify.TypeName.Trim();
            // Looks up a record with the same trimmed name in this subject type; both the add and
            // edit branches use it for the duplicate check.
            var oldType = CommonConnect.SearchYUSubjectionClassify(new YUSubjectionClassify { TypeName = Classify.TypeName, SubjectType = SubjectType }, false).FirstOrDefault();
            var result = false;
            if (IsAdd)
            {
                if (oldType != null)
                {
                    // Clears the name on the record before warning, and nothing is saved.
                    Classify.TypeName = string.Empty;
                    NotificationShow.ShowWarningBox("该名称已存在，请重新填写");
                    return;
                }
                Classify.SubjectType = SubjectType;
                // New records are never default, and they take creator, hotel, site and business
                // source from the logged-in user.
                Classify.IsDefault = 0;
                Classify.Creater = StockUsers.GetStockUser().UserId;
                Classify.HotelCode = StockUsers.GetStockUser().HotelCode;
                Classify.SiteCode = StockUsers.GetStockUser().SiteCode;
                Classify.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                // The insert counts as success only when the returned value is positive.
                if (CommonConnect.SaveInsertYUSubjectionClassify(Classify) > 0)
                    result = true;
            }
            else
            {
                if (oldType != null)
                {
                    // When editing, a match on the record's own name is allowed; only a match with
                    // a different id counts as a duplicate.
                    if (oldType.Id != Classify.Id)
                    {
                        Classify.TypeName = string.Empty;
                        NotificationShow.ShowWarningBox("该名称已存在，请重新填写");
                        return;
                    }
                }
                result = CommonConnect.UpdateYUSubjectionClassify(Classify);
            }

            // On failure the window stays open with the entered data.
            if (result)
            {
                NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                HostWindow.Close();
            }
            else
            {
                NotificationShow.ShowWarningBox(Constants.Failure);
            }
        }

        private void CloseFunc()
        {
            HostWindow.Close();
        }
    }
}
