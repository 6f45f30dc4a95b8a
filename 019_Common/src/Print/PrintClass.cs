/*
 * Fills a dictionary of named values and prints them through System.Drawing printing, laid out by
 * an XML template from the Print folder under the application startup path. The constructor adds
 * session values such as print time, hotel name and employee. ConvertToDic loads the template,
 * copies matching properties of the given objects into Dic, and starts a job that either opens a
 * preview or prints directly, depending on a system constant. The page handler draws Constant,
 * Variable and Line nodes in order of their Y attribute. A LoopStart node gets one line per object
 * in List, and on A4 paper the rows break across pages. The template root, the print document and
 * the paging state are static, so every instance shares them and the last ConvertToDic call
 * decides what is drawn.
 */
using Common.ShowWindow;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml;

namespace Common.Print
{
    public class PrintClass
    {
        /// <summary>
        /// Keys are the Value attributes of template Variable nodes; each value is drawn as text
        /// via Convert.ToString.
        /// </summary>
        public Dictionary<string, object> Dic = new Dictionary<string, object>();
        /// <summary>
        /// Row objects for the LoopStart block; each row's cells are read from the public property
        /// named by a Variable child.
        /// </summary>
        public ObservableCollection<object> List = new ObservableCollection<object>();
        private string Paper = string.Empty;
        /// <summary>
        /// Root of the last loaded template; the page handler reads it, so it must be loaded before
        /// printing starts.
        /// </summary>
        private static XmlElement Element;
        private static XmlDocument doc = new XmlDocument();

        /// <summary>
        /// Adds six fixed keys and queries the service for the "know" text. ConvertToDic skips keys
        /// already present except _title, so template Variables with these names keep the values
        /// set here.
        /// </summary>
        public PrintClass()
        {
            Dic.Add("_print_time", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            Dic.Add("_hotel_name", User.GetHotel().Name);
            Dic.Add("_employee", ((THUser)User.GetUser()).Name);
            Dic.Add("know", GetKnow());
            Dic.Add("_hotel_tel", User.GetHotel().Tel);
            Dic.Add("_hotel_address", User.GetHotel().Address);
        }

        /// <summary>
        /// Returns FirstValue of the first constant with code PRINTKNOW, or an empty string when
        /// the service returns none.
        /// </summary>
        private string GetKnow()
        {
            var tHSysConstant = new THSysConstant();
            tHSysConstant.Code = Constants.PRINTKNOW;
            var collection = ServiceConnect.HotelConnect.SearchHSysConstant(tHSysConstant);
            if (collection.Any())
            {
                return collection[0].FirstValue;
            }
            return "";
        }

        /// <summary>
        /// A blank XmlName returns without printing. For each Variable node, "_title" is added
        /// directly; a second _title node makes Dic.Add throw. A dotted value such as
        /// "TUGuest._name" matches an object when any dot-separated segment of its full type name
        /// equals "TUGuest" and it has a property "_name". An undotted value matches any object
        /// with that property name. In both cases the first match in modelist wins, because
        /// existing keys are skipped.
        /// </summary>
        public void ConvertToDic(string XmlName, string _title, List<object> modelist)
        {
            if (string.IsNullOrWhiteSpace(XmlName))
            {
                return;
            }
            doc.Load(System.Windows.Forms.Application.StartupPath + "\\Print\\" + XmlName);
            Element = doc.DocumentElement;
            IEnumerator enumerator = Element.ChildNodes.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    XmlNode xmlNode = (XmlNode)enumerator.Current;
                    if (xmlNode.Name.Equals("Variable"))
                    {
                        if (xmlNode.Attributes["Value"].Value.Equals("_title"))
                        {
                            Dic.Add(xmlNode.Attributes["Value"].Value, _title);
                        }
                        foreach (object current2 in modelist)
                        {
                            PropertyInfo[] properties = current2.GetType().GetProperties();
                            for (int i = 0; i < properties.Length; i++)
                            {
                                PropertyInfo propertyInfo = properties[i];
                                string[] array = xmlNode.Attributes["Value"].Value.Split(new char[]
                                {
                                    '.'
                                });
                                if (array.Count<string>() > 1)
                                {
                                    if (current2.GetType().ToString().Split(new char[]
                                    {
                                        '.'
                                    }).Contains<string>(array[0]) && array[1].Equals(propertyInfo.Name))
                                    {
                                        object value = propertyInfo.GetValue(current2, null);
                                        // A missing key yields the default pair, whose Key is
                                        // null, so this test means the key is not yet present.
                                        if (string.IsNullOrWhiteSpace(Dic.FirstOrDefault((KeyValuePair<string, object> d) => d.Key.Equals(xmlNode.Attributes["Value"].Value)).Key))
                                        {
                                            Dic.Add(xmlNode.Attributes["Value"].Value, value);
                                        }
                                    }
                                }
                                else
                                {
                                    if (xmlNode.Attributes["Value"].Value.Equals(propertyInfo.Name))
                                    {
                                        if (string.IsNullOrWhiteSpace(Dic.FirstOrDefault((KeyValuePair<string, object> d) => d.Key.Equals(xmlNode.Attributes["Value"].Value)).Key))
                                        {
                                            object value2 = propertyInfo.GetValue(current2, null);
                                            // _sex is stored as text: 1 becomes Constants.XBN, 2
                                            // becomes Constants.XBV, and anything else becomes
                                            // Constants.XBWZ.
                                            if (propertyInfo.Name.Equals("_sex"))
                                            {
                                                if (value2.Equals(1))
                                                {
                                                    value2 = Constants.XBN;
                                                }
                                                else if (value2.Equals(2))
                                                {
                                                    value2 = Constants.XBV;
                                                }
                                                else
                                                {
                                                    value2 = Constants.XBWZ;
                                                }
                                            }
                                            else if (propertyInfo.Name.Equals("_createtime"))
                                            {
                                                // _createtime is converted to text with minute
                                                // precision.
                                                value2 = Convert.ToDateTime(value2).ToString("yyyy-MM-dd HH:mm");
                                            }
                                            Dic.Add(xmlNode.Attributes["Value"].Value, value2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            // Printing starts only after Dic holds every value the template asks for.
            PrintStart();
        }

        /// <summary>
        /// Builds a portrait document with both handlers attached. The PRINTYL constant chooses a
        /// 500x800 preview dialog or direct printing to the default printer. First() throws if the
        /// service returns no PRINTYL constant.
        /// </summary>
        private void PrintStart()
        {
            prdoc = new System.Drawing.Printing.PrintDocument();
            prdoc.PrinterSettings.PrintToFile = false;
            prdoc.DefaultPageSettings.Landscape = false; //设置成false为纵向打印 
            prdoc.BeginPrint += new System.Drawing.Printing.PrintEventHandler(printDocument_BeginPrint);
            prdoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printDocument_PrintPage);
            var collection = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant
            {
                Code = Constants.PRINTYL
            });

            if (collection.First().FirstValue.Equals(Constants.PRINTYLTRUE))
            {
                var printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
                printPreviewDialog.Document = prdoc;//指定要预览的文档
                printPreviewDialog.Width = 500;
                printPreviewDialog.Height = 800;
                printPreviewDialog.ShowDialog();
            }
            else
            {
                prdoc.Print();
            }
        }
        /// <summary>
        /// Resets the paging state so every print job starts at List row 0 with the full first
        /// page.
        /// </summary>
        void printDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs ev)
        {
            fenyerow = 0;
            isfenyeflag = false;
        }
        /// <summary>
        /// flag marks A4 paper; only A4 breaks rows across pages. The local linefeed shadows the
        /// static field: the row height is 15 on A4 and 14 otherwise.
        /// </summary>
        void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            bool flag = Element.Attributes["Paper"].Value.Equals("A4");
            int linefeed = 0;
            linefeed += Element.Attributes["Paper"].Value.Equals("A4") ? 15 : 14;
            // rect is the LoopStart box. point.Y keeps the loop's top Y, or 0 when there is no
            // loop. point2.Y sums the height the rows have added on this page.
            XmlNode xmlNode = Element.SelectSingleNode("LoopStart");
            Rect rect = default(Rect);
            if (xmlNode != null)
            {
                rect = new Rect((double)Convert.ToInt32(xmlNode.Attributes["X"].Value), (double)Convert.ToInt32(xmlNode.Attributes["Y"].Value), Convert.ToDouble(xmlNode.Attributes["Width"].Value), Convert.ToDouble(xmlNode.Attributes["Height"].Value));
            }
            System.Drawing.Point point = new System.Drawing.Point(0, 0);
            if (xmlNode != null)
            {
                point.Y = Convert.ToInt32(xmlNode.Attributes["Y"].Value);
            }
            System.Drawing.Point point2 = new System.Drawing.Point(0, 0);
            // Every child of the root needs a numeric Y attribute, because the sort converts each
            // one. Nodes above the loop are therefore drawn before it and nodes below it after,
            // once point2 holds the row height.
            foreach (XmlNode xmlNode2 in from p in Element.ChildNodes.Cast<XmlNode>()
                                         orderby Convert.ToInt32(p.Attributes["Y"].Value)
                                         select p)
            {
                if (xmlNode2.Name.Equals("Constant") || xmlNode2.Name.Equals("Variable"))
                {
                    string text = string.Empty;
                    if (xmlNode2.Name.Equals("Constant"))
                    {
                        text = xmlNode2.Attributes["Value"].Value;
                    }
                    else
                    {
                        string key = xmlNode2.Attributes["Value"].Value;
                        if (Dic.ContainsKey(key))
                        {
                            text = Convert.ToString(Dic[key]);
                        }
                    }
                    Font font = new System.Drawing.Font("宋体", (float)Convert.ToInt32(xmlNode2.Attributes["FontSize"].Value), xmlNode2.Attributes["Bold"].Value.Equals("0") ? System.Drawing.FontStyle.Regular : System.Drawing.FontStyle.Bold);
                    Brush brush = new SolidBrush(System.Drawing.Color.Black);
                    System.Drawing.Point point3 = new System.Drawing.Point(Convert.ToInt32(xmlNode2.Attributes["X"].Value), Convert.ToInt32(xmlNode2.Attributes["Y"].Value));
                    // Pushes elements below the loop down by the rows drawn. Example: a loop at Y
                    // 200 with three 15-pixel rows moves an element at Y 300 to 345.
                    if (point.Y != 0 && point3.Y > point.Y)
                    {
                        point3.Y += point2.Y;
                    }                 
                    // While a page break is pending, plain elements are skipped. This covers
                    // everything below the loop on the page that overflowed and everything above
                    // the loop on the next page.
                    if (!isfenyeflag)
                    {
                        // On a resumed page, an element below the loop keeps its distance from
                        // rect.Bottom, placed 36 below this page's rows. Example: Bottom 230,
                        // element Y 260 and ten rows (150) give 150 + 30 + 36 = 216.
                        if (fenyerow != 0 && point.Y != 0 && point3.Y > point.Y)
                        {
                            point3.Y = point2.Y + Convert.ToInt32(Convert.ToDouble(xmlNode2.Attributes["Y"].Value) - rect.Bottom) + 36;
                        }
                        SizeF sizeF = ev.Graphics.MeasureString(text, font);
                        // Text at least as wide as the Width attribute is drawn into a rectangle
                        // of that width so it wraps rather than running past it.
                        if (sizeF.Width >= Convert.ToDouble(xmlNode2.Attributes["Width"].Value))
                        {
                            RectangleF rectangleF = new System.Drawing.RectangleF((float)point3.X, (float)point3.Y, (float)Convert.ToDouble(xmlNode2.Attributes["Width"].Value), 0f);
                            ev.Graphics.DrawString(text, font, brush, rectangleF);
                        }
                        else
                        {
                            ev.Graphics.DrawString(text, font, brush, point3);
                        }
                    }
                }
                else
                {
                    // Column captions are drawn at the loop's Y on the first page and at Y 20 on a
                    // resumed page. Rows then follow from fenyerow, each one linefeed lower.
                    if (xmlNode2.Name.Equals("LoopStart"))
                    {
                        Brush brush2 = new SolidBrush(System.Drawing.Color.Black);
                        System.Drawing.Point point4 = default(System.Drawing.Point);
                        if (!isfenyeflag)
                        {
                            point4.Y = Convert.ToInt32(xmlNode2.Attributes["Y"].Value);
                        }
                        else
                        {
                            point4.Y = 20;
                        }
                        int num = 0;
                        foreach (XmlNode xmlNode3 in xmlNode2.ChildNodes)
                        {
                            if (xmlNode3.Name.Equals("Constant"))
                            {
                                Font font = new System.Drawing.Font("宋体", (float)Convert.ToInt32(xmlNode3.Attributes["FontSize"].Value), xmlNode3.Attributes["Bold"].Value.Equals("0") ? System.Drawing.FontStyle.Regular : System.Drawing.FontStyle.Bold);
                                System.Drawing.Point point3 = new System.Drawing.Point(Convert.ToInt32(xmlNode3.Attributes["X"].Value), point4.Y);
                                ev.Graphics.DrawString(xmlNode3.Attributes["Value"].Value, font, brush2, point3);
                            }
                        }

                        // On A4, the first row whose Y reaches 1100 ends the page and is stored in
                        // fenyerow, so the next page starts with it. Example: a loop at Y 200 with
                        // linefeed 15 and no wrapped cells puts row 59 at 1100, so rows 0 to 58
                        // fit.
                        for (int row = fenyerow; row < List.Count; row++)
                        {
                            object current = List[row];
                            point2.Y += linefeed;
                            point.Y = Convert.ToInt32(xmlNode2.Attributes["Y"].Value);
                            point4.Y += linefeed;
                            if (flag)
                            {
                                if (point4.Y >= 1100)
                                {
                                    ev.HasMorePages = true;
                                    isfenyeflag = true;
                                    fenyerow = row;
                                    break;
                                }
                                ev.HasMorePages = false;
                                isfenyeflag = false;
                            }
                            foreach (XmlNode xmlNode4 in xmlNode2.ChildNodes)
                            {
                                if (xmlNode4.Name.Equals("Variable"))
                                {
                                    point4.X = Convert.ToInt32(xmlNode4.Attributes["X"].Value);
                                    Font font2 = new System.Drawing.Font("宋体", (float)Convert.ToInt32(xmlNode4.Attributes["FontSize"].Value), xmlNode4.Attributes["Bold"].Value.Equals("0") ? System.Drawing.FontStyle.Regular : System.Drawing.FontStyle.Bold);
                                    // Each Variable in LoopStart must name a public property of
                                    // every List item; otherwise FirstOrDefault returns null and
                                    // GetValue throws.
                                    object obj = current.GetType().GetProperties().FirstOrDefault((PropertyInfo l) => l.Name == xmlNode4.Attributes["Value"].Value).GetValue(current, null);
                                    if (ev.Graphics.MeasureString(Convert.ToString(obj), font2).Width >= Convert.ToDouble(xmlNode4.Attributes["Width"].Value))
                                    {
                                        // num3 is the number of characters per chunk, Width / 13
                                        // rounded. num4 is the last chunk's index, with the length
                                        // divided by num3 rounded to even, minus 1. Example: Width
                                        // 130 and 25 characters give num3 = 10 and num4 = 1, so
                                        // the chunks are characters 0 to 9 and then 10 to 24,
                                        // since the last chunk takes the rest. If num4 works out
                                        // to -1, nothing is drawn for that cell.
                                        int num2 = 0;
                                        int num3 = Convert.ToInt32(Convert.ToDouble(xmlNode4.Attributes["Width"].Value) / 13.0);
                                        int num4 = Convert.ToInt32(Convert.ToDouble(obj.ToString().Length) / Convert.ToDouble(num3)) - 1;
                                        System.Drawing.Point point5 = new System.Drawing.Point(Convert.ToInt32(xmlNode4.Attributes["X"].Value), point4.Y);
                                        for (int i = 0; i <= num4; i++)
                                        {
                                            num += linefeed;
                                            if (i != 0)
                                            {
                                                num2 += num3;
                                                point5.Y += linefeed;
                                            }
                                            string text2 = string.Empty;
                                            if (i != num4)
                                            {
                                                text2 = obj.ToString().Substring(num2, num3);
                                            }
                                            else if (obj.ToString().Length - num4 * num3 != 0)
                                            {
                                                text2 = obj.ToString().Substring(num2, Convert.ToInt32(obj.ToString().Length - num4 * num3));
                                            }
                                            if (!string.IsNullOrWhiteSpace(text2))
                                            {
                                                ev.Graphics.DrawString(text2, font2, brush2, point5);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        ev.Graphics.DrawString(Convert.ToString(obj), font2, brush2, point4);
                                    }
                                }
                            }
                            // num sums one line per chunk over every wrapped cell in the row, so
                            // the extra lines beyond the first move both the next row and the
                            // later elements down. Example: one cell in two chunks gives num = 30,
                            // which adds 15.
                            if (num != 0)
                            {
                                point4.Y += num - linefeed;
                                point2.Y += num - linefeed;
                                num = 0;
                            }
                        }
                    }
                    else
                    {
                        // Double2 "0" gives a solid line and any other value gives a dotted one.
                        // The line runs horizontally from X to X2, shifted like text when below
                        // the loop, and it is skipped while a page break is pending.
                        if (xmlNode2.Name.Equals("Line"))
                        {
                            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 2f);
                            pen.DashStyle = (xmlNode2.Attributes["Double2"].Value.Equals("0") ? System.Drawing.Drawing2D.DashStyle.Solid : System.Drawing.Drawing2D.DashStyle.Dot);
                            int num5 = Convert.ToInt32(xmlNode2.Attributes["Y"].Value);
                            if (point.Y != 0 && Convert.ToInt32(xmlNode2.Attributes["Y"].Value) > point.Y)
                            {
                                num5 += point2.Y;
                            }
                            System.Drawing.PointF pt = new System.Drawing.PointF((float)Convert.ToInt32(xmlNode2.Attributes["X"].Value), (float)num5);
                            System.Drawing.PointF pt2 = new System.Drawing.PointF((float)Convert.ToInt32(xmlNode2.Attributes["X2"].Value), (float)num5);
                            if (!isfenyeflag)
                            {
                                ev.Graphics.DrawLine(pen, pt, pt2);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// fenyerow is the List index the next page resumes from. isfenyeflag is true while a page
        /// break is pending.
        /// </summary>
        private static int fenyerow = 0;
        private static bool isfenyeflag = false;
        private static int linefeed = 0;
        private static System.Drawing.Printing.PrintDocument prdoc;

        /// <summary>
        /// An empty printType asks the user. Only an explicit true result returns the PRINTTYPE
        /// constant's value, or an empty string if none exists; any other answer returns
        /// Constants.NOPRINT. A non-empty printType returns the PRINTTYPE value only when the
        /// constant with that code has FirstValue "1", and an empty string otherwise.
        /// </summary>
        public string IsPrint(string printType)
        {
            if (string.IsNullOrEmpty(printType))//查询打印设置参数
            {
                var flag = Common.ShowWindow.UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.ISTIP);
                if (flag != null && flag==true)
                {
                    var sHsys = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant
                    {
                        Code = Constants.PRINTTYPE
                    });
                    if (sHsys.Any())
                    {
                        return sHsys[0].FirstValue;
                    }
                    return "";
                }
                return Constants.NOPRINT;//没选，按取消 直接返回不可打印
            }
            //判断传来的打印设置时候可打印
            var sSysCollection = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant
            {
                Code = printType
            });
            if (sSysCollection.Any() && sSysCollection[0].FirstValue == "1")
            {
                var result = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant
                {
                    Code = Constants.PRINTTYPE
                });
                if (result.Any())
                {
                    return result[0].FirstValue;
                }
            }
            return "";

        }

    }
}
