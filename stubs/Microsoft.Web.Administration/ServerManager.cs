// Stand-in for IIS's management API (Microsoft.Web.Administration), written from the callers in this
// project: reads the sites, applications and virtual directories from IIS's applicationHost.config.
// IIS is a host program that is not on this machine; where its configuration file is absent, the
// server has no sites.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    /// <summary>
    /// The local IIS server's configuration, read from applicationHost.config.
    /// </summary>
    public class ServerManager
    {
        private static readonly string DefaultConfigurationPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.System), "inetsrv", "config", "applicationHost.config");

        private List<Site> _sites;

        /// <summary>The configured sites (none when IIS's configuration file is absent).</summary>
        public IEnumerable<Site> Sites
        {
            get { return _sites ?? (_sites = ReadSites()); }
        }

        private List<Site> ReadSites()
        {
            if (!File.Exists(DefaultConfigurationPath))
            {
                return new List<Site>();
            }

            var sites = XDocument.Load(DefaultConfigurationPath).Descendants("sites").Elements("site");
            return sites.Select(site => new Site(
                site.Elements("application").Select(application => new Application(
                    (string)application.Attribute("path"),
                    application.Elements("virtualDirectory").Select(directory => new VirtualDirectory(
                        (string)directory.Attribute("physicalPath"))).ToList())).ToList())).ToList();
        }
    }

    /// <summary>A site and its applications.</summary>
    public class Site
    {
        internal Site(List<Application> applications)
        {
            Applications = applications;
        }

        public IEnumerable<Application> Applications { get; private set; }
    }

    /// <summary>An application of a site, at its virtual path, and its virtual directories.</summary>
    public class Application
    {
        internal Application(string path, List<VirtualDirectory> virtualDirectories)
        {
            Path = path;
            VirtualDirectories = virtualDirectories;
        }

        /// <summary>The virtual path, e.g. "/Support".</summary>
        public string Path { get; private set; }

        public IEnumerable<VirtualDirectory> VirtualDirectories { get; private set; }
    }

    /// <summary>A virtual directory and the folder it serves.</summary>
    public class VirtualDirectory
    {
        internal VirtualDirectory(string physicalPath)
        {
            PhysicalPath = physicalPath;
        }

        /// <summary>The folder, possibly with environment variables such as %SystemDrive%.</summary>
        public string PhysicalPath { get; private set; }
    }
}
