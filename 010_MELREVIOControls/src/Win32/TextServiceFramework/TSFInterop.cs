// 补写：首次提交缺少文本服务框架（msctf）的 COM 接口与结构（MELREVIO.Controls.Win32.TextServiceFramework），按调用方（TSF.cs、PInvokeHelper.cs）写出。
// 按 Windows SDK msctf.idl 的声明与方法顺序，成员签名取自这两处的调用；返回值为 HRESULT（0 为成功）。
using System;
using System.Runtime.InteropServices;

namespace MELREVIO.Controls.Win32.TextServiceFramework
{
    /// <summary>
    /// Sequential layout keeps the fields in declaration order, so each element of the array that
    /// Next fills lines up with the native struct; reordering or adding fields would misalign every
    /// element after the first.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct TF_LANGUAGEPROFILE
    {
        public Guid clsid;
        /// <summary>
        /// Sixteen bits, the width of a Windows language identifier.
        /// </summary>
        public Int16 langid;
        public Guid catid;
        /// <summary>
        /// Marshaled as a 4-byte Win32 BOOL, which keeps the struct the same size as its native
        /// form.
        /// </summary>
        [MarshalAs(UnmanagedType.Bool)]
        public Boolean fActive;
        public Guid guidProfile;
    }

    /// <summary>
    /// COM calls through this interface go by slot, in declaration order after the three IUnknown
    /// methods, so the order below must not change and no method may be dropped, even an unused
    /// one.
    /// </summary>
    [ComImport]
    [Guid("3d61bf11-ac5f-42c8-a4cb-931bcc28c744")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IEnumTfLanguageProfiles
    {
        /// <summary>
        /// PreserveSig returns the raw HRESULT instead of throwing, so every caller has to test the
        /// returned value itself.
        /// </summary>
        [PreserveSig]
        Int32 Clone(out IEnumTfLanguageProfiles ppEnum);

        /// <summary>
        /// SizeParamIndex = 0 sizes the marshaled array from ulCount, so pProfile needs at least
        /// that many elements; after the call only the first pcFetch entries hold data.
        /// </summary>
        [PreserveSig]
        Int32 Next(Int32 ulCount, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] TF_LANGUAGEPROFILE[] pProfile, out Int32 pcFetch);

        [PreserveSig]
        Int32 Reset();

        [PreserveSig]
        Int32 Skip(Int32 ulCount);
    }

    /// <summary>
    /// Same slot-order rule as the enumerator: each method keeps its place so that later methods
    /// reach the right native slot.
    /// </summary>
    [ComImport]
    [Guid("1F02B6C5-7842-4EE6-8A0B-9A24183A95CA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface ITfInputProcessorProfiles
    {
        [PreserveSig]
        Int32 Register(ref Guid rclsid);

        [PreserveSig]
        Int32 Unregister(ref Guid rclsid);

        [PreserveSig]
        Int32 AddLanguageProfile(ref Guid rclsid, Int16 langid, ref Guid guidProfile,
            [MarshalAs(UnmanagedType.LPWStr)] String pchDesc, Int32 cchDesc,
            [MarshalAs(UnmanagedType.LPWStr)] String pchIconFile, Int32 cchFile, Int32 uIconIndex);

        [PreserveSig]
        Int32 RemoveLanguageProfile(ref Guid rclsid, Int16 langid, ref Guid guidProfile);

        /// <summary>
        /// Returned as a raw pointer rather than a typed interface, so the runtime neither wraps
        /// nor releases it, and the reference belongs to whoever receives it.
        /// </summary>
        [PreserveSig]
        Int32 EnumInputProcessorInfo(out IntPtr ppEnum);

        [PreserveSig]
        Int32 GetDefaultLanguageProfile(Int16 langid, ref Guid catid, out Guid pclsid, out Guid pguidProfile);

        [PreserveSig]
        Int32 SetDefaultLanguageProfile(Int16 langid, ref Guid rclsid, ref Guid guidProfiles);

        [PreserveSig]
        Int32 ActivateLanguageProfile(ref Guid rclsid, Int16 langid, ref Guid guidProfiles);

        [PreserveSig]
        Int32 GetActiveLanguageProfile(ref Guid rclsid, out Int16 plangid, out Guid pguidProfile);

        /// <summary>
        /// The description comes back as an unconverted BSTR pointer; it must be read with
        /// Marshal.PtrToStringBSTR and freed with Marshal.FreeBSTR.
        /// </summary>
        [PreserveSig]
        Int32 GetLanguageProfileDescription(ref Guid rclsid, Int16 langid, ref Guid guidProfile, out IntPtr pbstrProfile);

        [PreserveSig]
        Int32 GetCurrentLanguage(out Int16 plangid);

        [PreserveSig]
        Int32 ChangeCurrentLanguage(Int16 langid);

        /// <summary>
        /// ppLangId points to pulCount 16-bit language ids in callee-allocated memory that the
        /// marshaler leaves alone, so the caller copies them out and frees the block with
        /// Marshal.FreeCoTaskMem.
        /// </summary>
        [PreserveSig]
        Int32 GetLanguageList(out IntPtr ppLangId, out Int32 pulCount);

        /// <summary>
        /// Unlike EnumInputProcessorInfo, this enumerator comes back as a typed interface and can
        /// be called directly.
        /// </summary>
        [PreserveSig]
        Int32 EnumLanguageProfiles(Int16 langid, out IEnumTfLanguageProfiles ppEnum);

        [PreserveSig]
        Int32 EnableLanguageProfile(ref Guid rclsid, Int16 langid, ref Guid guidProfile, [MarshalAs(UnmanagedType.Bool)] Boolean fEnable);

        [PreserveSig]
        Int32 IsEnabledLanguageProfile(ref Guid rclsid, Int16 langid, ref Guid guidProfile, [MarshalAs(UnmanagedType.Bool)] out Boolean pfEnable);

        [PreserveSig]
        Int32 EnableLanguageProfileByDefault(ref Guid rclsid, Int16 langid, ref Guid guidProfile, [MarshalAs(UnmanagedType.Bool)] Boolean fEnable);

        /// <summary>
        /// hKL is a handle, so IntPtr gives it the right width in both 32- and 64-bit processes.
        /// </summary>
        [PreserveSig]
        Int32 SubstituteKeyboardLayout(ref Guid rclsid, Int16 langid, ref Guid guidProfile, IntPtr hKL);
    }
}
