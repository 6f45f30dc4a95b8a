/*
 * Lists, reads and switches Windows Text Services Framework input methods. The public methods call
 * the private TSFWrapper, whose Func members each open a fresh ITfInputProcessorProfiles through
 * InvokeInternal, run one profile operation and then release the object, so no COM state is kept
 * between calls. Results are plain values or fully built lists, which stay valid after the
 * release. Native calls report success as HRESULT 0, and most failures become empty, false or
 * default results rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace MELREVIO.Controls.Win32.TextServiceFramework
{
    public static class TSF
    {
        /// <summary>
        /// 获取语言输入法列表
        /// </summary>
        /// <param name="langID">语言ID，为空则不限制</param>
        /// <returns></returns>
        public static IEnumerable<InputMethodItem> GetInputMethodList(Int16? langID = null)
        {
            List<InputMethodItem> list = new List<InputMethodItem>();

            // Without a filter every installed language is scanned; with a filter only the
            // matching id is queried, and each query opens its own profiles object.
            foreach (var id in TSFWrapper.GetLangIDsFunc())
            {
                if (langID.HasValue && langID != id)
                {
                    continue;
                }

                foreach (var item in TSFWrapper.GetInputMethodListFunc(id))
                {
                    list.Add(item);
                }
            }

            return list;
        }

        /// <summary>
        /// 获取当前正在使用的输入法
        /// </summary>
        /// <param name="currentLangID">当前的语言ID，为空则与当前输入法相同</param>
        /// <returns></returns>
        public static InputMethodItem GetCurrentInputMethod(Int16? currentLangID = null)
        {
            Int16 langid = currentLangID ?? GetCurrentLangID();
            var list = GetInputMethodList(null);
            var cdesc = TSFWrapper.GetCurrentInputMethodDescFunc(langid);
            // Matches on both language and description; returns null when no item matches, and
            // SingleOrDefault throws InvalidOperationException if two enabled methods share both
            // values.
            return list.SingleOrDefault(x => x.LangID == langid && x.Desc == cdesc);
        }

        /// <summary>
        /// 设置激活的输入法
        /// </summary>
        /// <param name="method">需要激活的输入法</param>
        public static Boolean SetCurrentInputMethod(InputMethodItem method)
        {
            var langid = GetCurrentLangID();
            // When the method belongs to another language, that language is made current first; a
            // non-zero result, or a re-read id that still differs, returns false without
            // activating anything.
            if (method.LangID != langid)
            {
                if (!TSFWrapper.SetCurrentLangIDFunc(method.LangID))
                {
                    return false;
                }

                if (GetCurrentLangID() != method.LangID)
                {
                    return false;
                }
            }

            // The result is true only when ActivateLanguageProfile returns 0.
            return TSFWrapper.ActiveInputMethodFunc(method);
        }

        public static Int16 GetCurrentLangID()
        {
            return TSFWrapper.GetCurrentLangIDFunc();
        }

        private static class TSFWrapper
        {
            /// <summary>
            /// GetLanguageList fills ptr with a packed array of count 16-bit language ids, which
            /// are read two bytes apart, so with count 3 the reads are at offsets 0, 2 and 4; a
            /// failed call yields an empty array.
            /// </summary>
            private static Int16[] GetLangIDs(ITfInputProcessorProfiles profiles)
            {
                List<Int16> ids = new List<short>();

                IntPtr ptr;
                Int32 count = 0;
                if (profiles.GetLanguageList(out ptr, out count) == 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        Int16 v = Marshal.ReadInt16(ptr, 2 * i);
                        ids.Add(v);
                    }
                }

                return ids.ToArray();
            }
            private static Int16 GetCurrentLangID(ITfInputProcessorProfiles profiles)
            {
                Int16 lang;
                profiles.GetCurrentLanguage(out lang);
                return lang;
            }
            private static Boolean SetCurrentLangID(ITfInputProcessorProfiles profiles, Int16 lang)
            {
                // Only 0 counts as success; any other code, including non-error ones, returns
                // false.
                if (profiles.ChangeCurrentLanguage(lang) == 0)
                {
                    return true;
                }

                return false;
            }
            private static IEnumerable<InputMethodItem> GetInputMethodList(ITfInputProcessorProfiles profiles, Int16 langID)
            {
                List<InputMethodItem> list = new List<InputMethodItem>();

                IEnumTfLanguageProfiles enumer = null;
                // A failed call or a null enumerator gives an empty list rather than an exception.
                if (profiles.EnumLanguageProfiles(langID, out enumer) != 0 || enumer == null)
                {
                    return list;
                }

                TF_LANGUAGEPROFILE[] profile = new TF_LANGUAGEPROFILE[1];
                Int32 len = 0;
                // Next fetches one profile into the single-slot buffer and returns 0 while a
                // profile was fetched, so the loop stops at the end of the list or on the first
                // error.
                while (enumer.Next(1, profile, out len) == 0)
                {
                    var pf = profile[0];
                    IntPtr strPtr;
                    if (profiles.GetLanguageProfileDescription(ref pf.clsid, pf.langid, ref pf.guidProfile, out strPtr) == 0)
                    {
                        Boolean enabled;
                        if (profiles.IsEnabledLanguageProfile(ref pf.clsid, pf.langid, ref pf.guidProfile, out enabled) == 0)
                        {
                            // Only enabled profiles are added, and only for these is the
                            // description converted to a managed string.
                            if (enabled)
                            {
                                var desc = Marshal.PtrToStringBSTR(strPtr);
                                list.Add(new InputMethodItem(pf.langid, desc, pf));
                            }
                        }
                    }
                    // The description BSTR belongs to the caller and is freed after each profile,
                    // whether or not the profile was added.
                    Marshal.FreeBSTR(strPtr);
                }

                return list;
            }
            private static Boolean ActiveInputMethod(ITfInputProcessorProfiles profiles, TF_LANGUAGEPROFILE profile)
            {
                return profiles.ActivateLanguageProfile(ref profile.clsid, profile.langid, ref profile.guidProfile) == 0;
            }
            private static string GetCurrentInputMethodDesc(ITfInputProcessorProfiles profiles, Int16 langID)
            {
                // gid is a copy of the keyboard category GUID, which GetDefaultLanguageProfile
                // takes by ref.
                Guid clsid, guidProfile, guid = PInvokeHelper.GUID_TFCAT_TIP_KEYBOARD;
                var gid = new Guid(guid.ToByteArray());

                // There are three steps. The default keyboard profile for langID gives its clsid,
                // then GetActiveLanguageProfile overwrites langID and guidProfile with the profile
                // active for that clsid, and finally that profile's description is read. Any
                // failing step returns String.Empty.
                if (profiles.GetDefaultLanguageProfile(langID, ref gid, out clsid, out guidProfile) == 0)
                {
                    if (profiles.GetActiveLanguageProfile(ref clsid, out langID, out guidProfile) == 0)
                    {
                        IntPtr strPtr;
                        if (profiles.GetLanguageProfileDescription(ref clsid, langID, ref guidProfile, out strPtr) == 0)
                        {
                            var desc = Marshal.PtrToStringBSTR(strPtr);
                            // The string is copied into managed memory before FreeBSTR, so desc
                            // stays valid after the free.
                            Marshal.FreeBSTR(strPtr);
                            return desc;
                        }
                    }
                }

                return String.Empty;
            }

            internal static short[] GetLangIDsFunc()
            {
                return InvokeInternal((profiles) => GetLangIDs(profiles));
            }

            internal static Int16 GetCurrentLangIDFunc()
            {
                return InvokeInternal(profiles => GetCurrentLangID(profiles));
            }

            internal static Boolean SetCurrentLangIDFunc(Int16 lang)
            {
                return InvokeInternal(profiles => SetCurrentLangID(profiles, lang));
            }

            internal static IEnumerable<InputMethodItem> GetInputMethodListFunc(Int16 langID)
            {
                return InvokeInternal(profiles => GetInputMethodList(profiles, langID));
            }

            internal static Boolean ActiveInputMethodFunc(InputMethodItem method)
            {
                return InvokeInternal(profiles => ActiveInputMethod(profiles, method.Profile));
            }

            internal static String GetCurrentInputMethodDescFunc(Int16 langID)
            {
                return InvokeInternal(profiles => GetCurrentInputMethodDesc(profiles, langID));
            }

            /// <summary>
            /// Creates the profiles object, runs func, and always releases the object in finally;
            /// exceptions are written to the console and rethrown with their original stack. If
            /// creation fails, func is not run and default(T) is returned: null for arrays and
            /// lists, 0 for ids and false for booleans. Because the object is released on return,
            /// func must finish all COM work before returning rather than yielding results lazily.
            /// </summary>
            private static T InvokeInternal<T>(Func<ITfInputProcessorProfiles, T> func)
            {
                ITfInputProcessorProfiles profiles;
                if (PInvokeHelper.TF_CreateInputProcessorProfiles(out profiles) == 0)
                {
                    try
                    {
                        return func(profiles);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                        throw;
                    }
                    finally
                    {
                        Marshal.ReleaseComObject(profiles);
                    }
                }

                return default(T);
            }
        }
    }
}
