/*
 * Prints one-page forms for a single guest check-in or a new member, using the XML layout at the
 * static Path, which callers must set first. Each entry method rebuilds the static Dic from the
 * public properties of the given models as strings, with null becoming empty. Once a key exists,
 * later models cannot overwrite it. PrintStart then sends the job straight to the default printer.
 * The page handler adds session values and draws Constant, Variable and Line nodes sorted by Y.
 */
using Common;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Xml;

namespace Common.Print
{
    public class SinglePrint
    {
        public static Dictionary<string, string> Dic;
        private static PrintDocument prdoc;

        public static string Path;

        /// <summary>
        /// Guest properties are added first, then room numbers, then order fields, then member card
        /// and unit name. A property named roomno on the guest would receive the room numbers
        /// appended to it. trRooms must be non-empty, since the order lookup uses
        /// trRooms[0].RoomCode.
        /// </summary>
        public static void PrintCheckInA4(TUGuest tuGuest, MELREVIO.Server.Models.Room.TRRoom[] trRooms)
        {
            Dic = new Dictionary<string, string>();
            foreach (var pro in tuGuest.GetType().GetProperties())
            {
                var value = pro.GetValue(tuGuest, null) ?? "";
                if (pro.Name.Equals("_sex"))
                {
                    if (value.Equals(2))
                    {
                        value = Constants.XBV;
                    }
                    else if (value.Equals(1))
                    {
                        value = Constants.XBN;
                    }
                    else
                    {
                        value = Constants.XBWZ;
                    }
                }
                if (!Dic.ContainsKey(pro.Name))
                {
                    Dic.Add(pro.Name, value.ToString());
                }
            }

            foreach (var trRoom in trRooms)
            {
                if (Dic.ContainsKey("roomno"))
                {
                    // Room numbers are concatenated with no separator; for example, rooms 101 and
                    // 102 give "101102".
                    Dic["roomno"] = Dic["roomno"] + trRoom.RoomNo;
                }
                else
                {
                    Dic.Add("roomno", trRoom.RoomNo);
                }
            }

            var order = new TUOrder
            {
                RoomNo = trRooms[0].RoomCode
            };
            var ret = ServiceConnect.UserConnect.SearchUOrder(order);

            if (ret.Any())
            {
                var uOrder = ret[0];
                foreach (var pro in uOrder.GetType().GetProperties())
                {
                    var value = pro.GetValue(uOrder, null) ?? "";
                    if (!Dic.ContainsKey(pro.Name))
                    {
                        Dic.Add(pro.Name, value.ToString());
                    }
                }

                // Only the first order found is used; cardid and unitName are filled only when the
                // order names a member or unit account and the search finds one.
                if (!string.IsNullOrEmpty(uOrder.MemberAccNo))
                {
                    var tuMember = new TUMember
                    {
                        AccNo = uOrder.MemberAccNo
                    };
                    var member = ServiceConnect.UserConnect.SearchUMember(tuMember);
                    if (member.Any())
                    {
                        var mbr = member[0];
                        if (!Dic.ContainsKey("cardid"))
                        {
                            Dic.Add("cardid", mbr.CardNo);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(uOrder.UnitAccNo))
                {
                    var tUProtocolUnit = new TUProtocolUnit
                    {
                        ArchivesNo = uOrder.UnitAccNo
                    };
                    var protocalUnit = ServiceConnect.UserConnect.SearchUProtocolUnit(tUProtocolUnit);
                    if (protocalUnit.Any())
                    {
                        var protocalUnit1 = protocalUnit[0];
                        if (!Dic.ContainsKey("unitName"))
                        {
                            Dic.Add("unitName", protocalUnit1.Name);
                        }
                    }
                }
            }
            PrintStart();
        }

        /// <summary>
        /// Member properties are added first except _name, so the guest's _name is the one printed.
        /// For any other shared name, the member wins over the guest and the guest wins over the
        /// member type.
        /// </summary>
        public static void PrintAddMember(TUMember tuMember, TUGuest tuGuest, TUMemberType tuMemberType)
        {
            Dic = new Dictionary<string, string>();
            foreach (var pro in tuMember.GetType().GetProperties())
            {
                var value = pro.GetValue(tuMember, null) ?? "";
                if (!Dic.ContainsKey(pro.Name) && pro.Name != "_name")
                {
                    Dic.Add(pro.Name, value.ToString());
                }
            }
            foreach (var pro in tuGuest.GetType().GetProperties())
            {
                var value = pro.GetValue(tuGuest, null) ?? "";
                if (pro.Name.Equals("_sex"))
                {
                    if (value.Equals(2))
                    {
                        value = Constants.XBV;
                    }
                    else if (value.Equals(1))
                    {
                        value = Constants.XBN;
                    }
                    else
                    {
                        value = Constants.XBWZ;
                    }
                }
                if (!Dic.ContainsKey(pro.Name))
                {
                    Dic.Add(pro.Name, value.ToString());
                }
            }

            foreach (var pro in tuMemberType.GetType().GetProperties())
            {
                var value = pro.GetValue(tuMemberType, null) ?? "";
                if (!Dic.ContainsKey(pro.Name))
                {
                    Dic.Add(pro.Name, value.ToString());
                }
            }

            PrintStart();
        }

        /// <summary>
        /// Portrait, printed directly with no preview. Dic must be freshly built before each call
        /// because the page handler adds keys.
        /// </summary>
        public static void PrintStart()
        {
            prdoc = new PrintDocument();
            prdoc.PrinterSettings.PrintToFile = false;
            prdoc.DefaultPageSettings.Landscape = false; //设置成false为纵向打印 
            prdoc.PrintPage += new PrintPageEventHandler(prdoc_PrintPage);

            prdoc.Print();
        }

        /// <summary>
        /// Dic.Add throws if any of these four keys already exists, so a model property with one of
        /// these names, or a second run on the same Dic, fails. The handler never sets
        /// HasMorePages, so each job prints one page.
        /// </summary>
        private static void prdoc_PrintPage(object sender, PrintPageEventArgs ev)
        {
            Dic.Add("dateNow", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            Dic.Add("hotelName", User.GetHotel().Name);
            Dic.Add("OpName", ((THUser)User.GetUser()).Name);
            Dic.Add("know", User.GetHotel().WebAddr);

            XmlDocument doc = new XmlDocument();
            doc.Load(Path);
            XmlElement xe = doc.DocumentElement;

            // ptCurrentRow is never advanced here, so elements below the loop are drawn at their
            // own Y.
            XmlNode xn = xe.SelectSingleNode("LoopStart");
            Point ptRow = new Point(0, 0);
            if (xn != null)
            {
                ptRow.Y = Convert.ToInt32(xn.Attributes["Y"].Value);
            }
            Point ptCurrentRow = new Point(0, 0);
            var data = from p in xe.ChildNodes.Cast<XmlNode>() orderby
                           Convert.ToInt32(p.Attributes["Y"].Value) select  p;
            foreach (var item in data)
            {
                if (item.Name.Equals("Constant") || item.Name.Equals("Variable"))
                {
                    string value = string.Empty;
                    if (item.Name.Equals("Constant"))
                    {
                        value = item.Attributes["Value"].Value;
                    }
                    else
                    {
                        var key = item.Attributes["Value"].Value;
                        // A Variable whose key is missing is drawn as empty text.
                        if (Dic.ContainsKey(key)) value = Dic[key];
                    }
                    Font font = new Font("宋体", Convert.ToInt32(item.Attributes["FontSize"].Value)
                        ,item.Attributes["Bold"].Value.Equals("0") ? FontStyle.Regular : FontStyle.Bold);
                    Brush brush = new SolidBrush(System.Drawing.Color.Black);
                    Point pointLoc = new Point(Convert.ToInt32(item.Attributes["X"].Value),
                    Convert.ToInt32(item.Attributes["Y"].Value));
                    if (ptRow.Y != 0 && pointLoc.Y > ptRow.Y)
                    {
                        pointLoc.Y += ptCurrentRow.Y;
                    }

                    ev.Graphics.DrawString(value, font, brush, pointLoc);
                }
                else if (item.Name.Equals("Line"))
                {
                    // Lines here are always dotted, and no attribute changes that.
                    System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 2);
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    var y = Convert.ToInt32(item.Attributes["Y"].Value);
                    if (ptRow.Y != 0 && Convert.ToInt32(item.Attributes["Y"].Value) > ptRow.Y)
                    {
                        y += ptCurrentRow.Y;
                    }
                    PointF pointStart = new PointF(Convert.ToInt32(item.Attributes["X"].Value), y);
                    PointF pointEnd = new PointF(Convert.ToInt32(item.Attributes["X2"].Value), y);
                    ev.Graphics.DrawLine(pen, pointStart, pointEnd);
                }
            }
        }
    }
}
