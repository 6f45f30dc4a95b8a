/*
 * View model for choosing favourite reports from report groups, the codes already collected and a
 * source flag. On construction it ticks each report whose code is in the old list. Save gathers
 * the ticked codes in group order and writes them to ReportCollect only if the comma-joined text
 * differs from the old one: as report favourites when the source is 1, or as synthesis favourites
 * when it is 2. Both Save and Cancel close the host window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.CommonWindows.Model;
using MELREVIO.CommonWindows.ServerConnect;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using CY.Contracts.User;
using ALMERO.Common.Utils;

namespace MELREVIO.CommonWindows.ViewModel
{
    class ReportCollectVm : BaseViewModel
    {
        /// <summary>
        /// The constructor replaces this with the caller's collection, so IsSelected changes land
        /// on the caller's objects.
        /// </summary>
        private ObservableCollection<ReportType> rptTypeList = new ObservableCollection<ReportType>();
        private readonly Window HostWindow;
        private int RptSource;

        public ReportCollectVm(ObservableCollection<ReportType> rptTypeListPara, List<string> selectStrPara, int rptSource, Window hostWindow = null)
        {
            RptSource = rptSource;
            // The caller's list is kept as given and is not modified here.
            OldRptList = selectStrPara;
            HostWindow = hostWindow ?? Application.Current.MainWindow;
            RptTypeList = rptTypeListPara;
            InitObservableCollection();
        }

        /// <summary>
        /// 界面获取数据
        /// </summary>
        public ObservableCollection<ReportType> RptTypeList
        {
            get { return rptTypeList; }
            set
            {
                this.rptTypeList = value;
                RaisePropertyChanged("RptTypeList");
            }
        }

        private RelayCommand _saveCommand;
        private RelayCommand _cancelCommand;
        private RelayCommand _attrCommand;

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

        public RelayCommand AttrCommand
        {
            get { return _attrCommand ?? (_attrCommand = new RelayCommand(AttrHandle)); }
        }
        /// <summary>
        /// 储存老的数据
        /// </summary>
        private List<string> OldRptList = new List<string>();

        private void AttrHandle()
        {
        }

        /// <summary>
        /// 初始化界面数据
        /// </summary>
        private void InitObservableCollection()
        {
            // With an empty old list nothing is touched, so IsSelected values supplied by the
            // caller stay as they are.
            if (OldRptList.Count > 0)
            {
                foreach (ReportType reportType in RptTypeList)
                {
                    foreach (ReportComModel reportComModel in reportType.RptList)
                    {
                        // Contains is an exact, case-sensitive match on RptCode.
                        if (OldRptList.Contains(reportComModel.RptCode))
                        {
                            reportComModel.IsSelected = true;
                        }
                        else
                        {
                            reportComModel.IsSelected = false;
                        }
                    }
                }
            }
        }

        private void SaveFunc()
        {
            List<string> rptStrList = new List<string>();
            foreach (ReportType reportType in RptTypeList)
            {
                foreach (ReportComModel reportComModel in reportType.RptList)
                {
                    if (reportComModel.IsSelected)
                    {
                        rptStrList.Add(reportComModel.RptCode);
                    }
                }
            }
            // The comparison is on the joined text, so the same codes in another order count as a
            // change: old "A,B" against new "B,A" causes a write.
            string oldData = string.Join(",", OldRptList);
            string newData = string.Join(",", rptStrList);
            if (oldData != newData)
            {
                // Any other source value saves nothing but still closes the window.
                if (RptSource == 1)
                {
                    //本地报表收藏
                    ReportCollect.SetCollectReport(newData);
                }
                else if (RptSource == 2)
                {
                    //本地报表收藏的综合统计
                    ReportCollect.SetCollectSynth(newData);
                }
            }
            HostWindow.Close();
        }

        private void CloseFunc()
        {
            HostWindow.Close();
        }

    }
}
