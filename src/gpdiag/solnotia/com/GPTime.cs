using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;


namespace gpdiag.solnotia.com
{  
    /// <summary>
    /// Reads the start and end FILETIMEs of the last policy cycle from the Group Policy state key
    /// and formats them as report lines.
    /// </summary>
    class gptime
    {

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool FileTimeToLocalFileTime(
        ref System.Runtime.InteropServices.ComTypes.FILETIME fileTimeIn,
        ref System.Runtime.InteropServices.ComTypes.FILETIME fileTimeOut
        );

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool FileTimeToSystemTime(
        ref System.Runtime.InteropServices.ComTypes.FILETIME fileTimeOut,
        ref SystemTime systemTimeout
        );

        /// <summary>
        /// Static and shared between GetTime and outputTime, so calls must not overlap.
        /// </summary>
        static String[] gptimeArray;
        static int arrayCounter;

        public static String[] GetTime(RegistryKey stateKey,
            Microsoft.Win32.RegistryKey rootKey,
            String CurrentUserSID, 
            String userName)
        {
            // Each outputTime call writes four entries. The computer fills 0 to 3 and one matching
            // user fills 4 to 7, so 10 slots leave the last two null.
            gptimeArray = new String[10];
            arrayCounter = 0;     // which element - 0, 4, 8
            /**********************************************************************/
            /*           Last policy computer settings applied.                   */
            RegistryKey compKeysRegKey = stateKey.OpenSubKey(
                @"Machine\Extension-List\{00000000-0000-0000-0000-000000000000}");

            // The casts expect DWORD values. A missing key or value ends in an exception here.
            Int32 tempLowCompStart = (Int32)compKeysRegKey.GetValue("startTimeLo");
            Int32 tempHighCompStart = (Int32)compKeysRegKey.GetValue("startTimeHi");
            Int32 tempLowCompEnd = (Int32)compKeysRegKey.GetValue("endTimeLo");
            Int32 tempHighCompEnd = (Int32)compKeysRegKey.GetValue("endTimeHi");
            compKeysRegKey.Close();
            // "{00000000=whole cycle}", instead of a specific GUID
            outputTime("Computer", tempLowCompStart, tempHighCompStart, tempLowCompEnd, tempHighCompEnd);

            //  GPState.xml contains many key/values - Computer and reach user
            //  A returning  GPO test machine may have many users, so we need to focus
            //  in on the right subkey and get the values we need.
            if (CurrentUserSID != "")
            {   // run current user details
                // Subkeys are named by SID, so only the one equal to CurrentUserSID, compared
                // without case as Windows compares key names, is read.
                String[] subKeyArray = stateKey.GetSubKeyNames();

                foreach (String SK in subKeyArray) // HKLM\Software\Microsoft\Group Policy\State subkeys
                {             // like a directory path - this one has EventID 1704 (currentUserSID)
                    // the gpState User key will match the logged on user
                    if (String.Compare(SK, CurrentUserSID, true) == 0)
                    {        // Current user logged into test machine
                        RegistryKey userKeysRegKey = stateKey.OpenSubKey(
                            (SK + @"\Extension-List\{00000000-0000-0000-0000-000000000000}"));
                        // start and ending process times
                        Int32 tempLowUserStart = (Int32)userKeysRegKey.GetValue("startTimeLo");
                        Int32 tempHighUserStart = (Int32)userKeysRegKey.GetValue("startTimeHi");
                        Int32 tempLowUserEnd = (Int32)userKeysRegKey.GetValue("endTimeLo");
                        Int32 tempHighUserEnd = (Int32)userKeysRegKey.GetValue("endTimeHi");
                        userKeysRegKey.Close();
                        // Send user values, as high and low integers 
                        outputTime(userName, tempLowUserStart, tempHighUserStart,
                            tempLowUserEnd, tempHighUserEnd);
                    }
                }
            }
            return gptimeArray;
        }


            /// <summary>
            /// Appends four lines to gptimeArray: a heading, the start, the finish and the elapsed
            /// time. Hi holds the upper 32 bits and Lo the lower 32 bits of a 64-bit FILETIME.
            /// </summary>
            public static void outputTime(String key, Int32 startTimeLo, Int32 startTimeHi, 
                Int32 endTimeLo, Int32 endTimeHi)
            {
                System.Runtime.InteropServices.ComTypes.FILETIME gpStart, gpLocal;
                SystemTime gpSystemTimeStart = new SystemTime();
                // need to zero these items prior to filetimetolocaltime call
                gpLocal.dwHighDateTime = 0;
                gpLocal.dwLowDateTime = 0;
                // Combine two Int32 into one 64 bit value for computer state
                gpStart.dwHighDateTime = startTimeHi;
                gpStart.dwLowDateTime = startTimeLo;

                // The conversion goes UTC to local, and only then to calendar fields. The return
                // values are not checked, so a failed conversion leaves earlier field values in
                // place.
                FileTimeToLocalFileTime(ref gpStart, ref gpLocal);

                FileTimeToSystemTime(ref gpLocal, ref gpSystemTimeStart);
                DateTime dtStart = new DateTime(gpSystemTimeStart.wYear, 
                    gpSystemTimeStart.wMonth, gpSystemTimeStart.wDay, 
                    gpSystemTimeStart.wHour, gpSystemTimeStart.wMinute, 
                    gpSystemTimeStart.wSecond, gpSystemTimeStart.wMilliseconds,
                    new System.Globalization.GregorianCalendar());
                gptimeArray[arrayCounter++] = key + " Group Policy processing cycle: ";
                // Minutes and seconds are padded to two digits and hours are not, e.g. 9:05:07 on
                // 3/4/2012.
                gptimeArray[arrayCounter++] = "Started: " + gpSystemTimeStart.wHour + ":" +
                    gpSystemTimeStart.wMinute.ToString("d2") + ":" +
                    gpSystemTimeStart.wSecond.ToString("d2") + " on " +
                    gpSystemTimeStart.wMonth + "/" + gpSystemTimeStart.wDay + "/" +
                    gpSystemTimeStart.wYear ;
               


                // technet source for use of ending times for gpupdate is slightly wrong
                // Microsoft Knowledge Base articles  are correct on the Hi and low.
                gpStart.dwLowDateTime = endTimeLo;
                // gpStart and gpSystemTimeStart are reused for the end time, so the Finished line
                // must be built after this conversion.
                gpStart.dwHighDateTime = endTimeHi;
                FileTimeToLocalFileTime(ref gpStart, ref gpLocal);
                FileTimeToSystemTime(ref gpLocal, ref gpSystemTimeStart);
                DateTime dtEnd = new DateTime(gpSystemTimeStart.wYear, 
                    gpSystemTimeStart.wMonth, gpSystemTimeStart.wDay,              
                    gpSystemTimeStart.wHour, gpSystemTimeStart.wMinute,    
                    gpSystemTimeStart.wSecond, gpSystemTimeStart.wMilliseconds,
                    new System.Globalization.GregorianCalendar());
                TimeSpan tSpan = dtEnd - dtStart; // difference between start and end
                
                gptimeArray[arrayCounter++] = "Finished: " + gpSystemTimeStart.wHour + ":" +
                    gpSystemTimeStart.wMinute.ToString("d2") + ":" + 
                    gpSystemTimeStart.wSecond.ToString("d2") + " on " +
                    gpSystemTimeStart.wMonth + "/" + gpSystemTimeStart.wDay + "/" +
                    gpSystemTimeStart.wYear;

                // Hours excludes whole days, so a cycle of 25 hours prints as 1 hour.
                gptimeArray[arrayCounter++] = "Total elapsed processing time: " + tSpan.Hours + 
                    " hours, " + tSpan.Minutes + " minutes, " + tSpan.Seconds + " seconds and " + 
                    tSpan.Milliseconds + " msec.";

            }       // end method - outputTime() 

    }
}
