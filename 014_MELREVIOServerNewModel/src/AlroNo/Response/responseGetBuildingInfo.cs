/*
 * Returns a two-level tree: each BuildingInfo has a code, a title and a Floors list of FloorInfo,
 * which holds only a code and title.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class responseGetBuildingInfo
    {
        public List<BuildingInfo> Buildings { get; set; }
    }

    public class BuildingInfo
    {
        public string code { get; set; }
        public string title { get; set; }
        public List<FloorInfo> Floors { get; set; }
    }

    public class FloorInfo
    {
        public string code { get; set; }
        public string title { get; set; }

    }
}
