/*
 * Offers code-named choices for a parameter. CodeToValueClass pairs a code with its display text,
 * the constructor fills SCollection only for the WX-DefaultLevel parameter from a member type
 * lookup, and SelectString writes the chosen code into FirstValue.
 */
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Member;
using MELREVIO.Server.Models;
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ALMERO.SysConfig.ParameterViewModel
{
    /// <summary>
    /// Pairs a stored code with the text shown for it in the list.
    /// </summary>
    public class CodeToValueClass
    {
        public string Code { get; set; }
        public string Value { get; set; }
    }
    public class ComboxByCodeVm : BaseViewModel
    {
        private CodeToValueClass _selectString;

        public CodeToValueClass SelectString
        {
            get { return _selectString; }
            // The value must not be null, since its Code is read right after the change event is
            // raised.
            set
            {
                _selectString = value;
                RaisePropertyChanged("SelectString");
                if (ThSysConstant.FirstValue != SelectString.Code)
                {
                    ThSysConstant.FirstValue = SelectString.Code;
                }
            }
        }

        private ObservableCollection<CodeToValueClass> _sCollection;

        public ObservableCollection<CodeToValueClass> SCollection
        {
            get
            {
                if (_sCollection == null)
                {
                    _sCollection = new ObservableCollection<CodeToValueClass>();
                }

                return _sCollection;
            }
            set { _sCollection = value; RaisePropertyChanged("SCollection"); }
        }
        private SysParaModel _thSysConstant;       //单值数据

        public SysParaModel ThSysConstant
        {
            get
            {
                return _thSysConstant;
            }
            set
            {
                _thSysConstant = value;
                RaisePropertyChanged("ThSysConstant");
            }
        }


        public ComboxByCodeVm(SysParaModel sysPara)
        {
            ThSysConstant = sysPara;
            // Any other parameter code gets an empty list and no selection.
            if (ThSysConstant.Code == "WX-DefaultLevel")
            {
                var memberTypes = ALMERO.Services.ServiceConnect.SysConnect.SearchMemberTypeForList(new MemberTypeModel { IsDisabled = 0 });
                // Only types with CardCost 0 and SystemDefault other than "0" are offered. For
                // types A (cost 0, default "1") and B (cost 50), only A is kept.
                var moneny = memberTypes.Where(x => x.CardCost == 0 && x.SystemDefault != "0").ToList();
                // SecondValue is overwritten with the kept type codes joined by commas, for
                // example "A,C".
                ThSysConstant.SecondValue = string.Join(",", moneny.Select(x => x.TypeCode).ToArray());
                foreach (MemberTypeModel item in moneny)
                {
                    var selectCode = new CodeToValueClass();
                    selectCode.Code = item.TypeCode;
                    selectCode.Value = item.TypeName;
                    SCollection.Add(selectCode);
                }
                // The stored code preselects its matching entry. Going through the setter rewrites
                // nothing, because the code already equals FirstValue; an unmatched code leaves
                // SelectString null.
                var q = SCollection.Where(x => x.Code == ThSysConstant.FirstValue);
                if (q.Any())
                    SelectString = q.First();
            }
        }
    }
}
