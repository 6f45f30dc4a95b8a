/*
 * A plain integer code and name pair, with no change notification.
 */
namespace Model.UserModels
{
    public class CellLevelModel
    {
        public int CellCode { get; set; }
        public string CellName { get; set; }
    }
}
