/*
 * Immutable record of one enabled input method, built only inside the assembly from an enumerated
 * language profile. TSF matches items by LangID and Desc, and keeps Profile so that
 * SetCurrentInputMethod can activate the item later.
 */
using System;

namespace MELREVIO.Controls.Win32.TextServiceFramework
{
    public class InputMethodItem
    {
        private readonly Int16 _langID;
        private readonly String _desc;
        private readonly TF_LANGUAGEPROFILE _profile;

        internal InputMethodItem(Int16 langID, String desc, TF_LANGUAGEPROFILE profile)
        {
            this._langID = langID;
            this._desc = desc;
            this._profile = profile;
        }

        public Int16 LangID
        {
            get { return this._langID; }
        }

        public String Desc
        {
            get { return this._desc; }
        }

        internal TF_LANGUAGEPROFILE Profile
        {
            get { return this._profile; }
        }
    }
}
