// Stand-in for System.Management (WMI) off Windows, where Mono's own throws
// NotImplementedException. It serves this machine only: "Select * From <class>" is answered from
// repository.xml (or the file that WMI_REPOSITORY names), a file of class instances, and
// Win32_Process.Create records the command line it is asked to start in processes.log beside
// that file instead of running it. Any other server fails as WMI does for an unreachable host.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml;

namespace System.Management
{
    public enum ImpersonationLevel
    {
        Default,
        Anonymous,
        Identify,
        Impersonate,
        Delegate
    }

    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ConnectionOptions
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public ImpersonationLevel Impersonation { get; set; }
    }

    public class ObjectGetOptions
    {
        /// <summary>
        /// The context, timeout and amended-qualifier choice are discarded here, unlike the real
        /// class, which keeps them as properties.
        /// </summary>
        public ObjectGetOptions(object context, TimeSpan timeout, bool useAmendedQualifiers) { }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString) { QueryString = queryString; }
        public string QueryString { get; private set; }
    }

    /// <summary>
    /// A WMI path: [\\server]\namespace[:class].
    /// </summary>
    public class ManagementPath
    {
        public ManagementPath(string path)
        {
            Match m = Regex.Match(path, @"^(?:\\\\([^\\]+))?\\?([^:]*)(?::(.*))?$");
            Server = m.Groups[1].Success ? m.Groups[1].Value : ".";
            NamespacePath = m.Groups[2].Value;
            ClassName = m.Groups[3].Value;
        }
        public string Server { get; private set; }
        public string NamespacePath { get; private set; }
        public string ClassName { get; private set; }
    }

    public class ManagementScope
    {
        public ManagementScope(string path, ConnectionOptions options)
        {
            Path = new ManagementPath(path);
            Options = options;
        }
        public ManagementPath Path { get; private set; }
        public ConnectionOptions Options { get; private set; }
        public bool IsConnected { get; private set; }

        /// <summary>
        /// The user name and password in Options are never checked here, unlike WMI, which refuses
        /// credentials on a connection to the local machine.
        /// </summary>
        public void Connect()
        {
            string server = Path.Server;
            if (server != "." && string.Compare(server, "localhost", true) != 0 &&
                string.Compare(server, Environment.MachineName, true) != 0)
            {
                throw new COMException("The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)", unchecked((int)0x800706BA));
            }
            IsConnected = true;
        }

        internal static string RepositoryFile
        {
            get
            {
                return Environment.GetEnvironmentVariable("WMI_REPOSITORY") ??
                    System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "repository.xml");
            }
        }

        /// <summary>
        /// The instances of a class in the repository, each a fresh object.
        /// </summary>
        internal List<ManagementBaseObject> Instances(string className)
        {
            if (!IsConnected)
                Connect();
            XmlDocument repository = new XmlDocument();
            repository.Load(RepositoryFile);
            XmlElement classElement = (XmlElement)repository.SelectSingleNode("/repository/class[@name='" + className + "']");
            if (classElement == null)
                throw new ManagementException("Invalid class ");
            List<ManagementBaseObject> instances = new List<ManagementBaseObject>();
            foreach (XmlElement instance in classElement.SelectNodes("instance"))
            {
                ManagementObject o = new ManagementObject();
                foreach (string property in classElement.GetAttribute("properties").Split(' '))
                    o.properties[property] = instance.HasAttribute(property) ? instance.GetAttribute(property) : null;
                instances.Add(o);
            }
            return instances;
        }
    }

    public class ManagementBaseObject
    {
        internal Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get
            {
                if (!properties.ContainsKey(propertyName))
                    throw new ManagementException("Not found ");
                return properties[propertyName];
            }
            set
            {
                if (!properties.ContainsKey(propertyName))
                    throw new ManagementException("Not found ");
                properties[propertyName] = value;
            }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
    }

    public class ManagementObjectCollection : IEnumerable
    {
        readonly List<ManagementBaseObject> objects;
        internal ManagementObjectCollection(List<ManagementBaseObject> objects) { this.objects = objects; }
        public int Count { get { return objects.Count; } }
        public IEnumerator GetEnumerator() { return objects.GetEnumerator(); }
    }

    public class ManagementObjectSearcher
    {
        readonly ManagementScope scope;
        readonly ObjectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.scope = scope;
            this.query = query;
        }

        /// <summary>
        /// Runs the query; only "Select * From class" is understood.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            // Unlike WQL, this accepts no WHERE clause, no property list and no other form of
            // query.
            Match m = Regex.Match(query.QueryString, @"^\s*select\s+\*\s+from\s+(\w+)\s*$", RegexOptions.IgnoreCase);
            if (!m.Success)
                throw new ManagementException("Invalid query ");
            return new ManagementObjectCollection(scope.Instances(m.Groups[1].Value));
        }
    }

    /// <summary>
    /// A class whose methods can be invoked; of these only Win32_Process.Create is served.
    /// </summary>
    public class ManagementClass : ManagementObject
    {
        readonly ManagementPath path;

        public ManagementClass(ManagementScope scope, ManagementPath path, ObjectGetOptions options)
        {
            this.path = path;
            scope.Connect();
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            CheckMethod(methodName);
            // Only CommandLine and CurrentDirectory are offered here, unlike Win32_Process.Create,
            // which also takes ProcessStartupInformation.
            ManagementBaseObject parameters = new ManagementBaseObject();
            parameters.properties["CommandLine"] = null;
            parameters.properties["CurrentDirectory"] = null;
            return parameters;
        }

        /// <summary>
        /// Records the command line in processes.log, one line a call, and reports success.
        /// </summary>
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, object options)
        {
            CheckMethod(methodName);
            string log = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(ManagementScope.RepositoryFile)), "processes.log");
            File.AppendAllText(log, inParameters["CommandLine"] + Environment.NewLine);
            // ReturnValue is always 0 and no ProcessId is set here, unlike Win32_Process.Create,
            // which also returns the id of the new process.
            ManagementBaseObject result = new ManagementBaseObject();
            result.properties["ReturnValue"] = 0u;
            return result;
        }

        void CheckMethod(string methodName)
        {
            if (string.Compare(path.ClassName, "Win32_Process", true) != 0 || methodName != "Create")
                throw new ManagementException("Method not found ");
        }
    }
}
