/*
 * Declares a search-result contract whose four properties are marked as data members, and event
 * arguments that carry a browser instance in a public field.
 */
#region Using Directives

using Infrastructure.DataContract;
using System;
using System.Runtime.Serialization;
    

#endregion

namespace Pharmacy.Presentation.ViewModel.Interface {

    public class ThirdPartyAndCardSearchResultDataContract : DataContractBase
    {
        [DataMember]
        public string ThirdParty { get; set; }

        [DataMember]
        public Guid ThirdPartyUID { get; set; }

        [DataMember]
        public string Card { get; set; }

        [DataMember]
        public Guid CardUID { get; set; }
    }

    public class WebBrowserArgs : System.EventArgs
    {
        public IEoWebBrowser EoWebBrowser;
    }
}
