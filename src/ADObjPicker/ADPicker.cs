/*
 * Wraps the Windows directory object picker COM component in a CommonDialog, so ShowDialog opens
 * it and the picked objects end up in ReturnValues. RunDialog builds one scope from ScopeType and
 * the two filter fields, passes it to the picker through unmanaged memory, and shows the picker on
 * the owner window. It then asks the returned data object for the selection list in global memory
 * and locks it. ReadSelections walks that list and keeps one value per item, chosen by
 * ReturnFormat. The structs at the end mirror the native layouts that Marshal copies to and from.
 */
using System;
using System.DirectoryServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace ADObjPicker
{
    /// <summary>
    /// Shows the Windows directory object picker (objsel.h) and returns, for each picked object,
    /// the attribute that ReturnFormat names.
    /// </summary>
    public class ADPicker : CommonDialog
    {
        // CLSID_DsObjectPicker
        [ComImport, Guid("17D6CCD8-3B7B-11D2-B9E0-00C04FD8DBF7")]
        class DSObjectPicker
        {
        }

        /// <summary>
        /// The picker's data object offers its DS_SELECTION_LIST under this registered format name,
        /// which RunDialog turns into a format id through DataFormats.
        /// </summary>
        const string CFSTR_DSOP_DS_SELECTION_LIST = "CFSTR_DSOP_DS_SELECTION_LIST";
        /// <summary>
        /// These are the standard OLE values for the full content aspect and for data held in an
        /// HGLOBAL, which is the only medium RunDialog reads.
        /// </summary>
        const int DVASPECT_CONTENT = 1;
        const int TYMED_HGLOBAL = 1;

        [DllImport("kernel32.dll")]
        static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("ole32.dll")]
        static extern void ReleaseStgMedium(ref stgMedium pmedium);

        /// <summary>
        /// These fields are cast to int and copied into the single scope entry on every RunDialog,
        /// so a change takes effect on the next ShowDialog.
        /// </summary>
        public adPickerDownlevelFilter DownlevelFilter;
        public adPickerUplevelFilter UplevelFilter;
        public adPickerReturnFormat ReturnFormat;
        public adPickerScopeType ScopeType;
        /// <summary>
        /// One value for each picked object, in the order the picker returned them.
        /// </summary>
        public object[] ReturnValues;

        /// <summary>
        /// Restores the defaults: no filters, no scope type, names as the return format, and no
        /// results.
        /// </summary>
        public override void Reset()
        {
            DownlevelFilter = 0;
            UplevelFilter = 0;
            ReturnFormat = adPickerReturnFormat.Name;
            ScopeType = 0;
            ReturnValues = null;
        }

        /// <summary>
        /// Returns false when the user cancelled, which ShowDialog reports as Cancel.
        /// </summary>
        protected override bool RunDialog(IntPtr hwndOwner)
        {
            // Creating the ComImport class makes the COM picker by its CLSID, and the cast queries
            // it for IDSObjectPicker.
            IDSObjectPicker picker = (IDSObjectPicker)new DSObjectPicker();
            IDataObject selection = null;
            dsopScopeInitInfo scope = new dsopScopeInitInfo();
            // Each struct handed to the picker carries its marshalled size in cbSize, not its
            // managed size.
            scope.cbSize = Marshal.SizeOf(typeof(dsopScopeInitInfo));
            scope.flType = (int)ScopeType;
            // The one scope is the starting scope and asks for LDAP ADsPaths; the Object return
            // format passes that path to DirectoryEntry.
            scope.flScope = (int)(adPickerScopeFormat.DSOP_SCOPE_FLAG_STARTING_SCOPE | adPickerScopeFormat.DSOP_SCOPE_FLAG_WANT_PROVIDER_LDAP);
            scope.FilterFlags.Uplevel.flBothModes = (int)UplevelFilter;
            scope.FilterFlags.flDownlevel = (int)DownlevelFilter;
            // The scope goes into unmanaged memory because DSOP_INIT_INFO refers to its scope
            // array by address. The finally frees it only after both Initialize and InvokeDialog
            // have run.
            IntPtr scopePtr = Marshal.AllocHGlobal(scope.cbSize);
            try
            {
                // The false argument is right because the block is fresh and holds no earlier
                // structure to free.
                Marshal.StructureToPtr(scope, scopePtr, false);
                dsopInitInfo init = new dsopInitInfo();
                init.cbSize = Marshal.SizeOf(typeof(dsopInitInfo));
                // One scope is passed, with no target computer, no options and no attributes to
                // fetch, so those fields stay zero or null.
                init.cDsScopeInfos = 1;
                init.aDsScopeInfos = scopePtr;
                picker.Initialize(ref init);
                picker.InvokeDialog(hwndOwner, ref selection);
            }
            finally
            {
                // This runs even if Initialize or InvokeDialog throws, so neither the block nor
                // the COM reference outlives the call.
                Marshal.FreeHGlobal(scopePtr);
                Marshal.ReleaseComObject(picker);
            }
            // With no data object back, returning false makes ShowDialog report Cancel and leaves
            // ReturnValues as it was.
            if (selection == null)
                return false;

            formatetc format = new formatetc();
            // The format name is registered and its id cut to 16 bits; an id above 32767 becomes a
            // negative short but keeps the same bits.
            format.cfFormat = (short)DataFormats.GetFormat(CFSTR_DSOP_DS_SELECTION_LIST).Id;
            format.dwAspect = DVASPECT_CONTENT;
            // An lindex of -1 asks for all of the data.
            format.lindex = -1;
            format.tymed = TYMED_HGLOBAL;
            stgMedium medium = new stgMedium();
            try
            {
                selection.GetData(ref format, ref medium);
                // GlobalLock turns the HGLOBAL into a pointer to the DS_SELECTION_LIST, and that
                // pointer stays usable until the unlock below.
                IntPtr list = GlobalLock(medium.hGlobal);
                try
                {
                    ReturnValues = ReadSelections(list);
                }
                finally
                {
                    // The unlock comes before the release because ReleaseStgMedium frees the block
                    // the pointer referred to.
                    GlobalUnlock(medium.hGlobal);
                    ReleaseStgMedium(ref medium);
                }
            }
            finally
            {
                Marshal.ReleaseComObject(selection);
            }
            // An empty list counts as a cancel, even though ReturnValues is still set to the empty
            // array.
            return ReturnValues.Length > 0;
        }

        // Reads a DS_SELECTION_LIST: cItems, cFetchedAttributes, then cItems DS_SELECTION.
        object[] ReadSelections(IntPtr list)
        {
            dsSelectionList header = (dsSelectionList)Marshal.PtrToStructure(list, typeof(dsSelectionList));
            object[] values = new object[header.cItems];
            // Items start right after the 8-byte header. One DS_SELECTION marshals to 24 bytes in
            // a 32-bit process and 48 in a 64-bit one, so item 2 sits at list+8+2*24 = list+56 or
            // at list+8+2*48 = list+104.
            int offset = Marshal.SizeOf(typeof(dsSelectionList));
            int size = Marshal.SizeOf(typeof(dsSelection));
            for (int i = 0; i < header.cItems; i++)
            {
                // PtrToStructure copies each LPWStr field into a new managed string, so the values
                // outlive the ReleaseStgMedium call that frees the block.
                dsSelection item = (dsSelection)Marshal.PtrToStructure(new IntPtr(list.ToInt64() + offset + i * size), typeof(dsSelection));
                switch (ReturnFormat)
                {
                    case adPickerReturnFormat.ADsPath: values[i] = item.pwzADsPath; break;
                    case adPickerReturnFormat.Class: values[i] = item.pwzClass; break;
                    case adPickerReturnFormat.UPN: values[i] = item.pwzUPN; break;
                    // Object binds a DirectoryEntry to the item's ADsPath, which the scope's LDAP
                    // provider flag asked for.
                    case adPickerReturnFormat.Object: values[i] = new DirectoryEntry(item.pwzADsPath); break;
                    // Name and any other ReturnFormat value give the item's display name.
                    default: values[i] = item.pwzName; break;
                }
            }
            return values;
        }
    }

    #region "objsel.h and OLE structures"

    // DSOP_INIT_INFO
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    struct dsopInitInfo
    {
        /// <summary>
        /// The field order and types follow DSOP_INIT_INFO, and pwzTargetComputer left null
        /// marshals as a null pointer.
        /// </summary>
        public int cbSize;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzTargetComputer;
        public int cDsScopeInfos;
        public IntPtr aDsScopeInfos;
        public int flOptions;
        public int cAttributesToFetch;
        public IntPtr apwzAttributeNames;
    }

    // DSOP_UPLEVEL_FILTER_FLAGS
    [StructLayout(LayoutKind.Sequential)]
    struct dsopUplevelFilterFlags
    {
        public int flBothModes;
        public int flMixedModeOnly;
        public int flNativeModeOnly;
    }

    // DSOP_FILTER_FLAGS
    [StructLayout(LayoutKind.Sequential)]
    struct dsopFilterFlags
    {
        public dsopUplevelFilterFlags Uplevel;
        public int flDownlevel;
    }

    // DSOP_SCOPE_INIT_INFO
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    struct dsopScopeInitInfo
    {
        public int cbSize;
        public int flType;
        public int flScope;
        public dsopFilterFlags FilterFlags;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzDcName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzADsPath;
        public int hr;
    }

    // DS_SELECTION
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    struct dsSelection
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzADsPath;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzClass;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzUPN;
        public IntPtr pvarFetchedAttributes;
        public int flScopeType;
    }

    // The head of DS_SELECTION_LIST; its array of DS_SELECTION follows at once.
    [StructLayout(LayoutKind.Sequential)]
    struct dsSelectionList
    {
        public int cItems;
        public int cFetchedAttributes;
    }

    // FORMATETC
    [StructLayout(LayoutKind.Sequential)]
    struct formatetc
    {
        public short cfFormat;
        public IntPtr ptd;
        public int dwAspect;
        public int lindex;
        public int tymed;
    }

    // STGMEDIUM, with hGlobal standing for its union
    [StructLayout(LayoutKind.Sequential)]
    struct stgMedium
    {
        /// <summary>
        /// GetData fills tymed, and ReleaseStgMedium reads it together with pUnkForRelease to
        /// decide how to free hGlobal.
        /// </summary>
        public int tymed;
        public IntPtr hGlobal;
        public IntPtr pUnkForRelease;
    }

    #endregion
}
