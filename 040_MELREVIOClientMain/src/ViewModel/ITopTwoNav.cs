/*
 * Contract for second-level navigation: add a header model, find one by view name, select one.
 */
using ALMERO.SvcModel.SpecialModel;

namespace MELREVIO.Client.Main.ViewModel
{
    interface ITopTwoNav
    {
        void AddNewItem(NavigtionHeaderModel navigation);
        NavigtionHeaderModel FirstOrDefaultTopTwoView(string viewName);
        void SetSelectedTopTwoView(NavigtionHeaderModel viewHeader);

    }
}
