/*
 * View model that only carries a file path, set at construction and raising a change notice on
 * each assignment.
 */
namespace Common.TelephoneFee.ViewModel
{
    public class ShenOuConfigVM : MELREVIO.Shared.BaseModel.BaseViewModel
    {

        #region  private

        private string _filePath;

        #endregion

        #region public

        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; RaisePropertyChanged("FilePath"); }
        }

        #endregion

        #region structor

        public ShenOuConfigVM(string filePath)
        {
            FilePath = filePath;
        }

        #endregion
    }
}
