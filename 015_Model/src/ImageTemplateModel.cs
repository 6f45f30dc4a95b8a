/*
 * Serializable model with a single path string, ImageSource, whose setter stores the value
 * unchecked and raises a change notice named "ImageSource" through the inherited
 * RaisePropertyChanged.
 */
using System;

namespace Model {
    /// <summary>
    /// 置图模板.。
    /// </summary>
    [Serializable]
    public class ImageTemplateModel : ModelsBase {
        #region 变量
        private string _iamge_source;
        #endregion
        #region 属性
        /// <summary>
        /// 置图路径
        /// </summary>
        public String ImageSource {
            get {
                return _iamge_source;
            }
            set {
                _iamge_source = value;
                RaisePropertyChanged("ImageSource");
            }
        }

        #endregion
    }
}
