using Infrastructure.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.Presentation.Context;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.ViewportManager
{
	/// <summary>
	///     View factory to get view from canada province and view identifier type
	/// </summary>
	public class ViewFactory : IViewFactory
	{
		private readonly IRegionManager _regionManager;
		private readonly IApplicationContext _applicationContext;
		/// <summary>
		/// Keys combine the view identifier with either a province or a fast access mode.
		/// </summary>
		private readonly Dictionary<string, ViewProperties> _viewDefinitionCollection;

		public ViewFactory(IRegionManager regionManager, IApplicationContext applicationContext)
		{
			_regionManager = regionManager;
			_applicationContext = applicationContext;
			_viewDefinitionCollection = new Dictionary<string, ViewProperties>();
		}

		/// <summary>
		///     Register a modal view
		/// </summary>
		/// <param name="properties">view registry information</param>
		public void RegisterModalView(ViewProperties properties)
		{
			// Modal views are never placed in a region, so this only records them for lookup.
			RegisterView(false, properties);
		}

		/// <summary>
		/// Allow to register a view in the collection reprensenting all the view that can be called in the system
		/// </summary>
		/// <param name="registerInRegionManager">If the method will also register the view properties information (region, view) in the region manager</param>
		/// <param name="properties">Information of the view to register</param>
		public void RegisterView(bool registerInRegionManager, ViewProperties properties)
		{
			// Generate key representing the view and generate a exception if the key already exist
			string key = GenerateKey(properties);
			// Each province or fast access mode and view pair may be registered once. A duplicate
			// throws instead of being overwritten.
			if (_viewDefinitionCollection.ContainsKey(key))
				throw new ArgumentException(string.Format("{0} registry is already exist in the collection.  Review registration flow for ViewFactory.", key));
			_viewDefinitionCollection.Add(key, properties);

			// ModalView can not be register within the normal view region
			if (properties is ModalViewProperties) return;
			if (!registerInRegionManager) return;

			// Register normal view within the region manager
			_regionManager.RegisterViewWithRegion(properties.RegionName, properties.ViewType);
		}

		public ViewProperties GetViewProperties(ViewportViews viewIdentifier)
		{

			// The fast access view is looked up by mode. Other views use the active province, or
			// AllProvinceExceptQuebec when there is no active user.
			var key = viewIdentifier == ViewportViews.FastUserAccessView
				? GenerateKey(_applicationContext.FastUserAccessMode, viewIdentifier)
				: GenerateKey(_applicationContext.ActiveUser == null ? EnumCanadaProvince.AllProvinceExceptQuebec : _applicationContext.ActiveProvince, viewIdentifier);

			if (_viewDefinitionCollection.ContainsKey(key))
			{
				return _viewDefinitionCollection[key];
			}

			// Falls back to the province-independent registration. Returns null when neither key
			// exists.
			key = GenerateKey(EnumCanadaProvince.None, viewIdentifier);

			if (!_viewDefinitionCollection.ContainsKey(key))
			{
				return null;
			}

			return _viewDefinitionCollection[key];
		}

		public ViewportViews GetViewIdentifierForWorkflow(IWorkflowDataContext workflow)
		{
			var registeredViews = _viewDefinitionCollection.Where(keyValuePair =>
				keyValuePair.Value.IsProcessThisWorkflow != null
				&& keyValuePair.Value.IsProcessThisWorkflow(workflow)).ToList();

			// The first matching view is returned, and dictionary order decides which one wins if
			// several match.
			if (registeredViews.Any()) return registeredViews.First().Value.ViewIdentifierType;

			return ViewportViews.None;
		}

		private static string GenerateKey(ViewProperties properties)
		{
			// Properties with a fast access mode are keyed by that mode and their province is
			// ignored.
			return !properties.FastUserAccess.HasValue
				? GenerateKey(properties.Province, properties.ViewIdentifierType)
				: GenerateKey(properties.FastUserAccess.GetValueOrDefault(), properties.ViewIdentifierType);
		}

		private static string GenerateKey(FastUserAccess fastUserAccess, ViewportViews viewIdentifier)
		{
			return TypeIdentifier.GetIdentifier(viewIdentifier.ToString(), fastUserAccess);
		}

		private static string GenerateKey(EnumCanadaProvince province, ViewportViews viewIdentifier)
		{
			return TypeIdentifier.GetIdentifier(viewIdentifier.ToString(), province);
		}


	}
}
