/*
 * Bindable pair of brand code and brand name strings, each setter raising PropertyChanged under
 * its property's name.
 */
namespace Model.UserModels
{
    public class BrandModel : ModelsBase
    {
        private string _brandCode;
        public string BrandCode
        {
            get { return _brandCode; }
            set { _brandCode = value; RaisePropertyChanged("BrandCode"); }
        }
        private string _brandChineseName;
        public string BrandChineseName
        {
            get { return _brandChineseName; }
            set { _brandChineseName = value; RaisePropertyChanged("BrandChineseName"); }
        }
    }
}
