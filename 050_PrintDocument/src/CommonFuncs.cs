/*
 * Provides static helpers for walking a WPF visual tree and for filling a deposit print model with
 * capital Chinese digits of a money amount. The two tree helpers are independent: one searches
 * downward by element name, the other walks up the parent chain to an exact type. The money helper
 * splits the amount text at the decimal point and writes one digit for each position, from fen up
 * to hundred-thousand, into the model.
 */
using System;
using System.Windows;
using System.Windows.Media;
using MELREVIO.Server.NewModel.Hotel.PrintModel;

namespace PrintDocument
{
    public class CommonFuncs
    {
        public static T FindVisualChildByName<T>(DependencyObject parent, string name) where T : DependencyObject
        {
            // The search is depth-first and pre-order: each child's name is checked before its own
            // subtree, so the first match in document order wins. A match that is not a T yields
            // null and ends the search.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                string controlName = child.GetValue(FrameworkElement.NameProperty) as string;
                if (controlName == name)
                {
                    return child as T;
                }
                else
                {
                    T result = FindVisualChildByName<T>(child, name);
                    if (result != null)
                        return result;
                }
            }
            return null;
        }

        /// <summary>
        /// 通过可视化树，递归获取父级对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static DependencyObject VisualUpwardSearch<T>(DependencyObject source)
        {
            // The walk starts at source itself and compares exact runtime types, so a subclass of
            // T does not stop it. It returns null once it passes the root without a match.
            while (source != null && source.GetType() != typeof(T))
                source = VisualTreeHelper.GetParent(source);

            return source;
        }

        //转换为大写
        public static void GetNumInMoney(string money, DepositPrintModelS printModel)
        {
            string[] Chines =
                new string[] { "零","壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };

            string[] moneys = money.Split('.');

            // For "123.45", moneys is ["123","45"]. vall[1] (jiao) becomes 肆 and vall[0] (fen)
            // becomes 伍, and the loop below writes 叁, 贰, 壹 into vall[2..4] and 零 into vall[5..7].
            Int32 vals = Convert.ToInt32(moneys[0]);

            string[] vall = new string[10];
            int i;
            int j = 2;
            int k;
            vall[0] = "零";
            vall[1] = "零";
            // Without a decimal point, slots 0 and 1 keep their 零 default. A trailing "." gives an
            // empty fraction and takes the last branch.
            if (moneys.Length > 1)
            {
                if (moneys[1].Length > 1)
                {
                    //若同时存在角和分
                    vall[1] = Chines[Convert.ToInt32(moneys[1].Substring(0, 1))];
                    vall[0] = Chines[Convert.ToInt32(moneys[1].Substring(1, 1))];
                }
                else if (moneys[1].Length == 1)          
                {//若只存在角
                    vall[1] = Chines[Convert.ToInt32(moneys[1].Substring(0,1))];
                }
                else
                {//整钱
                    vall[1] = Chines[0];
                    vall[0] =  Chines[0];
                }
            }
            j = 2;
            while (true)
            {
                // Each pass takes the lowest remaining digit, so slot j holds the digit at
                // 10^(j-2). Only slots 0 to 7 are copied into the model below.
                vall[j] = Chines[vals % 10];
                if (vals < 10)
                {
                    for (k = j + 1; k <= 7; k++)
                    {
                        vall[k] = "零";
                    }
                    break;
                }
                else
                {
                    vals = vals / 10;
                    j = j + 1;
                }
            }
            CheckInPrintModelS checkInModel = printModel;
            checkInModel.Second = vall[0];
            checkInModel.Jiao = vall[1];
            checkInModel.Yuan = vall[2];
            checkInModel.Ten = vall[3];
            checkInModel.Hundred = vall[4];
            checkInModel.Thousand = vall[5];
            checkInModel.Tenthousand = vall[6];
            checkInModel.HundredThousand = vall[7];
        }
}


}
