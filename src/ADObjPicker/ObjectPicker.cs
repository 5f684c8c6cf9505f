using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace ADObjPicker
{
    /// <summary>
    /// The DSOP_DOWNLEVEL_FILTER_ flags of DSOP_FILTER_FLAGS: the object types shown in
    /// down-level scopes.
    /// </summary>
    [Flags]
    public enum adPickerDownlevelFilter : uint
    {
        /// <summary>
        /// Values are bit flags and can be OR-ed together. They must keep their numeric values,
        /// which carry the SDK's down-level bit 0x80000000, because they are passed to the native
        /// object picker.
        /// </summary>
        DSOP_DOWNLEVEL_FILTER_USERS = 0x80000001,
        DSOP_DOWNLEVEL_FILTER_LOCAL_GROUPS = 0x80000002,
        DSOP_DOWNLEVEL_FILTER_GLOBAL_GROUPS = 0x80000004,
        DSOP_DOWNLEVEL_FILTER_COMPUTERS = 0x80000008,
        DSOP_DOWNLEVEL_FILTER_WORLD = 0x80000010,
        DSOP_DOWNLEVEL_FILTER_AUTHENTICATED_USER = 0x80000020,
        DSOP_DOWNLEVEL_FILTER_ANONYMOUS = 0x80000040,
        DSOP_DOWNLEVEL_FILTER_BATCH = 0x80000080,
        DSOP_DOWNLEVEL_FILTER_CREATOR_OWNER = 0x80000100,
        DSOP_DOWNLEVEL_FILTER_CREATOR_GROUP = 0x80000200,
        DSOP_DOWNLEVEL_FILTER_DIALUP = 0x80000400,
        DSOP_DOWNLEVEL_FILTER_INTERACTIVE = 0x80000800,
        DSOP_DOWNLEVEL_FILTER_NETWORK = 0x80001000,
        DSOP_DOWNLEVEL_FILTER_SERVICE = 0x80002000,
        DSOP_DOWNLEVEL_FILTER_SYSTEM = 0x80004000,
        DSOP_DOWNLEVEL_FILTER_EXCLUDE_BUILTIN_GROUPS = 0x80008000,
        DSOP_DOWNLEVEL_FILTER_TERMINAL_SERVER = 0x80010000,
        DSOP_DOWNLEVEL_FILTER_ALL_WELLKNOWN_SIDS = 0x80020000,
        DSOP_DOWNLEVEL_FILTER_LOCAL_SERVICE = 0x80040000,
        DSOP_DOWNLEVEL_FILTER_NETWORK_SERVICE = 0x80080000,
        DSOP_DOWNLEVEL_FILTER_REMOTE_LOGON = 0x80100000,
    }


    /// <summary>
    /// The DSOP_FILTER_ flags of DSOP_UPLEVEL_FILTER_FLAGS: the object types shown in up-level
    /// (LDAP) scopes. The values are the SDK's and are passed to the native object picker.
    /// </summary>
    [Flags]
    public enum adPickerUplevelFilter
    {
        DSOP_FILTER_INCLUDE_ADVANCED_VIEW = 0x00000001,
        DSOP_FILTER_USERS = 0x00000002,
        DSOP_FILTER_BUILTIN_GROUPS = 0x00000004,
        DSOP_FILTER_WELL_KNOWN_PRINCIPALS = 0x00000008,
        DSOP_FILTER_UNIVERSAL_GROUPS_DL = 0x00000010,
        DSOP_FILTER_UNIVERSAL_GROUPS_SE = 0x00000020,
        DSOP_FILTER_GLOBAL_GROUPS_DL = 0x00000040,
        DSOP_FILTER_GLOBAL_GROUPS_SE = 0x00000080,
        DSOP_FILTER_DOMAIN_LOCAL_GROUPS_DL = 0x00000100,
        DSOP_FILTER_DOMAIN_LOCAL_GROUPS_SE = 0x00000200,
        DSOP_FILTER_CONTACTS = 0x00000400,
        DSOP_FILTER_COMPUTERS = 0x00000800
    }

    /// <summary>
    /// The DSOP_SCOPE_TYPE_ flags of DSOP_SCOPE_INIT_INFO: the kinds of location the user can
    /// pick objects from. The values are the SDK's.
    /// </summary>
    [Flags]
    public enum adPickerScopeType
    {
        DSOP_SCOPE_TYPE_TARGET_COMPUTER = 0x00000001,
        DSOP_SCOPE_TYPE_UPLEVEL_JOINED_DOMAIN = 0x00000002,
        DSOP_SCOPE_TYPE_DOWNLEVEL_JOINED_DOMAIN = 0x00000004,
        DSOP_SCOPE_TYPE_ENTERPRISE_DOMAIN = 0x00000008,
        DSOP_SCOPE_TYPE_GLOBAL_CATALOG = 0x00000010,
        DSOP_SCOPE_TYPE_EXTERNAL_UPLEVEL_DOMAIN = 0x00000020,
        DSOP_SCOPE_TYPE_EXTERNAL_DOWNLEVEL_DOMAIN = 0x00000040,
        DSOP_SCOPE_TYPE_WORKGROUP = 0x00000080,
        DSOP_SCOPE_TYPE_USER_ENTERED_UPLEVEL_SCOPE = 0x00000100,
        DSOP_SCOPE_TYPE_USER_ENTERED_DOWNLEVEL_SCOPE = 0x00000200
    }

    /// <summary>
    /// Specifies options for the Directory Object Picker dialog box.
    /// </summary>
    [Flags]
    public enum adPickerOptions
    {
        /// <summary>
        /// MULTISELECT allows more than one object to be returned from a single dialog.
        /// </summary>
        DSOP_FLAG_MULTISELECT = 0x00000001,
        DSOP_FLAG_SKIP_TARGET_COMPUTER_DC_CHECK = 0x00000002
    }

    /// <summary>
    /// Provides the DSOP_SCOPE_FLAG_ defines which can be used in the
    /// DSOP_SCOPE_INIT_INFO structure.
    /// </summary>
    [Flags]
    public enum adPickerScopeFormat
    {
        /// <summary>
        /// STARTING_SCOPE marks the scope the dialog opens in. The WANT_PROVIDER flags choose the
        /// path format of returned objects.
        /// </summary>
        DSOP_SCOPE_FLAG_STARTING_SCOPE = 0x00000001,
        DSOP_SCOPE_FLAG_WANT_PROVIDER_WINNT = 0x00000002,
        DSOP_SCOPE_FLAG_WANT_PROVIDER_LDAP = 0x00000004,
        DSOP_SCOPE_FLAG_WANT_PROVIDER_GC = 0x00000008,
        DSOP_SCOPE_FLAG_WANT_SID_PATH = 0x00000010,
        DSOP_SCOPE_FLAG_WANT_DOWNLEVEL_BUILTIN_PATH = 0x00000020
    }

    /// <summary>
    /// Local selector for which attribute of a picked object to return. These values are not passed
    /// to the native API.
    /// </summary>
    public enum adPickerReturnFormat
    {
        Name,
        ADsPath,
        Class,
        Object,
        UPN
    }

    #region "dsopObjectPicker Interop"

    /// <summary>
    /// The GUID and IUnknown layout must match the native interface. Method order matters, because
    /// COM calls methods by vtable slot.
    /// </summary>
    [ComImport, ComVisible(false), Guid("0c87e64e-3b7a-11d2-b9e0-00c04fd8dbf7"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IDSObjectPicker
    {
        // STDMETHOD(Initialize) (THIS_ DSOP_INIT_INFO *pdsoiInitInfo) PURE;
        void Initialize([In] ref dsopInitInfo InitInfo);
        //STDMETHOD(InvokeDialog) (THIS_ HWND hwndParent,IDataObject **ppdoSelections)PURE;
        void InvokeDialog([In] IntPtr hwndParent, [In, Out] ref IDataObject ppdoSelection);
    }

    /// <summary>
    /// This is the standard OLE IDataObject identifier. The declared method order follows the
    /// native vtable and must not be rearranged.
    /// </summary>
    [ComImport, ComVisible(false), Guid("0000010E-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IDataObject
    {
        //STDMETHOD(GetData) ( LPFORMATETC pformatetcIn,  LPSTGMEDIUM pmedium);
        void GetData(ref formatetc pFormatc, ref stgMedium pStg);
        //STDMETHOD(GetDataHere) ( LPFORMATETC pformatetc,  LPSTGMEDIUM pmedium);
        void GetDataHere(ref formatetc pFormatc, ref stgMedium pStg);
        //STDMETHOD(QueryGetData) ( LPFORMATETC pformatetc);
        void QueryGetData(ref formatetc pFormatc);
        //STDMETHOD(GetCanonicalFormatEtc) ( LPFORMATETC pformatetcIn,  LPFORMATETC pformatetcOut);
        void GetCanonicalFormatEtc(ref formatetc pFormatcIn, ref formatetc pFormatcOut);
        //STDMETHOD(SetData) ( LPFORMATETC pformatetc,  STGMEDIUM *pmedium,BOOL fRelease);
        void SetData(ref formatetc pFormatc, ref stgMedium pStg, bool fRelease);
        //STDMETHOD(EnumFormatEtc) ( DWORD dwDirection,  IEnumFORMATETC **ppenumFormatetc);
        void EnumFormatEtc(int dwDirection, ref IntPtr ppEnumFormat);
        //STDMETHOD(DAdvise) ( LPFORMATETC pformatetc, DWORD advf,   * pAdvSink,  DWORD *pdwConnection);
        void DAdvise(ref formatetc pFormat, int advf, ref IntPtr pAdvSink, ref int pdfConnection);
        //STDMETHOD(DUnadvise) ( DWORD dwConnection);
        void DUnadvise(int dwConnection);
        //STDMETHOD(EnumDAdvise) ( IEnumSTATDATA **ppenumAdvise);
        void EnumDAdvise(ref IntPtr ppEnumAdvise);
    }

    #endregion

}
