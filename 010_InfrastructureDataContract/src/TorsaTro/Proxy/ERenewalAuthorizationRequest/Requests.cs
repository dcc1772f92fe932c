namespace Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest
{
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class DeclineConsentRequest
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=1)]
        public string ConsentOID;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=2)]
        public string RequestOID;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=3)]
        public string Comments;
        
        public DeclineConsentRequest()
        {
        }
        
        public DeclineConsentRequest(UserToken UserToken, string ConsentOID, string RequestOID, string Comments)
        {
            this.UserToken = UserToken;
            this.ConsentOID = ConsentOID;
            this.RequestOID = RequestOID;
            this.Comments = Comments;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class DeclineErarRequest
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=1)]
        public string ErarOID;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=2)]
        public string PhysicianLicense;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=3)]
        public string Comment;
        
        public DeclineErarRequest()
        {
        }
        
        public DeclineErarRequest(UserToken UserToken, string ErarOID, string PhysicianLicense, string Comment)
        {
            this.UserToken = UserToken;
            this.ErarOID = ErarOID;
            this.PhysicianLicense = PhysicianLicense;
            this.Comment = Comment;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetErarRequest
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=1)]
        public string ErarOID;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=2)]
        public eErarExtendedInfo ExtendedInfo;
        
        public GetErarRequest()
        {
        }
        
        public GetErarRequest(UserToken UserToken, string ErarOID, eErarExtendedInfo ExtendedInfo)
        {
            this.UserToken = UserToken;
            this.ErarOID = ErarOID;
            this.ExtendedInfo = ExtendedInfo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class ListErarRequest
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=1)]
        public FilterErars FilterErars;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=2)]
        public eErarExtendedInfo ExtendedInfo;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=3)]
        public Paging Paging;
        
        public ListErarRequest()
        {
        }
        
        public ListErarRequest(UserToken UserToken, FilterErars FilterErars, eErarExtendedInfo ExtendedInfo, Paging Paging)
        {
            this.UserToken = UserToken;
            this.FilterErars = FilterErars;
            this.ExtendedInfo = ExtendedInfo;
            this.Paging = Paging;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class CloseErarRequest
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=1)]
        public string ErarOID;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=2)]
        public string Comment;
        
        public CloseErarRequest()
        {
        }
        
        public CloseErarRequest(UserToken UserToken, string ErarOID, string Comment)
        {
            this.UserToken = UserToken;
            this.ErarOID = ErarOID;
            this.Comment = Comment;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class SetPrescriptionIsRenewedRequest
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=1)]
        public string ErarOID;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=2)]
        public string PrescriptionOID;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=3)]
        public string PharmacyNewPrescriptionOID;
        
        public SetPrescriptionIsRenewedRequest()
        {
        }
        
        public SetPrescriptionIsRenewedRequest(UserToken UserToken, string ErarOID, string PrescriptionOID, string PharmacyNewPrescriptionOID)
        {
            this.UserToken = UserToken;
            this.ErarOID = ErarOID;
            this.PrescriptionOID = PrescriptionOID;
            this.PharmacyNewPrescriptionOID = PharmacyNewPrescriptionOID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class SignErarRequest
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=1)]
        public string ErarOID;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=2)]
        public string Signature;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=3)]
        public string CertificateId;
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=4)]
        public short Version;
        
        public SignErarRequest()
        {
        }
        
        public SignErarRequest(UserToken UserToken, string ErarOID, string Signature, string CertificateId, short Version)
        {
            this.UserToken = UserToken;
            this.ErarOID = ErarOID;
            this.Signature = Signature;
            this.CertificateId = CertificateId;
            this.Version = Version;
        }
    }
}
