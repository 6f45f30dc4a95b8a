/*
 * String-only models: Pager holds paging counts as text, and IHMS wraps an Integration that pairs
 * a Command name with a Data payload of room, guest and workstation details.
 */
namespace MELREVIO.Server.Common
{
    #region 查询

   public class Pager
   {
     public string Total { get; set; }
     public string Size { get; set; }
     public string Current { get; set; }
   }
    #endregion

    #region 换房
   public class IHMS
   {
     public Integration Integration { get; set; }
   }
   public class Integration
   {
     public string Command { get; set; }
     /// <summary>
     /// This is the capitalised Data class below, not the lowercase data class in Widre.cs.
     /// </summary>
     public Data Data { get; set; }
   }
   public class Data 
    {
      public string RoomNo { get; set; }
      public string PhoneNumber { get; set; }
      public string GuestName { get; set; }
      public string PMSWorkstationID { get; set; }
      public string OldRoomNo { get; set; }
      public string Enable { get; set; }
    }
  
    #endregion
}
