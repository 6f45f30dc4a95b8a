/*
 * Wraps a text parameter. For the WX-TableNo parameter with a non-blank FirstValue, the
 * constructor looks the value up as a table code and replaces it with that table's number.
 */
using System.Linq;
using ALMERO.SvcModel.Dining;
using MELREVIO.Shared.BaseModel;
using ALMERO.Services.ServiceConnect;

namespace ALMERO.SysConfig.ParameterViewModel
{
    public class TextBoxVm : BaseViewModel
    {
        private SysParaModel _thSysConstant;       //字符串

        public SysParaModel ThSysConstant
        {
            get { return _thSysConstant; }
            set { _thSysConstant = value; RaisePropertyChanged("ThSysConstant"); }
        }

        public TextBoxVm(SysParaModel sysPara)
        {
            ThSysConstant = sysPara;
            if (ThSysConstant.Code == "WX-TableNo" && !string.IsNullOrWhiteSpace(ThSysConstant.FirstValue))
            {
                var tableList = ALMERO.Services.ServiceConnect.SysConnect.SelectBaseTableInfo(new ALMERO.SvcModel.Dining.TableModel() { TableCode = ThSysConstant.FirstValue }).ToList();
                // With no match, FirstValue stays as loaded; with several, the first row returned
                // supplies TableNumber.
                if (tableList.Any())
                {
                    ThSysConstant.FirstValue = tableList.First().TableNumber;
                }
            }

        }


    }
}
