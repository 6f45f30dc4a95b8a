/*
 * Turns a signed balance string into a printable label and a non-negative amount.
 */
namespace PrintDocument.DocumentRenderer
{
   public class BillRendererHelp
    {
       private BillRendererHelp()
       { 
       }

       /// <summary>
       /// Blank input counts as 0 with "应收". Zero or positive keeps its value with "应收", and a
       /// negative value returns its absolute value with "应退", so "-12.5" gives 12.5. Unparsable
       /// text throws from Convert.ToDecimal, and the catch rethrows it unchanged.
       /// </summary>
       public static string GetBalanceStr(string balancestr, out decimal absBalance)
       {
           try
           {
               var balance = string.IsNullOrWhiteSpace(balancestr) ? 0m : System.Convert.ToDecimal(balancestr);
               if (string.IsNullOrWhiteSpace(balancestr))
               {
                   absBalance = balance;
                   return "应收";
               }
               if (balance >= 0)
               {
                   absBalance = balance;
                   return "应收";
               }
               else
               {
                   absBalance = System.Math.Abs(balance);
                   return "应退";
               }
           }
           catch (System.Exception)
           {

               throw;
           }

       }
    }
}
