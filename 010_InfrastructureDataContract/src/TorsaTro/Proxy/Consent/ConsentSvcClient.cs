using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.TorsaTro;
using Infrastructure.DataContract.TorsaTro.Proxy.Consent;
namespace Infrastructure.DataContract.TorsaTro.Proxy.Consent {
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ConsentSvcClient : System.ServiceModel.ClientBase<IConsentSvc>, IConsentSvc, ITorsaTroConsentChannel, ITorsaTroChannel {

        public TorsaTroModule Module {
            get {
                return Infrastructure.DataContract.Enum.TorsaTroModule.Consent;
            }
        }

        public ConsentSvcClient() {
        }

        public ConsentSvcClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public ConsentSvcClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public ConsentSvcClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public ConsentSvcClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetMelvoNiaConsentResponse IConsentSvc.GetMelvoNia(GetMelvoNiaConsentRequest request) {
            return base.Channel.GetMelvoNia(request);
        }

        public ConsentStatuses GetMelvoNia(ref UserToken UserToken) {
            GetMelvoNiaConsentRequest inValue = new GetMelvoNiaConsentRequest();
            inValue.UserToken = UserToken;
            GetMelvoNiaConsentResponse retVal = ((IConsentSvc)(this)).GetMelvoNia(inValue);
            UserToken = retVal.UserToken;
            return retVal.Consents;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetConsentResponse IConsentSvc.GetConsent(GetConsentRequest request) {
            return base.Channel.GetConsent(request);
        }

        public Consent GetConsent(ref UserToken UserToken, ConsentType ConsentCode) {
            GetConsentRequest inValue = new GetConsentRequest();
            inValue.UserToken = UserToken;
            inValue.ConsentCode = ConsentCode;
            GetConsentResponse retVal = ((IConsentSvc)(this)).GetConsent(inValue);
            UserToken = retVal.UserToken;
            return retVal.Consent;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetListConsentResponse IConsentSvc.GetList(GetListConsentRequest request) {
            return base.Channel.GetList(request);
        }

        public ConsentStatuses GetList(ref UserToken UserToken) {
            GetListConsentRequest inValue = new GetListConsentRequest();
            inValue.UserToken = UserToken;
            GetListConsentResponse retVal = ((IConsentSvc)(this)).GetList(inValue);
            UserToken = retVal.UserToken;
            return retVal.Consents;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        SubscribeConsentResponse IConsentSvc.Subscribe(SubscribeConsentRequest request) {
            return base.Channel.Subscribe(request);
        }

        public void Subscribe(ref UserToken UserToken, int[] ConsentIds) {
            SubscribeConsentRequest inValue = new SubscribeConsentRequest();
            inValue.UserToken = UserToken;
            inValue.ConsentIds = ConsentIds;
            SubscribeConsentResponse retVal = ((IConsentSvc)(this)).Subscribe(inValue);
            UserToken = retVal.UserToken;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        UnsubscribeConsentResponse IConsentSvc.Unsubscribe(UnsubscribeConsentRequest request) {
            return base.Channel.Unsubscribe(request);
        }

        public void Unsubscribe(ref UserToken UserToken, int[] ConsentIds, eProfileReplicationOperation ProfileReplication, eUnsubscribeReason ReasonCode, string PatientOID) {
            UnsubscribeConsentRequest inValue = new UnsubscribeConsentRequest();
            inValue.UserToken = UserToken;
            inValue.ConsentIds = ConsentIds;
            inValue.ProfileReplication = ProfileReplication;
            inValue.ReasonCode = ReasonCode;
            inValue.PatientOID = PatientOID;
            UnsubscribeConsentResponse retVal = ((IConsentSvc)(this)).Unsubscribe(inValue);
            UserToken = retVal.UserToken;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetUserConsentResponse IConsentSvc.GetUserConsent(GetUserConsentRequest request) {
            return base.Channel.GetUserConsent(request);
        }

        public UserConsent GetUserConsent(ref UserToken UserToken, string OID, int ExtendedInfo) {
            GetUserConsentRequest inValue = new GetUserConsentRequest();
            inValue.UserToken = UserToken;
            inValue.OID = OID;
            inValue.ExtendedInfo = ExtendedInfo;
            GetUserConsentResponse retVal = ((IConsentSvc)(this)).GetUserConsent(inValue);
            UserToken = retVal.UserToken;
            return retVal.UserConsent;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ListUserConsentResponse IConsentSvc.ListUserConsent(ListUserConsentRequest request) {
            return base.Channel.ListUserConsent(request);
        }

        public UserConsent[] ListUserConsent(ref UserToken UserToken, UserConsentFilter Filter, SearchValue[] SearchValues, int ExtendedInfo, Paging Paging) {
            ListUserConsentRequest inValue = new ListUserConsentRequest();
            inValue.UserToken = UserToken;
            inValue.Filter = Filter;
            inValue.SearchValues = SearchValues;
            inValue.ExtendedInfo = ExtendedInfo;
            inValue.Paging = Paging;
            ListUserConsentResponse retVal = ((IConsentSvc)(this)).ListUserConsent(inValue);
            UserToken = retVal.UserToken;
            return retVal.UserConsents;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ListUserConsentCountResponse IConsentSvc.ListUserConsentCount(ListUserConsentCountRequest request) {
            return base.Channel.ListUserConsentCount(request);
        }

        public int ListUserConsentCount(ref UserToken UserToken, UserConsentFilter Filter, SearchValue[] SearchValues) {
            ListUserConsentCountRequest inValue = new ListUserConsentCountRequest();
            inValue.UserToken = UserToken;
            inValue.Filter = Filter;
            inValue.SearchValues = SearchValues;
            ListUserConsentCountResponse retVal = ((IConsentSvc)(this)).ListUserConsentCount(inValue);
            UserToken = retVal.UserToken;
            return retVal.Count;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        AddUserConsentResponse IConsentSvc.AddUserConsent(AddUserConsentRequest request) {
            return base.Channel.AddUserConsent(request);
        }

        public void AddUserConsent(ref UserToken UserToken, UserConsent UserConsent) {
            AddUserConsentRequest inValue = new AddUserConsentRequest();
            inValue.UserToken = UserToken;
            inValue.UserConsent = UserConsent;
            AddUserConsentResponse retVal = ((IConsentSvc)(this)).AddUserConsent(inValue);
            UserToken = retVal.UserToken;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        DeleteUserConsentResponse IConsentSvc.DeleteUserConsent(DeleteUserConsentRequest request) {
            return base.Channel.DeleteUserConsent(request);
        }

        public void DeleteUserConsent(ref UserToken UserToken, string OID) {
            DeleteUserConsentRequest inValue = new DeleteUserConsentRequest();
            inValue.UserToken = UserToken;
            inValue.OID = OID;
            DeleteUserConsentResponse retVal = ((IConsentSvc)(this)).DeleteUserConsent(inValue);
            UserToken = retVal.UserToken;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        UpdateUserConsentResponse IConsentSvc.UpdateUserConsent(UpdateUserConsentRequest request) {
            return base.Channel.UpdateUserConsent(request);
        }

        public void UpdateUserConsent(ref UserToken UserToken, UserConsent UserConsent) {
            UpdateUserConsentRequest inValue = new UpdateUserConsentRequest();
            inValue.UserToken = UserToken;
            inValue.UserConsent = UserConsent;
            UpdateUserConsentResponse retVal = ((IConsentSvc)(this)).UpdateUserConsent(inValue);
            UserToken = retVal.UserToken;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetUserConsentFormResponse IConsentSvc.GetUserConsentForm(GetUserConsentFormRequest request) {
            return base.Channel.GetUserConsentForm(request);
        }

        public UserConsentForm GetUserConsentForm(ref UserToken UserToken, string OID, int ExtendedInfo) {
            GetUserConsentFormRequest inValue = new GetUserConsentFormRequest();
            inValue.UserToken = UserToken;
            inValue.OID = OID;
            inValue.ExtendedInfo = ExtendedInfo;
            GetUserConsentFormResponse retVal = ((IConsentSvc)(this)).GetUserConsentForm(inValue);
            UserToken = retVal.UserToken;
            return retVal.UserConsentForm;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ListUserConsentFormResponse IConsentSvc.ListUserConsentForm(ListUserConsentFormRequest request) {
            return base.Channel.ListUserConsentForm(request);
        }

        public UserConsentForm[] ListUserConsentForm(ref UserToken UserToken, int ExtendedInfo, Paging Paging, UserConsentFormFilter UserConsentFormFilter) {
            ListUserConsentFormRequest inValue = new ListUserConsentFormRequest();
            inValue.UserToken = UserToken;
            inValue.ExtendedInfo = ExtendedInfo;
            inValue.Paging = Paging;
            inValue.UserConsentFormFilter = UserConsentFormFilter;
            ListUserConsentFormResponse retVal = ((IConsentSvc)(this)).ListUserConsentForm(inValue);
            UserToken = retVal.UserToken;
            return retVal.UserConsentForms;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ListUserConsentFormCountResponse IConsentSvc.ListUserConsentFormCount(ListUserConsentFormCountRequest request) {
            return base.Channel.ListUserConsentFormCount(request);
        }

        public int ListUserConsentFormCount(ref UserToken UserToken, UserConsentFormFilter UserConsentFormFilter) {
            ListUserConsentFormCountRequest inValue = new ListUserConsentFormCountRequest();
            inValue.UserToken = UserToken;
            inValue.UserConsentFormFilter = UserConsentFormFilter;
            ListUserConsentFormCountResponse retVal = ((IConsentSvc)(this)).ListUserConsentFormCount(inValue);
            UserToken = retVal.UserToken;
            return retVal.Count;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        AddUserConsentFormResponse IConsentSvc.AddUserConsentForm(AddUserConsentFormRequest request) {
            return base.Channel.AddUserConsentForm(request);
        }

        public void AddUserConsentForm(ref UserToken UserToken, UserConsentForm UserConsentForm) {
            AddUserConsentFormRequest inValue = new AddUserConsentFormRequest();
            inValue.UserToken = UserToken;
            inValue.UserConsentForm = UserConsentForm;
            AddUserConsentFormResponse retVal = ((IConsentSvc)(this)).AddUserConsentForm(inValue);
            UserToken = retVal.UserToken;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        DeleteUserConsentFormResponse IConsentSvc.DeleteUserConsentForm(DeleteUserConsentFormRequest request) {
            return base.Channel.DeleteUserConsentForm(request);
        }

        public void DeleteUserConsentForm(ref UserToken UserToken, string OID) {
            DeleteUserConsentFormRequest inValue = new DeleteUserConsentFormRequest();
            inValue.UserToken = UserToken;
            inValue.OID = OID;
            DeleteUserConsentFormResponse retVal = ((IConsentSvc)(this)).DeleteUserConsentForm(inValue);
            UserToken = retVal.UserToken;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        UpdateUserConsentFormResponse IConsentSvc.UpdateUserConsentForm(UpdateUserConsentFormRequest request) {
            return base.Channel.UpdateUserConsentForm(request);
        }

        public void UpdateUserConsentForm(ref UserToken UserToken, UserConsentForm UserConsentForm) {
            UpdateUserConsentFormRequest inValue = new UpdateUserConsentFormRequest();
            inValue.UserToken = UserToken;
            inValue.UserConsentForm = UserConsentForm;
            UpdateUserConsentFormResponse retVal = ((IConsentSvc)(this)).UpdateUserConsentForm(inValue);
            UserToken = retVal.UserToken;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        CopyUserConsentFormResponse IConsentSvc.CopyUserConsentForm(CopyUserConsentFormRequest request) {
            return base.Channel.CopyUserConsentForm(request);
        }

        public void CopyUserConsentForm(ref UserToken UserToken, string OriginalUserConsentFormOID, UserConsentForm UserConsentForm) {
            CopyUserConsentFormRequest inValue = new CopyUserConsentFormRequest();
            inValue.UserToken = UserToken;
            inValue.OriginalUserConsentFormOID = OriginalUserConsentFormOID;
            inValue.UserConsentForm = UserConsentForm;
            CopyUserConsentFormResponse retVal = ((IConsentSvc)(this)).CopyUserConsentForm(inValue);
            UserToken = retVal.UserToken;
        }
    }
}
