namespace Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest
{
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class AcceptConsentResponse
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public AcceptConsentResponse()
        {
        }
        
        public AcceptConsentResponse(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class AcknowledgeErarRequest
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public AcknowledgeErarRequest()
        {
        }
        
        public AcknowledgeErarRequest(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class AcknowledgeErarResponse
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public AcknowledgeErarResponse()
        {
        }
        
        public AcknowledgeErarResponse(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class AddRARRequest
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public AddRARRequest()
        {
        }
        
        public AddRARRequest(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class AddRARResponse
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public AddRARResponse()
        {
        }
        
        public AddRARResponse(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class CloseErarResponse
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public CloseErarResponse()
        {
        }
        
        public CloseErarResponse(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class CreateErarRequest
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public CreateErarRequest()
        {
        }
        
        public CreateErarRequest(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class CreateErarResponse
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public CreateErarResponse()
        {
        }
        
        public CreateErarResponse(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class DeclineConsentResponse
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public DeclineConsentResponse()
        {
        }
        
        public DeclineConsentResponse(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class DeclineErarResponse
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public DeclineErarResponse()
        {
        }
        
        public DeclineErarResponse(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetErarResponse
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public GetErarResponse()
        {
        }
        
        public GetErarResponse(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetRARRequest
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public GetRARRequest()
        {
        }
        
        public GetRARRequest(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetRARResponse
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public GetRARResponse()
        {
        }
        
        public GetRARResponse(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class ListCountErarRequest
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public ListCountErarRequest()
        {
        }
        
        public ListCountErarRequest(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class ListCountErarResponse
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public ListCountErarResponse()
        {
        }
        
        public ListCountErarResponse(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class ListErarPhysicianRequest
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public ListErarPhysicianRequest()
        {
        }
        
        public ListErarPhysicianRequest(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class ListErarPhysicianResponse
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public ListErarPhysicianResponse()
        {
        }
        
        public ListErarPhysicianResponse(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class ListErarResponse
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public ListErarResponse()
        {
        }
        
        public ListErarResponse(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class ReplyErarRequest
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public ReplyErarRequest()
        {
        }
        
        public ReplyErarRequest(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class ReplyErarResponse
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public ReplyErarResponse()
        {
        }
        
        public ReplyErarResponse(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class SendErarRequest
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public SendErarRequest()
        {
        }
        
        public SendErarRequest(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class SendErarResponse
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public SendErarResponse()
        {
        }
        
        public SendErarResponse(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class SetPrescriptionIsRenewedResponse
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public SetPrescriptionIsRenewedResponse()
        {
        }
        
        public SetPrescriptionIsRenewedResponse(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class SignErarResponse
    {
        
        [MessageBodyMember(Namespace="http://www.pharmaservice.example/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public UserToken UserToken;
        
        public SignErarResponse()
        {
        }
        
        public SignErarResponse(UserToken UserToken)
        {
            this.UserToken = UserToken;
        }
    }
}
