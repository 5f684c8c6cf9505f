/*
 * Exercises computer selection through the directory object picker, both from the main window's
 * Browse button and by driving ADPicker directly with different filter, scope and return-format
 * settings. The picker tests expect the local machine to be the pick, so results are compared with
 * Environment.MachineName.
 */
using System;
using System.Windows.Forms;
using ADObjPicker;
using Xunit;

namespace gpdiag.Tests
{
    public class BrowseTests
    {
        [Fact]
        public void Browse_PutsThePickedComputerIntoTheBox()
        {
            using (Form1Scope s = new Form1Scope())
            {
                App.Get<Button>(s.Form, "button_Browse").PerformClick();

                Assert.Equal(Environment.MachineName, App.Get<ComboBox>(s.Form, "textBox_ComputerName").Text);
            }
        }

        [Fact]
        public void Picker_ReturnsTheAdsPathWhenAskedFor()
        {
            using (ADPicker picker = new ADPicker())
            {
                picker.UplevelFilter = adPickerUplevelFilter.DSOP_FILTER_COMPUTERS;
                picker.ScopeType = adPickerScopeType.DSOP_SCOPE_TYPE_ENTERPRISE_DOMAIN;
                // Asking for ADsPath turns the result from a bare name into an LDAP path. Only its
                // start is checked: the machine's common name under the Computers container.
                picker.ReturnFormat = adPickerReturnFormat.ADsPath;

                Assert.Equal(DialogResult.OK, picker.ShowDialog());
                Assert.StartsWith("LDAP://CN=" + Environment.MachineName + ",CN=Computers", (string)picker.ReturnValues[0]);
            }
        }

        [Fact]
        public void Picker_WithOnlyTheDownlevelComputerFilter_PicksTheComputer()
        {
            using (ADPicker picker = new ADPicker())
            {
                picker.DownlevelFilter = adPickerDownlevelFilter.DSOP_DOWNLEVEL_FILTER_COMPUTERS;
                picker.ScopeType = adPickerScopeType.DSOP_SCOPE_TYPE_ENTERPRISE_DOMAIN;

                Assert.Equal(DialogResult.OK, picker.ShowDialog());
                Assert.Equal(Environment.MachineName, (string)picker.ReturnValues[0]);
            }
        }

        [Fact]
        public void Picker_WithoutComputersInItsFilter_PicksNothing()
        {
            using (ADPicker picker = new ADPicker())
            {
                picker.UplevelFilter = adPickerUplevelFilter.DSOP_FILTER_USERS;
                picker.ScopeType = adPickerScopeType.DSOP_SCOPE_TYPE_ENTERPRISE_DOMAIN;

                // With only the users filter set, no computer can be chosen, and the picker
                // reports Cancel rather than OK with nothing picked.
                Assert.Equal(DialogResult.Cancel, picker.ShowDialog());
            }
        }
    }
}
