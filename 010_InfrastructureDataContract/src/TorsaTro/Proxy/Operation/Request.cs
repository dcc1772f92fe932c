namespace Infrastructure.DataContract.TorsaTro.Proxy.Operation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Request", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    [System.Runtime.Serialization.KnownType(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Operation.RxListRequest))]
    [System.Runtime.Serialization.KnownType(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Operation.RefillRxListRequest))]
    [System.Runtime.Serialization.KnownType(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Operation.IvrRxListRequest))]
    [System.Runtime.Serialization.KnownType(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Operation.PublicRxListRequest))]
    [System.Runtime.Serialization.KnownType(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Operation.RxNewRequest))]
    public class Request : Infrastructure.DataContract.TorsaTro.Proxy.Operation.BaseRequest
    {
        private string CommentsField;

        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.RequestDelivery DeliveryField;

        private string EMailField;

        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.eRequestState LastStateField;

        private System.DateTime LastStateDateField;

        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.eMedReleaseMode MedReleaseModeField;

        private string OIDField;

        private string PharmacyContractNumberField;

        private System.DateTime ReleaseDateField;

        private string PhoneField;

        private string MobilePhoneNumberField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Comments
        {
            get
            {
                return this.CommentsField;
            }
            set
            {
                this.CommentsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.RequestDelivery Delivery
        {
            get
            {
                return this.DeliveryField;
            }
            set
            {
                this.DeliveryField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string EMail
        {
            get
            {
                return this.EMailField;
            }
            set
            {
                this.EMailField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.eRequestState LastState
        {
            get
            {
                return this.LastStateField;
            }
            set
            {
                this.LastStateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime LastStateDate
        {
            get
            {
                return this.LastStateDateField;
            }
            set
            {
                this.LastStateDateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.eMedReleaseMode MedReleaseMode
        {
            get
            {
                return this.MedReleaseModeField;
            }
            set
            {
                this.MedReleaseModeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OID
        {
            get
            {
                return this.OIDField;
            }
            set
            {
                this.OIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string PharmacyContractNumber
        {
            get
            {
                return this.PharmacyContractNumberField;
            }
            set
            {
                this.PharmacyContractNumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime ReleaseDate
        {
            get
            {
                return this.ReleaseDateField;
            }
            set
            {
                this.ReleaseDateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string Phone
        {
            get
            {
                return this.PhoneField;
            }
            set
            {
                this.PhoneField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string MobilePhoneNumber
        {
            get
            {
                return this.MobilePhoneNumberField;
            }
            set
            {
                this.MobilePhoneNumberField = value;
            }
        }
    }
}
