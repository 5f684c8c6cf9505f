/*
 * Shows a fixed help text that explains the three colours of the Health Status indicator and the
 * meaning of yellow and red rows, by passing a caption and the text to the TextDialog base. The
 * text breaks lines with \r\n pairs, because a multiline Windows Forms TextBox shows no break for
 * a bare \n.
 */
namespace gpdiag.solnotia.com
{
    /// <summary>
    /// What the health indicator and the flags mean, from the "What is This?" link.
    /// </summary>
    public class WhatIs : TextDialog
    {
        /// <summary>
        /// Takes no arguments, so every instance shows the same wording, and changes to the text
        /// are made here.
        /// </summary>
        public WhatIs()
            : base("GP Health Reporter -- What is This?",
                "The Health Status indicator sums up the last Group Policy processing of the connected computer:\r\n\r\n" +
                "Green: no critical errors were found.\r\n" +
                "Red: at least one critical error was found.\r\n" +
                "Grey: no verdict, because nothing was read yet or View > Highlight Problem Flags is off.\r\n\r\n" +
                "In the detail view, a yellow row is a warning: a setting or state that may keep policy from applying " +
                "as intended. A red row is a critical error, such as a failed processing run or GPO versions that don't " +
                "match. Flagged rows carry \"!!!\" in the Flagged column.\r\n\r\n" +
                "Click a yellow or red row to see what the problem is and how to resolve it.")
        {
        }
    }
}
