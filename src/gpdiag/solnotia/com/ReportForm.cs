using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace gpdiag.solnotia.com
{
    /// <summary>
    /// Shows the list of a connect as the RDLC report Report.rdlc, with the health status.
    /// </summary>
    public partial class ReportForm : Form
    {
        public ReportForm(ListView listView, string healthStatus)
        {
            InitializeComponent();
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("ReportItems", new ReportObject(listView).GetItems()));
            reportViewer1.LocalReport.SetParameters(new ReportParameter("HealthStatus", healthStatus));
            reportViewer1.RefreshReport();
        }
    }
}
