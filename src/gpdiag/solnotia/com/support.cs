/*
 * Shows fixed support text by passing a caption and the text to the TextDialog base; the text asks
 * the user for the version from Help > About and for rows copied with a right-click.
 */
namespace gpdiag.solnotia.com
{
    /// <summary>
    /// How to reach support, from Help > Support.
    /// </summary>
    public class support : TextDialog
    {
        public support()
            : base("GP Health Reporter -- Support",
                "GP Health Reporter Support\r\n\r\n" +
                "For help with GP Health Reporter, visit Northwind Labs on the web at http://www.vendor.example, " +
                "where you will find answers to common questions and a form to contact our support team.\r\n\r\n" +
                "When you contact us, please include the version shown in Help > About GP Health Reporter and, " +
                "where you can, a copy of the rows in question (right-click a row and choose Copy).")
        {
        }
    }
}
