/*
 * Telephone system setting holding a file path, flags, a hotel code, a type name, serial numbers,
 * an IP and a port, all stored as given.
 */
namespace MELREVIO.Server.NewModel.Common
{
  public  class TelSystem
    {
      public string FilePath { get; set; }

      public bool IsOpen { get; set; }

      public string HotelCode { get; set; }

      public string TypeName { get; set; }

      public string SerialNumber { get; set; }


        /// <summary>
        /// IsWakeUpOpen and WakeUpSerialNumber form a second flag-and-serial pair beside IsOpen and
        /// SerialNumber.
        /// </summary>
        public bool IsWakeUpOpen { get; set; }

        public string WakeUpSerialNumber { get; set; }

        /// <summary>
        /// IP
        /// </summary>
        public string Ip { get; set; }

        public string Port { get; set; }
    }
}
