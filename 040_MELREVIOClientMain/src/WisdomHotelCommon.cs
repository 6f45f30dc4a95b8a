/*
 * Static helpers for the wisdom hotel link: a property reports whether a customized hotel config
 * value has any characters, and a method opens a configured address with the current user's id and
 * password appended as query parameters.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using MELREVIO.Client.Main;
using Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;

namespace MELREVIO.Client.Main
{
    public class WisdomHotelCommon
    {
        /// <summary>
        /// 显示智慧酒店链接
        /// </summary>
        public static bool ShowWisdomHotel
        {

            get
            {
                if (ServiceConnect.HotelConnect.GetCustomizedConfig("InterfaceUrlByHaiXin").Length > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        public static void GetUrl()
        {
            try
            {
                // For example, a base address B yields B?uname={UserId}&pwd={Password}, filled in
                // below without URL encoding.
                string uri = System.Configuration.ConfigurationManager.AppSettings["WisdomHotelUri"] + "?uname={0}&pwd={1}";
                var user = (THUser)User.GetUser();
                // Process.Start receives the finished address string.
                Process.Start(String.Format(uri, user.UserId, user.Password));

            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
