/*
 * Exposes a FifterCommand that takes a string parameter; its handler, ExcuteFifter, changes no
 * state.
 */
using System.Windows.Input;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Practices.Prism.Commands;
using Model.HotelModels;

namespace LinkManagement.ViewModel
{
    public class LinkMainViewModel:BaseViewModel
    {
        #region 按钮

        /// <summary>
        /// 选择指定条数
        /// </summary>
        public ICommand FifterCommand { get; set; }
        public LinkMainViewModel() { 
            FifterCommand = new DelegateCommand<string>(ExcuteFifter); }

        private void ExcuteFifter(string s)
        {
        }

        #endregion
    }
}
