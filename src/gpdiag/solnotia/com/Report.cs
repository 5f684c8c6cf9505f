/*
 * Copies each row of a ListView into a read-only record of its text, second column and group
 * header, and hands out the resulting list through GetItems.
 */
using System.Windows.Forms;
using System.Collections;    // Microsoft RDLC report designer
using System.Collections.Generic;

// Microsoft RDLC report designer
namespace gpdiag.solnotia.com
{
    public class ReportItems
    {
        private string m_item;
        private string m_status;
        private string m_group;
        public ReportItems(string item, string status, string group)
        {
            m_item = item;
            m_status = status;
            m_group = group;
        }

        public string Item { get { return m_item; } }
        public string Status { get { return m_status; } }
        public string Group { get { return m_group; } }
    }

    public class ReportObject
    {
        public List<ReportItems> m_items;
        /// <summary>
        /// Reads SubItems[1] and Group.Header for every row, so each row needs at least two columns
        /// and a group, or the indexing or the null Group throws. An empty ListView gives an empty
        /// list.
        /// </summary>
        public ReportObject(ListView lclListView)
        {
            m_items = new List<ReportItems>();
            for (int i = 0; i < lclListView.Items.Count; i++)
            {
                m_items.Add(new ReportItems(lclListView.Items[i].Text,
                                             lclListView.Items[i].SubItems[1].Text,
                                             lclListView.Items[i].Group.Header.ToString()));
            }
        }
        public List<ReportItems> GetItems() { return m_items; }
    }                // end class


}                    // end namespace
