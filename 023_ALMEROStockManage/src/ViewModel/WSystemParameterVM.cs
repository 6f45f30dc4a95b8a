/*
 * Builds an editable page of system parameters and saves the ones the user changes. Refresh loads
 * the current hotel's parameters that either apply to every site or are flagged for the user's
 * site. ConvertTemplate then turns each parameter into an editor control chosen by its ControlType
 * and gathers the controls in SysCollection. Each parameter's PropertyChanged is hooked, so edits
 * to its first, second or third value add it once to a pending list. UpdateCom sends that list in
 * a single batch update, leaving out one code, and reports the service's reply.
 */
using ALMERO.StockManage.ParameterView;
using ALMERO.StockManage.ServiceConnect;
using MELREVIO.Controls.NotificationShowMessage;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System.Linq;
using StockModels.ModelSet;
using  System.Collections.Generic;
using System.Windows.Input;
using MELREVIO.Shared.UserCommon;

namespace ALMERO.StockManage.ViewModel
{
    class WSystemParameterVM : BaseViewModel
    {
        private RelayCommand _updateCommand;
        

        private ObservableCollection<UserControl> _sysCollection;

        public ObservableCollection<StockSysParaModel> SysParaCollection { get; set; }
        /// <summary>
        /// Parameters edited since load, each held at most once; the list is kept for the life of
        /// the view model.
        /// </summary>
        private List<StockSysParaModel> updateSysConstants = new List<StockSysParaModel>();

        public WSystemParameterVM()
        {
            SysParaCollection = new ObservableCollection<StockSysParaModel>();
            Refresh();
        }
        private void Refresh()
        {
            // Single quotes are doubled because the site code is placed inside quotes in the
            // filter text; for example, A'B becomes A''B. A null site code becomes empty.
            string siteCode = (StockUsers.GetStockUser().SiteCode ?? string.Empty).Replace("'", "''");
            // Rows with is_differentiate_site 0 are shared by all sites, and rows with 1 are
            // included only when their site_code equals the user's.
            string filter = "(is_differentiate_site =0 or (is_differentiate_site =1 and site_code ='"+siteCode+ "'))"; 
            SysParaCollection = StockConnect.SearchSysParameterForList(new StockSysParaModel {HotelCode=StockUsers.GetStockUser().HotelCode,WhereFilter= filter }).ToObservableCollection();
            ConvertTemplate(SysParaCollection);
        }
        public void ConvertTemplate(ObservableCollection<StockSysParaModel> SysConstants)
        {
            // Cleared first so that repeated calls do not duplicate editors.
            SysCollection.Clear();
            foreach (StockSysParaModel sysConstant in SysConstants.ToList())
            {
                // Hooked for every parameter, including those whose ControlType matches no branch
                // below and so get no editor.
                sysConstant.PropertyChanged += sysConstant_PropertyChanged;
                // ControlType is compared as text: 0 is a check box, 1 a combo box, 2 a text box,
                // 3 a date/time, 6 a check box with a text box, and 7 a combo box with a text box.
                // Any other value, such as 4 or 5, gets no control.
                if (sysConstant.ControlType == "0")
                {
                    SysCollection.Add(new WCheckBox(sysConstant));
                }
                else if (sysConstant.ControlType == "1")
                {
                    SysCollection.Add(new WCombox(sysConstant));
                }
                else if (sysConstant.ControlType == "2")
                {
                    WTextBox w= new WTextBox(sysConstant);
                    SysCollection.Add(w);
                }
                else if (sysConstant.ControlType == "3")
                {
                    SysCollection.Add(new WDateTime(sysConstant));
                }
                else if (sysConstant.ControlType == "6")
                {
                    SysCollection.Add(new WCheckBoxAndTextBox (sysConstant));
                }
                else if (sysConstant.ControlType == "7")
                {
                    SysCollection.Add(new WComboBoxAndTextBox(sysConstant));
                }
            }
        }
        void sysConstant_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            StockSysParaModel sysConstant = sender as StockSysParaModel;
            if (sysConstant == null)
            {
                return;
            }
            // Changes to any other property are ignored, and a parameter is queued only once
            // however many of its values change.
            switch (e.PropertyName)
            {
                case "FirstValue":
                    if (!updateSysConstants.Contains(sysConstant))
                    {
                        updateSysConstants.Add(sysConstant);
                    }                    
                    break;
                case "SecondValue":
                    if (!updateSysConstants.Contains(sysConstant))
                    {
                        updateSysConstants.Add(sysConstant);
                    }
                    break;
                case "ThirdValue":
                    if (!updateSysConstants.Contains(sysConstant))
                    {
                        updateSysConstants.Add(sysConstant);
                    }                    
                    break;
            }
        }
        public ICommand UpdateCommand
        {
            get
            {
                return _updateCommand ?? (_updateCommand = new RelayCommand(
                         param => {
                           UpdateCom();
                         }));
            }
        }

        public void UpdateCom()
        {
            // Filtering happens at save time, so an edited T_HTIME stays in the pending list but
            // is never sent.
            var selectdatas = updateSysConstants.Where(x =>  x.Code != "T_HTIME"/*要货时限不提供给用户修改*/).ToList();
            if (selectdatas == null || selectdatas.Count==0)
            {
                NotificationShow.ShowInformationBox("未更新任何数据！");
                return;
            }
            // All edited parameters go to the service in a single call, and its reply text decides
            // which notification appears.
            string result = StockConnect.BatchUpdateSysParameter(selectdatas);
            // Success is recognised only by the exact reply text 成功; any other reply is shown in
            // an error box.
            if (result.Equals("成功"))
            {
                NotificationShow.ShowSuccessBox(result);
            }
            else
            {
                NotificationShow.ShowErrorBox(result);
            }
        }

        public ObservableCollection<UserControl> SysCollection
        {
            get { return _sysCollection ?? (_sysCollection = new ObservableCollection<UserControl>()); }
            set { _sysCollection = value; RaisePropertyChanged("SysCollection"); }
        }
      
    }
}
