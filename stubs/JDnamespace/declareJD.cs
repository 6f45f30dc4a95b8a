// Stand-in for the telephone voice card's driver declarations (JDnamespace.declareJD), written from this
// project's one caller: 040's CallPhoneVM dials a number on a channel with DialupChanl("0" + number, 1) and
// reads no result. The card is a device and is not rebuilt; there is no card here, so nothing is dialed.
namespace JDnamespace
{
    public static class declareJD
    {
        /// <summary>Dials number on the voice card's channel; with no card present it does nothing.</summary>
        public static void DialupChanl(string number, int channel)
        {
        }
    }
}
