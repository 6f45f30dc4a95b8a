/*
 * One guest's identity and contact data; photo, birthday and every other field are plain strings.
 * EditGuestInfo and together both use lists of this type.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class guest
    {
        public string name { get; set; }
        public string certNo { get; set; }
        public string sex { get; set; }
        public string nation { get; set; }
        public string birthday { get; set; }
        public string address { get; set; }
        public string photo { get; set; }
        public string mobile { get; set; }
    }
}
