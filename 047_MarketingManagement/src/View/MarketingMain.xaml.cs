/*
 * Shows a marketing dashboard: two rent-rate chart points, and a reservation series with one point
 * for each of four booking channels. The constructor creates the view model and makes it the
 * DataContext. On Loaded, a data refresh is queued on the dispatcher. When that operation
 * completes, the chart points are filled from the view model's HBusinessData. Points whose count
 * is zero are taken out of the series, and if all four counts are zero the series is left empty.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MarketingManagement.ViewModel;
using Telerik.Charting;

namespace MarketingManagement.View
{
    /// <summary>
    /// MarketingMain.xaml 的交互逻辑
    /// </summary>
    public partial class MarketingMain : UserControl
    {

        /// <summary>
        /// Created once in the constructor and shared with the bindings as DataContext; both
        /// chart-filling methods read its HBusinessData.
        /// </summary>
        private MarketingMainVM _markMainVM;
        public MarketingMain()
        {
            InitializeComponent();
            _markMainVM = new MarketingMainVM();
            this.DataContext = _markMainVM;

        }

        /// <summary>
        /// Fills the chart points only when called with the string "LoadData". It removes
        /// zero-valued reservation points from ReserveInfo but never adds any back, so it works on
        /// whatever points the series already holds.
        /// </summary>
        private void LoadData(string obj)
        {
            if (obj == "LoadData" && _markMainVM != null)
            {
                //图表显示
                aRentRate.Value = Math.Round(_markMainVM.HBusinessData.ARentRate * 100, 2);
                // The two rent-rate points always add up to 100: a rate of 0.8567 becomes 85.67,
                // and its remainder becomes 14.33.
                UnARentRate.Value = 100 - aRentRate.Value;
                LocalReserve.Value = _markMainVM.HBusinessData.ReserverRoomCount;
                AliReserve.Value = _markMainVM.HBusinessData.AliReserverRoomCount;
                WXinReserve.Value = _markMainVM.HBusinessData.WXinReserverRoomCount;
                QNReserve.Value = _markMainVM.HBusinessData.QNReserverRoomCount;

                // Each label shows the channel's order count followed by its room total, for
                // example 3 orders covering 5 rooms.
                LocalReserve.Label = $"本地预订：{_markMainVM.HBusinessData.ReserverRoomCount}单（共{_markMainVM.HBusinessData.ReserverRoom}间）";
                AliReserve.Label = $"阿里信用住：{_markMainVM.HBusinessData.AliReserverRoomCount}单（共{_markMainVM.HBusinessData.AliReserverRoom}间）";
                WXinReserve.Label = $"微信订房：{_markMainVM.HBusinessData.WXinReserverRoomCount}单（共{_markMainVM.HBusinessData.WXinReserverRoom}间）";
                QNReserve.Label = $"去哪儿：{_markMainVM.HBusinessData.QNReserverRoomCount}单（共{_markMainVM.HBusinessData.QNReserverRoom}间）";

                if (LocalReserve.Value == 0 && AliReserve.Value == 0 && WXinReserve.Value == 0 && QNReserve.Value == 0)
                {
                    ReserveInfo.DataPoints.Clear();
                }
                else
                {

                    if (LocalReserve.Value == 0)
                    {
                        ReserveInfo.DataPoints.Remove(LocalReserve);
                    }
                    if (AliReserve.Value == 0)
                    {
                        ReserveInfo.DataPoints.Remove(AliReserve);
                    }
                    if (WXinReserve.Value == 0)
                    {
                        ReserveInfo.DataPoints.Remove(WXinReserve);
                    }
                    if (QNReserve.Value == 0)
                    {
                        ReserveInfo.DataPoints.Remove(QNReserve);
                    }
                }

            }
        }

        /// <summary>
        /// Loaded runs on the UI thread, so the refresh queued by BeginInvoke cannot run before
        /// Completed is attached. The charts are therefore filled only after DataRefresh has
        /// finished.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // 页面加载完成后加载数据
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                _markMainVM.DataRefresh();
            })).Completed += Loads_Completed;
        }

        /// <summary>
        /// Runs on the UI thread after DataRefresh completes. It sets the same values and labels as
        /// LoadData, then rebuilds the reservation series.
        /// </summary>
        private void Loads_Completed(object sender, EventArgs e)
        {
            if (_markMainVM != null)
            {
                //图表显示
                aRentRate.Value = Math.Round(_markMainVM.HBusinessData.ARentRate * 100, 2);
                UnARentRate.Value = 100 - aRentRate.Value;
                LocalReserve.Value = _markMainVM.HBusinessData.ReserverRoomCount;
                AliReserve.Value = _markMainVM.HBusinessData.AliReserverRoomCount;
                WXinReserve.Value = _markMainVM.HBusinessData.WXinReserverRoomCount;
                QNReserve.Value = _markMainVM.HBusinessData.QNReserverRoomCount;

                LocalReserve.Label = $"本地预订：{_markMainVM.HBusinessData.ReserverRoomCount}单（共{_markMainVM.HBusinessData.ReserverRoom}间）";
                AliReserve.Label = $"阿里信用住：{_markMainVM.HBusinessData.AliReserverRoomCount}单（共{_markMainVM.HBusinessData.AliReserverRoom}间）";
                WXinReserve.Label = $"微信订房：{_markMainVM.HBusinessData.WXinReserverRoomCount}单（共{_markMainVM.HBusinessData.WXinReserverRoom}间）";
                QNReserve.Label = $"去哪儿：{_markMainVM.HBusinessData.QNReserverRoomCount}单（共{_markMainVM.HBusinessData.QNReserverRoom}间）";


                // Clearing and re-adding all four points first restores any point removed by an
                // earlier run, so the zero checks below start from the full set.
                ReserveInfo.DataPoints.Clear();
                ReserveInfo.DataPoints.Add(LocalReserve);
                ReserveInfo.DataPoints.Add(AliReserve);
                ReserveInfo.DataPoints.Add(WXinReserve);
                ReserveInfo.DataPoints.Add(QNReserve);

                // With every count zero the series stays empty. Otherwise only the zero counts are
                // dropped: counts 3, 0, 2, 0 keep just LocalReserve and WXinReserve.
                if (LocalReserve.Value == 0 && AliReserve.Value == 0 && WXinReserve.Value == 0 && QNReserve.Value == 0)
                {
                    ReserveInfo.DataPoints.Clear();
                }
                else
                {

                    if (LocalReserve.Value == 0)
                    {
                        ReserveInfo.DataPoints.Remove(LocalReserve);
                    }
                    if (AliReserve.Value == 0)
                    {
                        ReserveInfo.DataPoints.Remove(AliReserve);
                    }
                    if (WXinReserve.Value == 0)
                    {
                        ReserveInfo.DataPoints.Remove(WXinReserve);
                    }
                    if (QNReserve.Value == 0)
                    {
                        ReserveInfo.DataPoints.Remove(QNReserve);
                    }

                }
            }
        }
    }
}
