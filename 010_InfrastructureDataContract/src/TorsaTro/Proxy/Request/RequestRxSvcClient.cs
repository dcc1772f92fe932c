namespace Infrastructure.DataContract.TorsaTro.Proxy.Request {
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RequestRxSvcClient : System.ServiceModel.ClientBase<IRequestRxSvc>, IRequestRxSvc, ITorsaTroRequestRxChannel, ITorsaTroChannel {
        
        public RequestRxSvcClient() {
        }
        public RequestRxSvcClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public RequestRxSvcClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RequestRxSvcClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RequestRxSvcClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddRxResponse Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc.Add(AddRxRequest request) {
            return base.Channel.Add(request);
        }
        
        public string Add(ref UserToken UserToken, string PatientOID, Infrastructure.DataContract.TorsaTro.Proxy.Request.RxNewRequest RxNewRequest, int RequestType) {
            Infrastructure.DataContract.TorsaTro.Proxy.Request.AddRxRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Request.AddRxRequest();
            inValue.UserToken = UserToken;
            inValue.PatientOID = PatientOID;
            inValue.RxNewRequest = RxNewRequest;
            inValue.RequestType = RequestType;
            Infrastructure.DataContract.TorsaTro.Proxy.Request.AddRxResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc)(this)).Add(inValue);
            UserToken = retVal.UserToken;
            return retVal.RequestOid;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetNewRxResponse Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc.GetNew(GetNewRxRequest request) {
            return base.Channel.GetNew(request);
        }
        
        public long[] GetNew(ref UserToken UserToken, out long[] UnsubscribeRequests, out long[] RenewalAuthorizationRequests, out long[] PaymentRequests, out long[] IvrRequests, out long[] PublicRequests) {
            Infrastructure.DataContract.TorsaTro.Proxy.Request.GetNewRxRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Request.GetNewRxRequest();
            inValue.UserToken = UserToken;
            Infrastructure.DataContract.TorsaTro.Proxy.Request.GetNewRxResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc)(this)).GetNew(inValue);
            UserToken = retVal.UserToken;
            UnsubscribeRequests = retVal.UnsubscribeRequests;
            RenewalAuthorizationRequests = retVal.RenewalAuthorizationRequests;
            PaymentRequests = retVal.PaymentRequests;
            IvrRequests = retVal.IvrRequests;
            PublicRequests = retVal.PublicRequests;
            return retVal.Requests;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRxResponse Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc.Get(GetRxRequest request) {
            return base.Channel.Get(request);
        }
        
        public Infrastructure.DataContract.TorsaTro.Proxy.Request.RxRequest Get(ref UserToken UserToken, long RequestId) {
            Infrastructure.DataContract.TorsaTro.Proxy.Request.GetRxRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Request.GetRxRequest();
            inValue.UserToken = UserToken;
            inValue.RequestId = RequestId;
            Infrastructure.DataContract.TorsaTro.Proxy.Request.GetRxResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc)(this)).Get(inValue);
            UserToken = retVal.UserToken;
            return retVal.RxRequest;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AcknowledgeRxResponse Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc.Acknowledge(AcknowledgeRxRequest request) {
            return base.Channel.Acknowledge(request);
        }
        
        public void Acknowledge(ref UserToken UserToken, long RequestId) {
            Infrastructure.DataContract.TorsaTro.Proxy.Request.AcknowledgeRxRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Request.AcknowledgeRxRequest();
            inValue.UserToken = UserToken;
            inValue.RequestId = RequestId;
            Infrastructure.DataContract.TorsaTro.Proxy.Request.AcknowledgeRxResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc)(this)).Acknowledge(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AcceptRxResponse Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc.Accept(AcceptRxRequest request) {
            return base.Channel.Accept(request);
        }

        public void Accept(ref UserToken UserToken, long RequestId, string PrescriptionOID, System.DateTime TransactionDate, Infrastructure.DataContract.TorsaTro.Proxy.Request.RxPrescription Prescription) {
            Infrastructure.DataContract.TorsaTro.Proxy.Request.AcceptRxRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Request.AcceptRxRequest();
            inValue.UserToken = UserToken;
            inValue.RequestId = RequestId;
            inValue.PrescriptionOID = PrescriptionOID;
            inValue.TransactionDate = TransactionDate;
            inValue.Prescription = Prescription;
            Infrastructure.DataContract.TorsaTro.Proxy.Request.AcceptRxResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc)(this)).Accept(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeclineRxResponse Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc.Decline(DeclineRxRequest request) {
            return base.Channel.Decline(request);
        }
        
        public void Decline(ref UserToken UserToken, long RequestId, string PrescriptionOID, System.DateTime TransactionDate, string Comments) {
            Infrastructure.DataContract.TorsaTro.Proxy.Request.DeclineRxRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Request.DeclineRxRequest();
            inValue.UserToken = UserToken;
            inValue.RequestId = RequestId;
            inValue.PrescriptionOID = PrescriptionOID;
            inValue.TransactionDate = TransactionDate;
            inValue.Comments = Comments;
            Infrastructure.DataContract.TorsaTro.Proxy.Request.DeclineRxResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc)(this)).Decline(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ExpireRxResponse Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc.Expire(ExpireRxRequest request) {
            return base.Channel.Expire(request);
        }
        
        public void Expire(ref UserToken UserToken, long RequestId, string PrescriptionOID, System.DateTime TransactionDate, string Comments) {
            Infrastructure.DataContract.TorsaTro.Proxy.Request.ExpireRxRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Request.ExpireRxRequest();
            inValue.UserToken = UserToken;
            inValue.RequestId = RequestId;
            inValue.PrescriptionOID = PrescriptionOID;
            inValue.TransactionDate = TransactionDate;
            inValue.Comments = Comments;
            Infrastructure.DataContract.TorsaTro.Proxy.Request.ExpireRxResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc)(this)).Expire(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListRxResponse Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc.List(ListRxRequest request) {
            return base.Channel.List(request);
        }
        
        public Infrastructure.DataContract.TorsaTro.Proxy.Request.RxListRequests List(ref UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Request.RequestStateWrapper RequestStateWrapper, System.DateTime DateFilter, string PatientOID, Paging Paging) {
            Infrastructure.DataContract.TorsaTro.Proxy.Request.ListRxRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Request.ListRxRequest();
            inValue.UserToken = UserToken;
            inValue.RequestStateWrapper = RequestStateWrapper;
            inValue.DateFilter = DateFilter;
            inValue.PatientOID = PatientOID;
            inValue.Paging = Paging;
            Infrastructure.DataContract.TorsaTro.Proxy.Request.ListRxResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc)(this)).List(inValue);
            UserToken = retVal.UserToken;
            return retVal.ListRequests;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListCountRxResponse Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc.ListCount(ListCountRxRequest request) {
            return base.Channel.ListCount(request);
        }
        
        public int ListCount(ref UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Request.RequestStateWrapper RequestStateWrapper, System.DateTime DateFilter, string PatientOID) {
            Infrastructure.DataContract.TorsaTro.Proxy.Request.ListCountRxRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Request.ListCountRxRequest();
            inValue.UserToken = UserToken;
            inValue.RequestStateWrapper = RequestStateWrapper;
            inValue.DateFilter = DateFilter;
            inValue.PatientOID = PatientOID;
            Infrastructure.DataContract.TorsaTro.Proxy.Request.ListCountRxResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc)(this)).ListCount(inValue);
            UserToken = retVal.UserToken;
            return retVal.Count;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRequestResponse Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc.GetRequest(GetRequestRequest request) {
            return base.Channel.GetRequest(request);
        }
        
        public Infrastructure.DataContract.TorsaTro.Proxy.Request.RxRequest GetRequest(ref UserToken UserToken, string RequestOID) {
            Infrastructure.DataContract.TorsaTro.Proxy.Request.GetRequestRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Request.GetRequestRequest();
            inValue.UserToken = UserToken;
            inValue.RequestOID = RequestOID;
            Infrastructure.DataContract.TorsaTro.Proxy.Request.GetRequestResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc)(this)).GetRequest(inValue);
            UserToken = retVal.UserToken;
            return retVal.Request;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AcceptUnsubscribeResponse Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc.AcceptUnsubscribe(AcceptUnsubscribeRequest request) {
            return base.Channel.AcceptUnsubscribe(request);
        }
        
        public void AcceptUnsubscribe(ref UserToken UserToken, long RequestId) {
            Infrastructure.DataContract.TorsaTro.Proxy.Request.AcceptUnsubscribeRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Request.AcceptUnsubscribeRequest();
            inValue.UserToken = UserToken;
            inValue.RequestId = RequestId;
            Infrastructure.DataContract.TorsaTro.Proxy.Request.AcceptUnsubscribeResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc)(this)).AcceptUnsubscribe(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUnsubscribeResponse Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc.GetUnsubscribe(GetUnsubscribeRequest request) {
            return base.Channel.GetUnsubscribe(request);
        }
        
        public Infrastructure.DataContract.TorsaTro.Proxy.Request.RequestUnsubscribe GetUnsubscribe(ref UserToken UserToken, long RequestId) {
            Infrastructure.DataContract.TorsaTro.Proxy.Request.GetUnsubscribeRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Request.GetUnsubscribeRequest();
            inValue.UserToken = UserToken;
            inValue.RequestId = RequestId;
            Infrastructure.DataContract.TorsaTro.Proxy.Request.GetUnsubscribeResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc)(this)).GetUnsubscribe(inValue);
            UserToken = retVal.UserToken;
            return retVal.RequestUnsubscribe;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ConditionalAcceptRxResponse Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc.ConditionalAccept(ConditionalAcceptRxRequest request) {
            return base.Channel.ConditionalAccept(request);
        }
        
        public void ConditionalAccept(ref UserToken UserToken, long RequestId, string PrescriptionOID, System.DateTime TransactionDate, string Comments) {
            Infrastructure.DataContract.TorsaTro.Proxy.Request.ConditionalAcceptRxRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Request.ConditionalAcceptRxRequest();
            inValue.UserToken = UserToken;
            inValue.RequestId = RequestId;
            inValue.PrescriptionOID = PrescriptionOID;
            inValue.TransactionDate = TransactionDate;
            inValue.Comments = Comments;
            Infrastructure.DataContract.TorsaTro.Proxy.Request.ConditionalAcceptRxResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc)(this)).ConditionalAccept(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPaymentResponse Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc.GetPayment(GetPaymentRequest request) {
            return base.Channel.GetPayment(request);
        }
        
        public Infrastructure.DataContract.TorsaTro.Proxy.Request.Payment GetPayment(ref UserToken UserToken, long RequestId, out string PatientOID) {
            Infrastructure.DataContract.TorsaTro.Proxy.Request.GetPaymentRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Request.GetPaymentRequest();
            inValue.UserToken = UserToken;
            inValue.RequestId = RequestId;
            Infrastructure.DataContract.TorsaTro.Proxy.Request.GetPaymentResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc)(this)).GetPayment(inValue);
            UserToken = retVal.UserToken;
            PatientOID = retVal.PatientOID;
            return retVal.Payment;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListBaseResponse Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc.ListRequest(ListBaseRequest request) {
            return base.Channel.ListRequest(request);
        }
        
        public Infrastructure.DataContract.TorsaTro.Proxy.Request.BaseRequests ListRequest(ref UserToken UserToken, int RequestState, string PatientOID, bool IncludeUnsubscribe, string RxNumber, OrderValues OrderValues, Paging Paging) {
            Infrastructure.DataContract.TorsaTro.Proxy.Request.ListBaseRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Request.ListBaseRequest();
            inValue.UserToken = UserToken;
            inValue.RequestState = RequestState;
            inValue.PatientOID = PatientOID;
            inValue.IncludeUnsubscribe = IncludeUnsubscribe;
            inValue.RxNumber = RxNumber;
            inValue.OrderValues = OrderValues;
            inValue.Paging = Paging;
            Infrastructure.DataContract.TorsaTro.Proxy.Request.ListBaseResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc)(this)).ListRequest(inValue);
            UserToken = retVal.UserToken;
            return retVal.BaseRequests;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListCountBaseResponse Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc.ListRequestCount(ListCountBaseRequest request) {
            return base.Channel.ListRequestCount(request);
        }
        
        public int ListRequestCount(ref UserToken UserToken, int RequestState, string PatientOID, bool IncludeUnsubscribe, bool NoDrillDown) {
            Infrastructure.DataContract.TorsaTro.Proxy.Request.ListCountBaseRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Request.ListCountBaseRequest();
            inValue.UserToken = UserToken;
            inValue.RequestState = RequestState;
            inValue.PatientOID = PatientOID;
            inValue.IncludeUnsubscribe = IncludeUnsubscribe;
            inValue.NoDrillDown = NoDrillDown;
            Infrastructure.DataContract.TorsaTro.Proxy.Request.ListCountBaseResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc)(this)).ListRequestCount(inValue);
            UserToken = retVal.UserToken;
            return retVal.Count;
        }

        public Infrastructure.DataContract.Enum.TorsaTroModule Module {
            get {
                return Infrastructure.DataContract.Enum.TorsaTroModule.Request;
            }
        }
    }
}
