/*
 * Fills a panel with unchecked CheckBoxes, one per receptionist user of the report hotel, and
 * later turns the checked ones into ReportInPutPar.CreaterList. SetReceptionistsWrapPanel must run
 * before SetPar, which reads whatever boxes the panel holds at that time.
 */
using Common;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Reports.ReportCommon
{
    public class ReceptionistComm
    {
        /// <summary>
        /// 设置前台员查询条件
        /// </summary>
        /// <param name="wp"></param>
        public static void SetReceptionistsWrapPanel(WrapPanel wp)
        {
            // Asks the warehouse service for users with IsReceptionist set to 1 in
            // CommonEnums.ReportHotelCode.
            THUser user = new THUser();
            user.IsReceptionist = 1;
            user.HotelCode = CommonEnums.ReportHotelCode;
            var tHUsers = ServiceConnect.WareHouseConnect.SearchHUser(user);

            foreach (var item in tHUsers)
            {
                CheckBox box = new CheckBox();
                box.FontSize = 15;
                box.Width = 80;
                box.IsChecked = false;
                box.Content = item.Name;
                // The Tag carries the UserId, which SetPar reads back as a string.
                box.Tag = item.UserId;
                // Boxes are appended without clearing the panel, so a second call adds a second
                // set.
                wp.Children.Add(box);
            }
        }

        /// <summary>
        /// 设置前台员创建人查询条件
        /// </summary>
        /// <param name="wp"></param>
        /// <param name="par"></param>
        public static void SetPar(WrapPanel wp, ReportInPutPar par)
        {
            bool IsNothing = true;
            List<string> list = new List<string>();
            foreach (var item in wp.Children)
            {
                // Each child is expected to be a CheckBox. Any other child leaves box null and
                // throws, and IsChecked must be non-null for .Value.
                CheckBox box = item as CheckBox;
                if (box.IsChecked.Value)
                {
                    list.Add(box.Tag.ToString());
                    IsNothing = false;
                }
            }
            // When no box is checked, CreaterList becomes null rather than an empty list.
            if (IsNothing)
            {
                par.CreaterList = null;
            }
            else
            {
                par.CreaterList = list;
            }
        }
    }
}
