using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;

namespace MELREVIO.Server.Contracts.User
{
    ///<summary>
    ///留言板
    ///</summary>
    [ServiceContract()]
    public interface IUNoteBookService
    {
        /// <summary>
        ///查询
        /// </summary>
        [OperationContract]
        Page<TUNoteBook> SelectNoteBook(TUNoteBook uTClock, PageUtil pageUtil);

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="uClock"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateNoteBook(TUNoteBook uClock);

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="uClock"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveNoteBook(TUNoteBook uClock);

    }
}
