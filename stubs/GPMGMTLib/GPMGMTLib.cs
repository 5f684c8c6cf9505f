// Stand-in for the interop of the Group Policy Management Console (GPMGMTLib) off Windows, where
// GPMC can't be had. It knows one domain, the one in domain.xml beside this assembly, and writes
// its GPO and RSOP reports as plain HTML from that file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace GPMGMTLib
{
    public enum GPMSearchProperty
    {
        GPODisplayName = 2
    }

    public enum GPMSearchOperation
    {
        opEquals = 0
    }

    public enum GPMReportType
    {
        repHTML = 1
    }

    public enum GPMRSOPMode
    {
        rsopLogging = 2
    }

    public interface IGPMConstants
    {
        int RsopLoggingNoUser { get; }
    }

    public interface IGPMDomain
    {
        GPMGPOCollection SearchGPOs(GPMSearchCriteria pIGPMSearchCriteria);
    }

    public class GPM : IGPMConstants
    {
        public int RsopLoggingNoUser { get { return 0x20000; } }

        public IGPMConstants GetConstants() { return this; }

        public GPMSearchCriteria CreateSearchCriteria() { return new GPMSearchCriteria(); }

        /// <summary>
        /// Fails as GPMC does for a domain it can't contact.
        /// </summary>
        public IGPMDomain GetDomain(string bstrDomain, string bstrDomainController, int lDCFlags)
        {
            // Only the domain name is compared, case-insensitively. The domain controller and
            // flags are ignored here, unlike GPMC, which uses them to choose the controller to
            // bind to.
            XmlElement domain = GPMDomain.Load();
            if (string.Compare(domain.GetAttribute("name"), bstrDomain, true) != 0)
                throw new COMException("The specified domain either does not exist or could not be contacted. (Exception from HRESULT: 0x8007054B)", unchecked((int)0x8007054B));
            return new GPMDomain(domain);
        }

        /// <summary>
        /// The mode, namespace and flags are ignored here, unlike GPMC, where they choose planning
        /// or logging mode and the WMI namespace to read; the result always behaves as logging
        /// mode.
        /// </summary>
        public GPMRSOP GetRSOP(GPMRSOPMode mode, string bstrNamespace, int lFlags) { return new GPMRSOP(); }
    }

    public class GPMSearchCriteria
    {
        internal readonly List<string> DisplayNames = new List<string>();

        /// <summary>
        /// The property and operation are ignored here, and each value is kept as a display name to
        /// match exactly, unlike GPMC, which searches by whichever property and operation it is
        /// given.
        /// </summary>
        public void Add(GPMSearchProperty searchProperty, GPMSearchOperation searchOperation, object varValue)
        {
            DisplayNames.Add((string)varValue);
        }
    }

    class GPMDomain : IGPMDomain
    {
        readonly XmlElement domain;

        internal GPMDomain(XmlElement domain) { this.domain = domain; }

        internal static XmlElement Load()
        {
            XmlDocument data = new XmlDocument();
            data.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "domain.xml"));
            return data.DocumentElement;
        }

        /// <summary>
        /// The GPOs whose display name equals every name in the criteria.
        /// </summary>
        public GPMGPOCollection SearchGPOs(GPMSearchCriteria pIGPMSearchCriteria)
        {
            GPMGPOCollection found = new GPMGPOCollection();
            foreach (XmlElement gpo in domain.SelectNodes("gpo"))
            {
                if (pIGPMSearchCriteria.DisplayNames.TrueForAll(name => name == gpo.GetAttribute("name")))
                    found.Items.Add(new GPMGPO(gpo));
            }
            return found;
        }

        /// <summary>
        /// An HTML table of the settings of each GPO given, for one scope (Computer or User).
        /// </summary>
        internal static void WriteSettings(StringBuilder html, IEnumerable<XmlElement> gpos, string scope)
        {
            html.Append("<h2>" + scope + " Configuration</h2>\n<table border=\"1\"><tr><th>GPO</th><th>Extension</th><th>Setting</th><th>Value</th></tr>\n");
            foreach (XmlElement gpo in gpos)
            {
                foreach (XmlElement setting in gpo.SelectNodes("setting[@scope='" + scope + "']"))
                {
                    html.Append("<tr><td>" + WebUtility.HtmlEncode(gpo.GetAttribute("name")) + "</td><td>" +
                        WebUtility.HtmlEncode(setting.GetAttribute("extension")) + "</td><td>" +
                        WebUtility.HtmlEncode(setting.GetAttribute("name")) + "</td><td>" +
                        WebUtility.HtmlEncode(setting.GetAttribute("value")) + "</td></tr>\n");
                }
            }
            html.Append("</table>\n");
        }
    }

    public class GPMGPOCollection
    {
        internal readonly List<GPMGPO> Items = new List<GPMGPO>();

        public int Count { get { return Items.Count; } }

        /// <summary>
        /// Counts from 1, as GPMC's collections do.
        /// </summary>
        public object this[int index] { get { return Items[index - 1]; } }
    }

    public class GPMGPO
    {
        readonly XmlElement gpo;

        internal GPMGPO(XmlElement gpo) { this.gpo = gpo; }

        /// <summary>
        /// The report type is ignored here, and the file is always simple HTML built from
        /// domain.xml, unlike GPMC, which writes its own report layout and writes XML when XML is
        /// asked for.
        /// </summary>
        public void GenerateReportToFile(GPMReportType gpmReportType, string bstrTargetFilePath)
        {
            StringBuilder html = new StringBuilder("<html><body>\n");
            html.Append("<h1>" + WebUtility.HtmlEncode(gpo.GetAttribute("name")) + "</h1>\n");
            html.Append("<p>Domain: " + WebUtility.HtmlEncode(((XmlElement)gpo.ParentNode).GetAttribute("name")) + "</p>\n");
            html.Append("<p>Unique ID: " + gpo.GetAttribute("id") + "</p>\n");
            GPMDomain.WriteSettings(html, new[] { gpo }, "Computer");
            GPMDomain.WriteSettings(html, new[] { gpo }, "User");
            File.WriteAllText(bstrTargetFilePath, html.Append("</body></html>\n").ToString());
        }
    }

    /// <summary>
    /// Logging-mode RSOP for a computer of the stand-in domain: served for this machine only.
    /// </summary>
    public class GPMRSOP
    {
        XmlElement results;

        public string LoggingComputer { get; set; }
        public string LoggingUser { get; set; }
        public int LoggingFlags { get; set; }

        public void CreateQueryResults()
        {
            string computer = LoggingComputer ?? ".";
            if (computer != "." && string.Compare(computer, "localhost", true) != 0 &&
                string.Compare(computer, Environment.MachineName, true) != 0)
            {
                throw new COMException("The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)", unchecked((int)0x800706BA));
            }
            results = GPMDomain.Load();
        }

        public void GenerateReportToFile(GPMReportType gpmReportType, string bstrTargetFilePath)
        {
            if (results == null)
                throw new COMException("The RSOP query results have not been created.", unchecked((int)0x8000FFFF));
            bool noUser = (LoggingFlags & new GPM().RsopLoggingNoUser) != 0;
            List<XmlElement> gpos = new List<XmlElement>();
            foreach (XmlElement gpo in results.SelectNodes("gpo"))
                gpos.Add(gpo);
            StringBuilder html = new StringBuilder("<html><body>\n<h1>Group Policy Results</h1>\n");
            html.Append("<p>Computer: " + WebUtility.HtmlEncode(LoggingComputer) + "</p>\n");
            html.Append("<p>User: " + (noUser ? "(no user)" : WebUtility.HtmlEncode(LoggingUser)) + "</p>\n");
            html.Append("<p>Domain: " + WebUtility.HtmlEncode(results.GetAttribute("name")) + "</p>\n");
            GPMDomain.WriteSettings(html, gpos, "Computer");
            if (!noUser)
                GPMDomain.WriteSettings(html, gpos, "User");
            File.WriteAllText(bstrTargetFilePath, html.Append("</body></html>\n").ToString());
        }

        /// <summary>
        /// Releasing results that are already released does nothing.
        /// </summary>
        public void ReleaseQueryResults()
        {
            results = null;
        }
    }
}
