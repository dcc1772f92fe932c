  namespace Infrastructure.DataContract.TorsaTro.Proxy.Session {
      [System.Diagnostics.DebuggerStepThroughAttribute()]
      [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
      [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
      [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
      public partial class AddAccountAliasRequest {
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
          public string Alias;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
          public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
          public bool SendNotification;
          
          public AddAccountAliasRequest() {
          }
          
          public AddAccountAliasRequest(string Alias, Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, bool SendNotification) {
              this.Alias = Alias;
              this.UserToken = UserToken;
              this.SendNotification = SendNotification;
          }
      }

      [System.Diagnostics.DebuggerStepThroughAttribute()]
      [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
      [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
      [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
      public partial class DeleteAccountAliasRequest {
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
          public string Alias;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
          public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
          public bool SendNotification;
          
          public DeleteAccountAliasRequest() {
          }
          
          public DeleteAccountAliasRequest(string Alias, Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, bool SendNotification) {
              this.Alias = Alias;
              this.UserToken = UserToken;
              this.SendNotification = SendNotification;
          }
      }

      [System.Diagnostics.DebuggerStepThroughAttribute()]
      [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
      [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
      [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
      public partial class UpdateAccountAliasRequest {
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
          public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
          public string Alias;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
          public string NewAlias;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
          public bool SendNotification;
          
          public UpdateAccountAliasRequest() {
          }
          
          public UpdateAccountAliasRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string Alias, string NewAlias, bool SendNotification) {
              this.UserToken = UserToken;
              this.Alias = Alias;
              this.NewAlias = NewAlias;
              this.SendNotification = SendNotification;
          }
      }

      [System.Diagnostics.DebuggerStepThroughAttribute()]
      [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
      [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
      [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
      public partial class VerifyIdentityRequest {
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
          public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
          public string UserName;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
          public Infrastructure.DataContract.TorsaTro.Proxy.Session.VerifyUserInputs Verifications;
          
          public VerifyIdentityRequest() {
          }
          
          public VerifyIdentityRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string UserName, Infrastructure.DataContract.TorsaTro.Proxy.Session.VerifyUserInputs Verifications) {
              this.UserToken = UserToken;
              this.UserName = UserName;
              this.Verifications = Verifications;
          }
      }

      [System.Diagnostics.DebuggerStepThroughAttribute()]
      [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
      [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
      [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
      public partial class VerifyIdentityResponse {
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
          public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
          public bool Valid;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
          public Infrastructure.DataContract.TorsaTro.Proxy.Session.eVerifyIdentityReason VerifyIdentityReason;
          
          public VerifyIdentityResponse() {
          }
          
          public VerifyIdentityResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, bool Valid, Infrastructure.DataContract.TorsaTro.Proxy.Session.eVerifyIdentityReason VerifyIdentityReason) {
              this.UserToken = UserToken;
              this.Valid = Valid;
              this.VerifyIdentityReason = VerifyIdentityReason;
          }
      }

      [System.Diagnostics.DebuggerStepThroughAttribute()]
      [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
      [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
      [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
      public partial class GetConfirmMobilePhoneNumberResponse {
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
          public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
          public string MobilePhoneNumber;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
          public int MobileConfirmationStatus;
          
          public GetConfirmMobilePhoneNumberResponse() {
          }
          
          public GetConfirmMobilePhoneNumberResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string MobilePhoneNumber, int MobileConfirmationStatus) {
              this.UserToken = UserToken;
              this.MobilePhoneNumber = MobilePhoneNumber;
              this.MobileConfirmationStatus = MobileConfirmationStatus;
          }
      }

      [System.Diagnostics.DebuggerStepThroughAttribute()]
      [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
      [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
      [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
      public partial class IdentifyRequest {
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
          public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
          public Infrastructure.DataContract.TorsaTro.Proxy.Session.IdentificationType IdentificationType;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
          public Infrastructure.DataContract.TorsaTro.Proxy.Session.Identification Identification;
          
          public IdentifyRequest() {
          }
          
          public IdentifyRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Session.IdentificationType IdentificationType, Infrastructure.DataContract.TorsaTro.Proxy.Session.Identification Identification) {
              this.UserToken = UserToken;
              this.IdentificationType = IdentificationType;
              this.Identification = Identification;
          }
      }

      [System.Diagnostics.DebuggerStepThroughAttribute()]
      [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
      [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
      [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
      public partial class UnsubscribeCommunicationRequest {
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
          public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
          public bool UnsubscribeEmailCommunication;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
          public bool UnsubscribeMobilePhoneCommunication;
          
          public UnsubscribeCommunicationRequest() {
          }
          
          public UnsubscribeCommunicationRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, bool UnsubscribeEmailCommunication, bool UnsubscribeMobilePhoneCommunication) {
              this.UserToken = UserToken;
              this.UnsubscribeEmailCommunication = UnsubscribeEmailCommunication;
              this.UnsubscribeMobilePhoneCommunication = UnsubscribeMobilePhoneCommunication;
          }
      }

      [System.Diagnostics.DebuggerStepThroughAttribute()]
      [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
      [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
      [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
      public partial class LogOnUserRequest {
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
          public Infrastructure.DataContract.TorsaTro.Proxy.Session.User User;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
          public int ExtendedInfo;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
          public string EncryptedKey;
          
          public LogOnUserRequest() {
          }
          
          public LogOnUserRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.User User, int ExtendedInfo, string EncryptedKey) {
              this.User = User;
              this.ExtendedInfo = ExtendedInfo;
              this.EncryptedKey = EncryptedKey;
          }
      }

      [System.Diagnostics.DebuggerStepThroughAttribute()]
      [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
      [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
      [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
      public partial class ConfirmEnrollmentRequest {
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
          public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
          public string SecondFactor;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
          public int SecondFactorType;
          
          [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
          public string Alias;
          
          public ConfirmEnrollmentRequest() {
          }
          
          public ConfirmEnrollmentRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string SecondFactor, int SecondFactorType, string Alias) {
              this.UserToken = UserToken;
              this.SecondFactor = SecondFactor;
              this.SecondFactorType = SecondFactorType;
              this.Alias = Alias;
          }
      }
  }
