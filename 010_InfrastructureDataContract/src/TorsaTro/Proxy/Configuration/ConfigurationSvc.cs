namespace Infrastructure.DataContract.TorsaTro.Proxy.Configuration
{
    /// <summary>
    /// Defines error codes that can occur in the system.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorCodes", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    [System.FlagsAttribute()]
    public enum ErrorCodes : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eInvalidUserPassword = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eAccessDenied = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eInvalidArguments = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eSessionExpired = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eMaxSessionsReached = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eAccountLocked = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eUnknown = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eTokenExpired = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eAccountDeactivated = 256,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eNoCounsellingSheetForDin = 512,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eInvalidOperation = 1024,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eCannotUnassign = 2048,
    }
    
    /// <summary>
    /// Provides operations for managing system configurations including DIN exclusions,
    /// IP address allowlists, and form configurations.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Infrastructure.DataContract.TorsaTro.Proxy.Configuration.IConfigurationSvc")]
    public interface IConfigurationSvc
    {
        /// <summary>
        /// Adds a DIN (Drug Identification Number) to the exclusion list
        /// </summary>
        /// <param name="request">The request containing DIN information to exclude</param>
        /// <returns>A response indicating the result of the operation</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationSvc/AddDinToExclude", ReplyAction="http://tempuri.org/IConfigurationSvc/AddDinToExcludeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.Error), Action="http://tempuri.org/IConfigurationSvc/AddDinToExcludeErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AddDinToExcludeResponse AddDinToExclude(AddDinToExcludeRequest request);

        /// <summary>
        /// Deletes a DIN from the exclusion list
        /// </summary>
        /// <param name="request">The request containing DIN information to delete from exclusion</param>
        /// <returns>A response indicating the result of the deletion operation</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationSvc/DeleteDinToExclude", ReplyAction="http://tempuri.org/IConfigurationSvc/DeleteDinToExcludeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.Error), Action="http://tempuri.org/IConfigurationSvc/DeleteDinToExcludeErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeleteDinToExcludeResponse DeleteDinToExclude(DeleteDinToExcludeRequest request);

        /// <summary>
        /// Retrieves the list of excluded DINs
        /// </summary>
        /// <param name="request">The excluded DIN list request</param>
        /// <returns>A response containing the list of excluded DINs</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationSvc/GetListDinToExclude", ReplyAction="http://tempuri.org/IConfigurationSvc/GetListDinToExcludeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.Error), Action="http://tempuri.org/IConfigurationSvc/GetListDinToExcludeErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetListDinToExcludeResponse GetListDinToExclude(GetListDinToExcludeRequest request);

        /// <summary>
        /// Retrieves a specific configuration
        /// </summary>
        /// <param name="request">The configuration request</param>
        /// <returns>Response containing the configuration data</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationSvc/GetConfiguration", ReplyAction="http://tempuri.org/IConfigurationSvc/GetConfigurationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.Error), Action="http://tempuri.org/IConfigurationSvc/GetConfigurationErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetConfigurationResponse GetConfiguration(GetConfigurationRequest request);

        /// <summary>
        /// Retrieves the list of configurations
        /// </summary>
        /// <param name="request">The request for getting configurations list</param>
        /// <returns>Response containing the list of configurations</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationSvc/GetConfigurationsList", ReplyAction="http://tempuri.org/IConfigurationSvc/GetConfigurationsListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.Error), Action="http://tempuri.org/IConfigurationSvc/GetConfigurationsListErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetConfigurationsListResponse GetConfigurationsList(GetConfigurationsListRequest request);

        /// <summary>
        /// Updates an existing configuration
        /// </summary>
        /// <param name="request">The request containing the updated configuration data</param>
        /// <returns>Response indicating the result of the update operation</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationSvc/UpdateConfiguration", ReplyAction="http://tempuri.org/IConfigurationSvc/UpdateConfigurationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.Error), Action="http://tempuri.org/IConfigurationSvc/UpdateConfigurationErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdateConfigurationResponse UpdateConfiguration(UpdateConfigurationRequest request);

        /// <summary>
        /// Adds an IP address to the allowlist
        /// </summary>
        /// <param name="request">The request containing IP address information to add</param>
        /// <returns>A response indicating the result of the operation</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationSvc/AddAllowedIpAddress", ReplyAction="http://tempuri.org/IConfigurationSvc/AddAllowedIpAddressResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.Error), Action="http://tempuri.org/IConfigurationSvc/AddAllowedIpAddressErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AddAllowedIpAddressResponse AddAllowedIpAddress(AddAllowedIpAddressRequest request);

        /// <summary>
        /// Deletes an IP address from the allowlist
        /// </summary>
        /// <param name="request">The request containing IP address information to delete</param>
        /// <returns>A response indicating the result of the deletion</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationSvc/DeleteAllowedIpAddress", ReplyAction="http://tempuri.org/IConfigurationSvc/DeleteAllowedIpAddressResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.Error), Action="http://tempuri.org/IConfigurationSvc/DeleteAllowedIpAddressErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeleteAllowedIpAddressResponse DeleteAllowedIpAddress(DeleteAllowedIpAddressRequest request);

        /// <summary>
        /// Retrieves the list of allowed IP addresses
        /// </summary>
        /// <param name="request">The allowed IP address list request</param>
        /// <returns>A response containing the list of allowed IP addresses</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationSvc/GetListAllowedIpAddress", ReplyAction="http://tempuri.org/IConfigurationSvc/GetListAllowedIpAddressResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.Error), Action="http://tempuri.org/IConfigurationSvc/GetListAllowedIpAddressErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetListAllowedIpAddressResponse GetListAllowedIpAddress(GetListAllowedIpAddressRequest request);

        /// <summary>
        /// Retrieves a list of form configurations
        /// </summary>
        /// <param name="request">The form configuration list request</param>
        /// <returns>Returns a response containing the form configuration data</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationSvc/GetListFormConfig", ReplyAction="http://tempuri.org/IConfigurationSvc/GetListFormConfigResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.Error), Action="http://tempuri.org/IConfigurationSvc/GetListFormConfigErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetListFormConfigResponse GetListFormConfig(GetListFormConfigRequest request);

        /// <summary>
        /// Gets the count of form configurations
        /// </summary>
        /// <param name="request">The form configuration count request</param>
        /// <returns>Returns a response containing the count of form configurations</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationSvc/GetListFormConfigCount", ReplyAction="http://tempuri.org/IConfigurationSvc/GetListFormConfigCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.Error), Action="http://tempuri.org/IConfigurationSvc/GetListFormConfigCountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetListFormConfigCountResponse GetListFormConfigCount(GetListFormConfigCountRequest request);

        /// <summary>
        /// Updates an existing form configuration
        /// </summary>
        /// <param name="request">Contains the updated form configuration information</param>
        /// <returns>Response indicating the result of the update operation</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationSvc/UpdateFormConfig", ReplyAction="http://tempuri.org/IConfigurationSvc/UpdateFormConfigResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.Error), Action="http://tempuri.org/IConfigurationSvc/UpdateFormConfigErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdateFormConfigResponse UpdateFormConfig(UpdateFormConfigRequest request);

        /// <summary>
        /// Adds a new form
        /// </summary>
        /// <param name="request">Contains the form details to add</param>
        /// <returns>Response indicating the result of the add operation</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationSvc/AddForm", ReplyAction="http://tempuri.org/IConfigurationSvc/AddFormResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.Error), Action="http://tempuri.org/IConfigurationSvc/AddFormErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AddFormResponse AddForm(AddFormRequest request);

        /// <summary>
        /// Updates an existing form
        /// </summary>
        /// <param name="request">Contains the form update information</param>
        /// <returns>Response indicating the result of the update</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationSvc/UpdateForm", ReplyAction="http://tempuri.org/IConfigurationSvc/UpdateFormResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.Error), Action="http://tempuri.org/IConfigurationSvc/UpdateFormErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdateFormResponse UpdateForm(UpdateFormRequest request);

        /// <summary>
        /// Deletes an existing form
        /// </summary>
        /// <param name="request">The form deletion request</param>
        /// <returns>Response indicating the result of the deletion</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationSvc/DeleteForm", ReplyAction="http://tempuri.org/IConfigurationSvc/DeleteFormResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.Error), Action="http://tempuri.org/IConfigurationSvc/DeleteFormErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeleteFormResponse DeleteForm(DeleteFormRequest request);
    }

    /// <summary>
    /// Defines the data types that configurations can have.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eConfigurationType", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eConfigurationType : short
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        String = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Int = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bool = 2,
    }

    /// <summary>
    /// Defines the various states a security token can be in.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eTokenStatus", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    [System.FlagsAttribute()]
    public enum eTokenStatus : sbyte
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ok = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eMustConsent = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eMustChangePassword = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eMustGivePasswordReminder = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eExpired = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eTemporaryPasswordExpired = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eUnsubscribingState = 32,
    }
}
