// Stand-in for Microsoft's ReportViewer control for Windows Forms, which is not served here and
// doesn't run under Mono. It reads the local report's definition (RDLC), and shows the
// parameters' values over a list of each dataset's rows with the fields that the definition
// lists, grouped by the definition's group expression. As the real control does, it shows an
// error instead when a dataset has no data source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class LocalReport
    {
        Assembly resourceAssembly;
        string embeddedResource;
        internal readonly Dictionary<string, string> Parameters = new Dictionary<string, string>();

        public LocalReport()
        {
            DataSources = new List<ReportDataSource>();
        }

        public List<ReportDataSource> DataSources { get; private set; }

        /// <summary>
        /// The manifest name of the report definition in the assembly that sets it.
        /// </summary>
        public string ReportEmbeddedResource
        {
            get { return embeddedResource; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                embeddedResource = value;
                resourceAssembly = Assembly.GetCallingAssembly();
            }
        }

        public void SetParameters(ReportParameter parameter)
        {
            Parameters[parameter.Name] = parameter.Value;
        }

        internal XmlDocument LoadDefinition()
        {
            XmlDocument definition = new XmlDocument();
            using (Stream stream = resourceAssembly.GetManifestResourceStream(embeddedResource))
            {
                if (stream == null)
                    throw new InvalidOperationException("The report definition for report '" + embeddedResource + "' has not been specified");
                definition.Load(stream);
            }
            return definition;
        }
    }

    public class ReportViewer : UserControl
    {
        readonly Label header = new Label();
        readonly ListView rows = new ListView();

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            header.Dock = DockStyle.Top;
            header.AutoSize = true;
            rows.Dock = DockStyle.Fill;
            rows.View = View.Details;
            Controls.Add(rows);
            Controls.Add(header);
        }

        public LocalReport LocalReport { get; private set; }

        /// <summary>
        /// Renders the local report: the parameters as "name: value" lines over the rows.
        /// </summary>
        public void RefreshReport()
        {
            // Renders at once into a label and a list, unlike the real control, which lays out the
            // report body from the definition.
            rows.Clear();
            try
            {
                XmlDocument definition = LocalReport.LoadDefinition();
                header.Text = "";
                foreach (XmlElement parameter in definition.SelectNodes("//*[local-name()='ReportParameter']"))
                {
                    string name = parameter.GetAttribute("Name");
                    string value;
                    LocalReport.Parameters.TryGetValue(name, out value);
                    header.Text += name + ": " + value + Environment.NewLine;
                }
                XmlNode groupExpression = definition.SelectSingleNode("//*[local-name()='GroupExpression']");
                string groupField = groupExpression == null ? null : Regex.Match(groupExpression.InnerText, @"Fields!(\w+)\.Value").Groups[1].Value;
                foreach (XmlElement dataSet in definition.SelectNodes("//*[local-name()='DataSet']"))
                    ShowDataSet(dataSet, groupField);
            }
            catch (Exception ex)
            {
                rows.Clear();
                header.Text = ex.Message;
            }
        }

        void ShowDataSet(XmlElement dataSet, string groupField)
        {
            string name = dataSet.GetAttribute("Name");
            ReportDataSource source = LocalReport.DataSources.Find(s => s.Name == name);
            if (source == null)
                throw new InvalidOperationException("A data source instance has not been supplied for the data source '" + name + "'.");
            List<string> fields = new List<string>();
            foreach (XmlElement field in dataSet.SelectNodes("*[local-name()='Fields']/*[local-name()='Field']"))
            {
                fields.Add(field.SelectSingleNode("*[local-name()='DataField']").InnerText);
                rows.Columns.Add(field.GetAttribute("Name"), 200);
            }
            // The value must be an IEnumerable of objects with public properties named like the
            // fields. A DataTable, which the real ReportDataSource accepts, fails this cast here,
            // and the error message replaces the report.
            foreach (object record in (IEnumerable)source.Value)
            {
                ListViewItem row = null;
                foreach (string field in fields)
                {
                    string value = Convert.ToString(record.GetType().GetProperty(field).GetValue(record, null));
                    if (row == null)
                        row = new ListViewItem(value);
                    else
                        row.SubItems.Add(value);
                }
                if (groupField != null)
                {
                    string group = Convert.ToString(record.GetType().GetProperty(groupField).GetValue(record, null));
                    row.Group = rows.Groups[group] ?? rows.Groups.Add(group, group);
                }
                rows.Items.Add(row);
            }
        }
    }
}
