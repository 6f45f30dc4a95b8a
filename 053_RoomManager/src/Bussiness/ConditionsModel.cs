/*
 * Holds one condition entry: a checked flag, a code and a title. Each setter stores the value,
 * then raises a change notification through ModelsBase named after its property.
 */
using System;
using Model;

namespace RoomManager.Bussiness
{
    public class ConditionsModel:ModelsBase
    {
        private Boolean _ischecked;
        public Boolean _IsChecked
        {
            get { return _ischecked; }
            set { _ischecked = value;
            RaisePropertyChanged("_IsChecked");
            }
        }
        private string _conditioncode;
        public string _ConditionCode
        {
            get { return _conditioncode; }
            set { _conditioncode = value;
            RaisePropertyChanged("_ConditionCode");
            }
        }
        private string _conditiontitle;
        public string _ConditionTitile
        {
            get { return _conditiontitle; }
            set { _conditiontitle = value;
            // The notified name must match the property name _ConditionTitile exactly; renaming
            // one without the other stops bound views from refreshing.
            RaisePropertyChanged("_ConditionTitile");
            }
        }
    }
}
