/*
 * Builds view descriptors for modal windows, one per province, through the base ViewProperties
 * constructor. The constructor is private, so callers must use these factories, and TViewType must
 * derive from Window.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Pharmacy.Presentation.ViewportManager
{
    /// <summary>
    /// Encapsulate the view properties of a modal view
    /// </summary>
    public class ModalViewProperties : ViewProperties
    {
        private ModalViewProperties(ViewportViews viewIdentifierType, EnumCanadaProvince province, Type viewType)
            : base(viewIdentifierType, province, viewType)
        {
        }

        public static ModalViewProperties CreateInstance<TViewType>(ViewportViews viewIdentifierType, EnumCanadaProvince province = EnumCanadaProvince.None)
            where TViewType : Window
        {
            // The one-province call wraps its province in a one-element array and reuses the
            // collection overload, so First always finds exactly one descriptor.
            return CreateInstance<TViewType>(viewIdentifierType, new[] {province}).First();
        }

        public static ModalViewProperties[] CreateInstance<TViewType>(ViewportViews viewIdentifierType, IEnumerable<EnumCanadaProvince> provinceCollection)
            where TViewType : Window
        {
            // An empty collection gives an empty array, and a repeated province gives repeated
            // descriptors.
            return provinceCollection
                .Select(province => new ModalViewProperties(viewIdentifierType, province, typeof(TViewType)))
                .ToArray();
        }
    }
}
