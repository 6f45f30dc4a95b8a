/*
 * Pairs a Sex display string with an int Id for a selection list. Id is not nullable, so it reads
 * 0 until assigned, and each setter raises change notification under the literal property name.
 */
using System.Net.Sockets;

using MELREVIO.Server.Models.User;

namespace Model.UserModels
{
    public class SexModel : ModelsBase
    {
        private string _Sex;
        /// <summary>
        /// 性别
        /// </summary>
        public string Sex
        {
            get { return _Sex; }
            set
            {
                _Sex = value;
                RaisePropertyChanged("Sex");
            }
        }
        private int _Id;
        /// <summary>
        /// Id
        /// </summary>
        public int Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                RaisePropertyChanged("Id");
            }
        }
    }
}
