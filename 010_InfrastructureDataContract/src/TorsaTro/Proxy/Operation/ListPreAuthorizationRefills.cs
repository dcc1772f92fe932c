namespace Infrastructure.DataContract.TorsaTro.Proxy.Operation
{

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ListPreAuthorizationRefillsRequest
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=1)]
        public PreAuthorizationRefillsFilter Filter;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=2)]
        public int ExtendedInfo;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=3)]
        public SearchValues SearchValues;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=4)]
        public Paging Paging;

        public ListPreAuthorizationRefillsRequest()
        {
        }

        public ListPreAuthorizationRefillsRequest(UserToken UserToken, PreAuthorizationRefillsFilter Filter, int ExtendedInfo, SearchValues SearchValues, Paging Paging)
        {
            this.UserToken = UserToken;
            this.Filter = Filter;
            this.ExtendedInfo = ExtendedInfo;
            this.SearchValues = SearchValues;
            this.Paging = Paging;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ListPreAuthorizationRefillsCountRequest
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=1)]
        public PreAuthorizationRefillsFilter Filter;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=2)]
        public SearchValues SearchValues;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=3)]
        public bool NoDrillDown;

        public ListPreAuthorizationRefillsCountRequest()
        {
        }

        public ListPreAuthorizationRefillsCountRequest(UserToken UserToken, PreAuthorizationRefillsFilter Filter, SearchValues SearchValues, bool NoDrillDown)
        {
            this.UserToken = UserToken;
            this.Filter = Filter;
            this.SearchValues = SearchValues;
            this.NoDrillDown = NoDrillDown;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdatePreAuthorizationRefillsRequest
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=1)]
        public string OID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=2)]
        public System.Nullable<short> RefillStatus;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=3)]
        public System.Nullable<bool> Called;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=4)]
        public string Comments;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=5)]
        public System.Nullable<short> ReleaseMode;

        public UpdatePreAuthorizationRefillsRequest()
        {
        }

        public UpdatePreAuthorizationRefillsRequest(UserToken UserToken, string OID, System.Nullable<short> RefillStatus, System.Nullable<bool> Called, string Comments, System.Nullable<short> ReleaseMode)
        {
            this.UserToken = UserToken;
            this.OID = OID;
            this.RefillStatus = RefillStatus;
            this.Called = Called;
            this.Comments = Comments;
            this.ReleaseMode = ReleaseMode;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdatePreAuthorizationRequest
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=1)]
        public PreAuthorizationPatient PreAuthorizationPatient;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=2)]
        public PreAuthorizationPrescriptions PreAuthorizationPrescriptions;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=3)]
        public OperationalEvent OperationalEvent;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rxservice.example/Operation/2012/08", Order=4)]
        public Pharmacy Pharmacy;

        public UpdatePreAuthorizationRequest()
        {
        }

        public UpdatePreAuthorizationRequest(UserToken UserToken, PreAuthorizationPatient PreAuthorizationPatient, PreAuthorizationPrescriptions PreAuthorizationPrescriptions, OperationalEvent OperationalEvent, Pharmacy Pharmacy)
        {
            this.UserToken = UserToken;
            this.PreAuthorizationPatient = PreAuthorizationPatient;
            this.PreAuthorizationPrescriptions = PreAuthorizationPrescriptions;
            this.OperationalEvent = OperationalEvent;
            this.Pharmacy = Pharmacy;
        }
    }
}
