/*
 * Names five screen regions; implicit values run Content=0 through BottomStatusBar=4.
 */
namespace MELREVIO.Client.Main
{
    public enum RegionsName
    {
        Content,
        LeftNav,
        TopNav,
        TopTwoNav,
        BottomStatusBar
    }
}
