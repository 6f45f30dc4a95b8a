/*
 * Writes sales, sales-receipt, purchase and stock bills as rows into a SQL Server database whose
 * connection string is chosen per hotel. GetOpen loads the hotel's financial settings through
 * Utils.getApiFinancialSeting and, when they are open and of the 用友通 type, rebuilds u_connstr from
 * them. Each Insert method then opens a new SqlServerConnection with whatever u_connstr holds at
 * that moment, so GetOpen must run first for the inserts to reach the configured database. Every
 * insert formats SQL text with values passed through SqlText and gives each row a fresh Guid key.
 * It reports success as a bool and logs any exception instead of throwing it. Purchase and stock
 * bills send a header row together with detail rows that point back to the header's Guid.
 */
using MELREVIO.Server.NewModel.FinancialDockingModel;
using log4net;
using System;
using System.Collections.Generic;

namespace MELREVIO.Server.Common
{
    public class FinancialDocking
    {
        /// <summary>
        /// Settings returned by the last GetOpen call; null until GetOpen has run, and replaced on
        /// every call whether or not GetOpen succeeds.
        /// </summary>
        public Server.NewModel.Common.FinancialSeting financialSet;

        /// <summary>
        /// Replaced by ConnectDB at the start of every insert, so it holds the connection that the
        /// most recent insert used.
        /// </summary>
        private SqlServerConnection sqlConn;
        /// <summary>
        /// Used by the inserts when GetOpen has not run or has returned false. GetOpen only
        /// overwrites it on success and never resets it, so a later failing call leaves the
        /// previously built string in place.
        /// </summary>
        private string u_connstr = @"Data Source=.;Initial Catalog=SollaRia_MidDatabase;User ID=sa;Password=YOUR_PASSWORD";
        ILog log = log4net.LogManager.GetLogger(typeof(FinancialDocking));
        /// <summary>
        /// Returns true only when the loaded setting has IsOpen set and its TypeName equals the
        /// name of FinancialSystemTypeEnum.用友通. In every other case it returns false and leaves
        /// u_connstr unchanged.
        /// </summary>
        public bool GetOpen(string hotelcode)  
        {
            bool issuccess = false;
            Server.NewModel.Common.FinancialSeting finan = new Server.NewModel.Common.FinancialSeting();
            finan.HotelCode = hotelcode;
            financialSet = Server.Common.Utils.Utils.getApiFinancialSeting(finan);
            if (financialSet.IsOpen)
            {
                if (financialSet.TypeName == NewModel.Common.FinancialSystemTypeEnum.用友通.ToString())
                {
                    // Builds a "host,port" data source from Address and Parameter3, e.g. Address
                    // "dbhost" and Parameter3 "1433" give "Data Source=dbhost,1433". Parameter1
                    // becomes the database, Parameter2 the user and Parameter4 the password.
                    u_connstr = "Data Source=" + financialSet.Address + "," + financialSet.Parameter3 + ";Initial Catalog=" + financialSet.Parameter1 + ";User ID=" + financialSet.Parameter2 + ";Password=" + financialSet.Parameter4??"";
                    issuccess = true;
                }
            }
            return issuccess;
        }

       /// <summary>
       /// Creates a new connection object on every call and stores it in sqlConn, which the calling
       /// insert then uses; no connection is reused between calls.
       /// </summary>
       private SqlServerConnection ConnectDB()
       {
           sqlConn= new SqlServerConnection(u_connstr);
            return sqlConn;
        }

       /// <summary>
       /// Prepares a value for a single-quoted SQL literal by doubling each apostrophe, e.g. O'Neil
       /// becomes O''Neil. Null stays null, and string.Format renders null as nothing, so that
       /// column receives ''. Dates and amounts are written as their ToString() text.
       /// </summary>
       private static string SqlText(object value)
       {
           return value == null ? null : value.ToString().Replace("'", "''");
       }

       /// <summary>
       /// Inserts one SellBill row whose twelve values fill the placeholders in column order, so
       /// adding a column needs both a column name and a new {n} placeholder. Returns true for any
       /// doInsert result above -1, including 0. It returns false for -1 or lower, or after logging
       /// any exception.
       /// </summary>
       public bool InsertSellBill(SellBillModel sellBill)
       {
           try
           {
               ConnectDB();
               Guid cID = Guid.NewGuid();
               string InsertSql = string.Format(@"insert into SellBill([cID],[cBillCode] ,[dBillDate] ,[cCusCode],[cCusName]
                             ,[cDeptCode] ,[cDeptName] ,[cPersonCode] ,[cPersonName]
                             ,[iHeadMoney] ,[cMemo] ,[dUploadDate])
      values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}')", cID, SqlText(sellBill.CBillCode), SqlText(sellBill.DBillDate), SqlText(sellBill.CCusCode),
               SqlText(sellBill.CCusName), SqlText(sellBill.CDeptCode), SqlText(sellBill.CDeptName), SqlText(sellBill.CPersonCode), SqlText(sellBill.CPersonName), SqlText(sellBill.IHeadMoney), SqlText(sellBill.CMemo), SqlText(sellBill.DUploadDate));

               int res = sqlConn.doInsert(InsertSql);
               if (res > -1)
               {
                   return true;
               }
               else
               {
                   return false;
               }
           }
           catch (Exception err)
           {
               log.Error("同步用友销售单错误:" + err);
               return false;
           }
       }

       /// <summary>
       /// Same pattern as InsertSellBill for SellCloseBill, whose columns carry cSSCode, cSSName
       /// and iMoney in place of the person fields and iHeadMoney.
       /// </summary>
       public bool InsertSellCloseBill(SellCloseBillModel sellCloseBill)
       {
           try
           {
               ConnectDB();
               Guid cID = Guid.NewGuid();
               string InsertSql = string.Format(@"insert into SellCloseBill([cID],[cBillCode],[dBillDate],[cCusCode],[cCusName]
                             ,[cDeptCode] ,[cDeptName],[cSSCode],[cSSName]
                             ,[iMoney] ,[cMemo] ,[dUploadDate])
      values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}')", cID, SqlText(sellCloseBill.CBillCode), SqlText(sellCloseBill.DBillDate), SqlText(sellCloseBill.CCusCode),
                 SqlText(sellCloseBill.CCusName), SqlText(sellCloseBill.CDeptCode), SqlText(sellCloseBill.CDeptName), SqlText(sellCloseBill.cSSCode), SqlText(sellCloseBill.cSSName), SqlText(sellCloseBill.iMoney), SqlText(sellCloseBill.CMemo), SqlText(sellCloseBill.DUploadDate));

               int res = sqlConn.doInsert(InsertSql);
               if (res > -1)
               {
                   return true;
               }
               else
               {
                   return false;
               }
           }
           catch (Exception err)
           {
               log.Error("同步用友销售收款错误:" + err);
               return false;
           }
       }


       /// <summary>
       /// Writes one BuyBill header and one BuyBills row per detail in a single doInsert call that
       /// takes the header SQL plus the list of detail SQL. An empty list sends the header alone. A
       /// null list throws inside the try, which is logged, and the method returns false.
       /// </summary>
       public bool InsertPurchase(BuyBillModel buyBill, List<BuyBillsModel> buyBillDetailsList)
       {
           try
           {
               ConnectDB();
               Guid orgcId = Guid.NewGuid();
               string InsertSql = string.Format(@"insert into BuyBill([cID],[cBillCode],[dBillDate],[cVenCode],[cVenName]
                             ,[cDeptCode] ,[cDeptName],[cPersonCode],[cPersonName]
                             ,[iHeadMoney] ,[cMemo] ,[dUploadDate])
      values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}')", orgcId, SqlText(buyBill.CBillCode), SqlText(buyBill.DBillDate), SqlText(buyBill.CVenCode),
                 SqlText(buyBill.CVenName), SqlText(buyBill.CDeptCode), SqlText(buyBill.CDeptName), SqlText(buyBill.CPersonCode), SqlText(buyBill.CPersonName), SqlText(buyBill.IHeadMoney), SqlText(buyBill.CMemo), SqlText(buyBill.DUploadDate));

               List<string> detailList = new List<string>();
               if (buyBillDetailsList.Count > 0)
               {
                   foreach (BuyBillsModel detail in buyBillDetailsList)
                   {
                       // Each detail row gets its own cIDs, while its cID repeats orgcId so the
                       // row links back to the header.
                       Guid cID = Guid.NewGuid();
                       string InsertSql1 = string.Format(@"insert into BuyBills([cIDs],[cID],[cItemCode],[cItemName],[cItemTypeCode]     
 ,[cItemTypeName],[iBodyMoney]) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}')", cID, orgcId, SqlText(detail.cItemCode), SqlText(detail.cItemName), SqlText(detail.cItemTypeCode), SqlText(detail.cItemTypeName), SqlText(detail.iBodyMoney));

                       detailList.Add(InsertSql1);
                   }
               }

               // Same success rule as the single-row inserts: a result of -1 or lower means
               // failure.
               int res = sqlConn.doInsert(InsertSql, detailList);
               if (res > -1)
               {
                   return true;
               }
               else
               {
                   return false;
               }
           }
           catch (Exception err)
           {
               log.Error("同步用友采购数据错误:" + err);
               return false;
           }
       }


       /// <summary>
       /// Mirrors InsertPurchase for StockBill and StockBills. The header has eleven columns, with
       /// cTypeCode and no vendor columns, so its placeholders stop at {10}.
       /// </summary>
       public bool InsertStockBill(StockBillModel buyBill, List<StockBillsModel> buyBillDetailsList)
       {
           try
           {
               ConnectDB();
               Guid orgcId = Guid.NewGuid();
               string InsertSql = string.Format(@"insert into StockBill([cID],[cBillCode],[cTypeCode],[dBillDate],[cDeptCode]  
                             ,[cDeptName],[cPersonCode],[cPersonName]
                             ,[iHeadMoney] ,[cMemo] ,[dUploadDate])
      values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}')", orgcId, SqlText(buyBill.CBillCode), SqlText(buyBill.cTypeCode), SqlText(buyBill.dBillDate),
                 SqlText(buyBill.CDeptCode), SqlText(buyBill.CDeptName), SqlText(buyBill.CPersonCode), SqlText(buyBill.CPersonName), SqlText(buyBill.IHeadMoney), SqlText(buyBill.CMemo), SqlText(buyBill.DUploadDate));

               List<string> detailList = new List<string>();
               if (buyBillDetailsList.Count > 0)
               {
                   foreach (StockBillsModel detail in buyBillDetailsList)
                   {
                       Guid cID = Guid.NewGuid();
                       string InsertSql1 = string.Format(@"insert into StockBills([cIDs],[cID],[cItemCode],[cItemName],[cItemTypeCode]     
 ,[cItemTypeName],[iBodyMoney]) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}')", cID, orgcId, SqlText(detail.cItemCode), SqlText(detail.cItemName), SqlText(detail.cItemTypeCode), SqlText(detail.cItemTypeName), SqlText(detail.iBodyMoney));

                       detailList.Add(InsertSql1);
                   }
               }

               int res = sqlConn.doInsert(InsertSql, detailList);
               if (res > -1)
               {
                   return true;
               }
               else
               {
                   return false;
               }
           }
           catch (Exception err)
           {
               log.Error("同步用友库存数据错误:" + err);
               return false;
           }
       }

    }
}
