/*
 * Gives the licence agreement dialog a fixed title and text by passing both to the TextDialog base
 * constructor; the class adds nothing more.
 */
namespace gpdiag.solnotia.com
{
    /// <summary>
    /// The licence agreement, from Help > License Agreement.
    /// </summary>
    public class EULA : TextDialog
    {
        /// <summary>
        /// The text is one string joined at compile time. Each heading and numbered clause is
        /// separated from the next by two CRLF pairs, which leaves one blank line between them.
        /// </summary>
        public EULA()
            : base("GP Health Reporter -- License Agreement",
                "GP Health Reporter End-User License Agreement\r\n\r\n" +
                "Copyright (c) Northwind Labs. All rights reserved.\r\n\r\n" +
                "1. Northwind Labs grants you a non-exclusive, non-transferable licence to install and use GP Health Reporter " +
                "on computers that you own or administer, to report on the Group Policy health of computers you are " +
                "authorized to manage.\r\n\r\n" +
                "2. You may not sell, rent, sublicense, modify, decompile or disassemble the software, except as the law " +
                "expressly permits.\r\n\r\n" +
                "3. The software is provided \"as is\", without warranty of any kind. Northwind Labs is not liable for any " +
                "damages arising from its use, including loss of data or interruption of business.\r\n\r\n" +
                "4. This licence ends if you fail to comply with it; you must then destroy all copies of the software.\r\n\r\n" +
                "By using the software you accept this agreement.")
        {
        }
    }
}
