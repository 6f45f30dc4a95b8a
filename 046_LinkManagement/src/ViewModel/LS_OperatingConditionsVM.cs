/*
 * Loads operating-condition data from the hotel service through AsyncLoadData as soon as the view
 * model is constructed. Each returned item becomes an OperatingConditionsModel holding one content
 * model per string in its Content. That model is added to OperatingList through the application
 * dispatcher. IsBusy is set before the load starts and cleared by the second delegate passed to
 * LoadData.
 */
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Model.HotelModels;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Common;
using System;
using System.Windows;
using Common.ViewModelBase;

namespace LinkManagement.ViewModel
{
    public class LS_OperatingConditionsVM : BaseViewModel, INotifyPropertyChanged
    {
        public LS_OperatingConditionsVM()
        {
            GetOperationInfo();
        }

        private void GetOperationInfo()
        {
            IsBusy = true;
            new AsyncLoadData().LoadData(() =>
                                             {
                                                 // Changes to the bound collection are queued on the
                                                 // UI dispatcher. The Clear is queued before any Add,
                                                 // so at equal priority it runs first and old entries
                                                 // are removed before new ones arrive.
                                                 Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                                                                                       {
                                                                                                           OperatingList.Clear();
                                                                                                       }), null);
                                                 foreach (var item in ServiceConnect.HotelConnect.GetOperatingConditionData())
                                                 {
                                                     // Each model is filled completely before it is
                                                     // queued, so the UI only ever receives finished
                                                     // entries.
                                                     var _model = new OperatingConditionsModel();
                                                     foreach (var single_item in item.Content)
                                                     {
                                                         // One OperatingContentModel is created per string in
                                                         // item.Content. An empty Content gives a model with
                                                         // no entries.
                                                         _model._THOperating.Add(new OperatingContentModel() { _Content = single_item });
                                                     }
                                                     Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                                                                                               {
                                                                                                                   OperatingList.Add(_model);
                                                                                                               }), null);
                                                 }
                                             }, () =>
                                                    {
                                                        IsBusy = false;
                                                    });
        }

        private ObservableCollection<OperatingConditionsModel> _OperatingList = new ObservableCollection<OperatingConditionsModel>();
        public ObservableCollection<OperatingConditionsModel> OperatingList
        {
            get
            {
                return _OperatingList;
            }
            set
            {
                _OperatingList = value;
                RaisePropertyChanged("OperatingList");
            }
        }

        private bool _IsBusy;
        public bool IsBusy
        {
            get
            {
                return _IsBusy;
            }

            set
            {
                // The notification is raised only when the value actually changes, so repeated
                // assignments of the same value stay silent.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }
    }
}
