using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Interface;
using Unity;
using Unity.Resolution;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Pharmacy.Presentation.ViewportManager
{
    public class ViewProperties
    {
        /// <summary>
        /// Flag values combine bitwise; test membership with a mask equal to the flag, not plain
        /// equality.
        /// </summary>
        [Flags]
        public enum EnumWindowExtraStyle : short
        {
            None = 0x0,
            Popup = 0x1,
            /// <summary>
            /// SingleInstance includes the Popup bit, so any single-instance view is also routed
            /// through the popup path.
            /// </summary>
            SingleInstance = 0x2 | Popup
        }

        /// <summary>
        /// Every optional setting starts empty: no workflow filter, no region, no resolver
        /// overrides, no extra window style, and the Patient button context.
        /// </summary>
        protected ViewProperties(ViewportViews viewIdentifierType, EnumCanadaProvince province, Type viewType)
        {
            Province = province;
            ViewType = viewType;
            ViewIdentifierType = viewIdentifierType;
            IsProcessThisWorkflow = null;
            RegionName = null;
            HasFooter = false;
            OverrideParameters = null;
            WindowExtraStyles = EnumWindowExtraStyle.None;
            ViewContext = ButtonCommandContext.Patient;
        }

        /// <summary>
        /// Fast-access views always carry Alberta as province; only the fast-access mode tells them
        /// apart.
        /// </summary>
        protected ViewProperties(ViewportViews viewIdentifierType, FastUserAccess fastUserAccessMode, Type viewType)
            : this(viewIdentifierType, EnumCanadaProvince.Alberta, viewType)
        {
            FastUserAccess = fastUserAccessMode;
        }

        /// <summary>
        /// Define the xaml type child of Model which is linked to ViewType
        /// This Model is a child of ViewModel that implement IProfessionalServiceModel interface
        /// This property is defined when ViewType is ModalView that implement IProfessionalServiceView
        /// </summary>
        public Type ModelViewType { get; set; }

        /// <summary>
        /// Control can support only one Province. if need more than one use child instead
        /// </summary>
        public EnumCanadaProvince Province { get; private set; }

        /// <summary>
        /// Pharmacist Fast access mode which the view allow 
        /// This is null if the view file do not have implemented the IFastAccess interface.
        /// </summary>
        public Nullable<FastUserAccess> FastUserAccess { get; private set; }

        public Type ViewType { get; private set; }

        public ViewportViews ViewIdentifierType { get; private set; }

        public ButtonCommandContext ViewContext { get; set; }

        public Func<IWorkflowDataContext, bool> IsProcessThisWorkflow { get; set; }

        public Action<object, ViewParameterCollection> InitializeView { get; set; }

        public Func<ViewParameterCollection, ResolverOverride[]> OverrideParameters { get; set; }

        public string Uri { get; set; }

        public string RegionName { get; set; }

        public bool HasFooter { get; set; }

        public EnumWindowExtraStyle WindowExtraStyles { get; set; }
        /// <summary>
        /// When navigating, send the key to display the navigating progress. This key is unique and none sub-navigation use it.
        /// </summary>
        public Guid ParamKey { get; set; }
        public Guid EntityIdentifier { get; set; }

        public static ViewProperties CreateInstance<TViewType>(
            ViewportViews viewIdentifierType,
            EnumCanadaProvince province = EnumCanadaProvince.Alberta,
            string regionName = "ShellViewportRegion") where TViewType : UIElement
        {
            // Wraps the single province in a one-element array, so First() always finds an entry.
            return CreateInstance<TViewType>(viewIdentifierType, new[] { province }, regionName).First();
        }

        public static ViewProperties[] CreateInstance<TViewType>(
            ViewportViews viewIdentifierType,
            IEnumerable<EnumCanadaProvince> provinceCollection,
            string regionName = "ShellViewportRegion") where TViewType : UIElement
        {
            // Builds one separate instance per province, all sharing the view type and region; an
            // empty collection gives an empty array.
            return provinceCollection
                .Select((province) =>
            new ViewProperties(viewIdentifierType, province, typeof(TViewType))
            {
                RegionName = regionName
            }).ToArray();
        }

        public static ViewProperties[] CreateInstance<TViewType>(
            ViewportViews viewIdentifierType,
            IEnumerable<FastUserAccess> fastAccessModeCollection,
            string regionName = "FastUserAccessRegion") where TViewType : UIElement
        {
            // One instance per fast-access mode, each defaulting to the fast-access region rather
            // than the shell region.
            return fastAccessModeCollection.Select(
                fastAccessMode => CreateInstance<TViewType>(viewIdentifierType, fastAccessMode, regionName)
                ).ToArray();
        }

        public static ViewProperties CreateInstance<TViewType>(
            ViewportViews viewIdentifierType,
            FastUserAccess fastAccessMode,
            string regionName = "FastUserAccessRegion") where TViewType : UIElement
        {

            // The region defaults to "FastUserAccessRegion" here, unlike the province overloads,
            // which default to "ShellViewportRegion".
            return new ViewProperties(viewIdentifierType, fastAccessMode, typeof(TViewType) )
            {
                RegionName = regionName
            };
        }

    }
}
