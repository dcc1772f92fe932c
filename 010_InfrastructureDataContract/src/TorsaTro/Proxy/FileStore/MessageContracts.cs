namespace Infrastructure.DataContract.TorsaTro.Proxy.FileStore {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetFileStoreRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/FileStore/2014/02", Order=0)]
        public string GetToken;
        
        public GetFileStoreRequest() {
        }
        
        public GetFileStoreRequest(string GetToken) {
            this.GetToken = GetToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetFileStoreResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/FileStore/2014/02", Order=0)]
        public System.IO.Stream FileData;
        
        public GetFileStoreResponse() {
        }
        
        public GetFileStoreResponse(System.IO.Stream FileData) {
            this.FileData = FileData;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateFileStoreRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/FileStore/2014/02", Order=0)]
        public string UpdateToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/FileStore/2014/02", Order=1)]
        public System.IO.Stream FileData;
        
        public UpdateFileStoreRequest() {
        }
        
        public UpdateFileStoreRequest(string UpdateToken, System.IO.Stream FileData) {
            this.UpdateToken = UpdateToken;
            this.FileData = FileData;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateFileStoreResponse {
        
        public UpdateFileStoreResponse() {
        }
    }
}
