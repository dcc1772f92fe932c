/*
 * Shows help content in an embedded browser control. On first load it builds a help address from
 * the base URL, the product version, the UI language and the province, deletes cookie files, and
 * loads an analytics shell page with those values in its query string. Loading happens once per
 * instance. When the application goes inactive, the view is closed through CloseView if that
 * delegate is set.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows;
using EO.Extensions;
using EO.WebEngine;
using EO.Wpf;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Microsoft.Practices.Prism.ViewModel;
using Unity;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Infrastructure.Proxy;
using Infrastructure.Client;
using Pharmacy.DataContract.Common;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity.InterceptionExtension;
using Pharmacy.Presentation.ViewModel.Interface;


namespace Pharmacy.Presentation.ViewModel
{
	public class HelpViewModel : CompositeViewModel
	{

        public WebControl BrowserViewModel { get; set; }
        public CloseViewDelegate CloseView;
        public delegate void CloseViewDelegate();

		/// <summary>
		/// Set after the first load so any later OnLoad call does nothing.
		/// </summary>
		private bool _loaded;

		#region Constructor

		public HelpViewModel( )
		{
			_loaded = false;
			EventManager.Subscribe<ApplicationInactiveEvent>(OnApplicationInactiveEvent);
			EoWebBrowserExtension.InitializeEoBrowser();
        }

		#endregion

		#region Private
		private string BuildRequestQuery(out string basePath, out string version, out string language, out string province)
		{
			// With no signed-in user, the base URL comes from the user context manager instead of
			// the application configuration.
			if (ViewModelFactory.ApplicationContext.ActiveUser == null)
			{
                basePath = ViewModelFactory.UserContextManager.CyvivexHelpUrl;
			}
			else
			{
				basePath = ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.CyvivexHelpUrl);
			}
			var uriBuilder = new UriBuilder(basePath);

            version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
 		    // A product version with a suffix, such as 2.3.1-beta, loses the suffix and is cut to
 		    // major.minor, giving 2.3. Without a suffix, a version starting with 1.0.0 becomes
 		    // 1.0.0 and any other version is kept whole.
 		    var versionMarkerPosition = version.IndexOf('-');
            if (versionMarkerPosition > -1)
            {
                version = version.Substring(0, versionMarkerPosition);
                var splitVersion = version.Split('.');
                if (splitVersion.Length >= 3)
                {
                    version = splitVersion[0] + "." + splitVersion[1];
                }
            }
            else if(version.StartsWith("1.0.0"))
            {
                version = "1.0.0";
            }
			
            language = EnumHelper<SoftwareLanguage>.GetEnumDescription(SoftwareLanguageDictionary.ConvertToSoftwareLanguage(Thread.CurrentThread.CurrentUICulture));
			// Ontario is used when no user is signed in.
			province = EnumHelper<EnumCanadaProvince>.GetEnumDescription((ViewModelFactory.ApplicationContext.ActiveUser == null) ? EnumCanadaProvince.Ontario : ViewModelFactory.ApplicationContext.ActiveProvince);
			// Version, language and province are added to the URL path; OnLoad ignores the
			// returned URL and uses only the out values.
			uriBuilder.Path = Path.Combine(uriBuilder.Path, version, language, province);

			return uriBuilder.ToString();
		}
		
		#endregion

		#region Override
		protected override void OnLoad()
		{
			if (_loaded)
				return;
			string baseUrl, version, language, province;
			BuildRequestQuery(out baseUrl, out version, out language, out province);

			string pharmacyId = (ViewModelFactory.ApplicationContext.ActiveUser == null) ? string.Empty : ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.PharmacyId);
			string serverName = null;
			String workstationNumber = null;
			string bannerId = (ViewModelFactory.ApplicationContext.ActiveUser == null) ? string.Empty : ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.BannerId);

            try
            {
                // Every file in the Cookies special folder is deleted; the first error stops the
                // remaining deletes and is ignored.
                var cachefilelist = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Cookies));
                foreach (var path in cachefilelist)
                {
                    File.Delete(path);
                }
            }
            catch { }
            
			// serverName and workstationNumber are null, so their parameters go out with empty
			// values.
			string queryString = Path.Combine(baseUrl, version, "Analytics", "AnalyticsShell.html") + 
									"?baseUrl=" + baseUrl + "&language=" + language + "&province=" + province + "&pharmacy=" +pharmacyId +
									"&version=" + version + "&server=" + serverName + "&workstation=" + workstationNumber + "&banner=" + bannerId;
			BrowserViewModel.WebView.LoadUrlAsync(queryString);
			_loaded = true;
		}
		#endregion

		#region Event Handler
		private void OnApplicationInactiveEvent(ApplicationInactiveEvent e)
		{
			// Closing happens only when a view has set CloseView.
			if (CloseView != null)
				CloseView();
		}
		#endregion
	}
}
