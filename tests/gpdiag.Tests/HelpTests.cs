/*
 * Checks the Help menu. The About box shows product, version and company from the assembly. The
 * license, support and what-is-this dialogs open in that order from their menu items and link. The
 * help file sits next to the program.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace gpdiag.Tests
{
    public class HelpTests
    {
        [Fact]
        public void About_ShowsProductAndVersionFromTheAssembly()
        {
            string[] texts = null;
            // The handler reads the About box's three labels, then presses OK to close it.
            using (Form1Scope s = new Form1Scope(about =>
            {
                texts = new[] { about.Controls["labelProductName"].Text, about.Controls["labelVersion"].Text, about.Controls["labelCompanyName"].Text };
                Dialogs.Press("OK")(about);
            }))
            {
                App.Click(s.Form, "aboutToolStripMenuItem");

                Assert.Equal(new[] { "About GP Health Reporter" }, s.Dialogs.Seen);
                Assert.Equal(new[] { "GP Health Reporter", "Version 1.9.0.0", "Northwind Labs" }, texts);
            }
        }

        [Fact]
        public void HelpDialogs_OpenFromTheirMenuItemsAndLink()
        {
            using (Form1Scope s = new Form1Scope())
            {
                App.Click(s.Form, "toolStripMenuItem1");
                App.Click(s.Form, "supportToolStripMenuItem");
                App.Raise(s.Form, "linkLabel_WhatisThis_LinkClicked", null);

                Assert.Equal(new[] { "GP Health Reporter -- License Agreement", "GP Health Reporter -- Support", "GP Health Reporter -- What is This?" }, s.Dialogs.Seen);
            }
        }

        [Fact]
        public void Contents_HelpFileIsBesideTheProgram()
        {
            // Help > Contents starts Application.StartupPath\gphealth.chm, a compiled HTML Help file.
            byte[] header = new byte[4];
            // Only the signature is checked: a compiled HTML Help file begins with the four ASCII
            // bytes ITSF.
            using (FileStream chm = File.OpenRead(Path.Combine(Application.StartupPath, "gphealth.chm")))
                chm.Read(header, 0, 4);
            Assert.Equal("ITSF", System.Text.Encoding.ASCII.GetString(header));
        }
    }
}
