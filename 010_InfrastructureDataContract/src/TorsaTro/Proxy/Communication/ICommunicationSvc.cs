namespace Infrastructure.DataContract.TorsaTro.Proxy.Communication
{
    /// <summary>
    /// Defines the service contract for communication operations including fax sending, domain management,
    /// messaging subscriptions, and trust anchor operations
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://www.MelvoNia.com/Communication/2013/10", ConfigurationName = "Infrastructure.DataContract.TorsaTro.Proxy.Communication.ICommunicationSvc")]
    public interface ICommunicationSvc
    {
        /// <summary>
        /// Sends a fax using the specified request data
        /// </summary>
        /// <param name="request">The fax request data</param>
        /// <returns>The fax sending response</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/SendFax", ReplyAction="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/SendFaxResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/SendFaxErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        SendFaxResponse SendFax(SendFaxRequest request);

        /// <summary>
        /// Checks if a domain is available for use
        /// </summary>
        /// <param name="request">The request containing domain information to check</param>
        /// <returns>A response indicating whether the domain is available</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/CheckDomainAvailability", ReplyAction="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/CheckDomainAvailabilityRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/CheckDomainAvailabilityError" +
            "Fault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        CheckDomainAvailabilityResponse CheckDomainAvailability(CheckDomainAvailabilityRequest request);

        /// <summary>
        /// Subscribes to a messaging service
        /// </summary>
        /// <param name="request">The messaging subscription request</param>
        /// <returns>The messaging subscription response</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/SubscribeToMessaging", ReplyAction="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/SubscribeToMessagingRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/SubscribeToMessagingErrorFa" +
            "ult", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        SubscribeToMessagingResponse SubscribeToMessaging(SubscribeToMessagingRequest request);

        /// <summary>
        /// Modifies an existing service subscription
        /// </summary>
        /// <param name="request">Contains the modified subscription parameters</param>
        /// <returns>The subscription modification response</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/ModifyServiceSubscription", ReplyAction="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/ModifyServiceSubscript" +
            "ionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/ModifyServiceSubscription" +
            "ErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ModifyServiceSubscriptionResponse ModifyServiceSubscription(ModifyServiceSubscriptionRequest request);

        /// <summary>
        /// Gets information about a service subscription
        /// </summary>
        /// <param name="request">The subscription query request</param>
        /// <returns>A response containing subscription details</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/GetServiceSubscription", ReplyAction="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/GetServiceSubscripti" +
            "onResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/GetServiceSubscriptionError" +
            "Fault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetServiceSubscriptionResponse GetServiceSubscription(GetServiceSubscriptionRequest request);

        /// <summary>
        /// Retrieves the trust anchor information
        /// </summary>
        /// <param name="request">Request parameters for trust anchor retrieval</param>
        /// <returns>Response containing trust anchor information</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/GetTrustAnchor", ReplyAction="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/GetTrustAnchorResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/GetTrustAnchorErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetTrustAnchorResponse GetTrustAnchor(GetTrustAnchorRequest request);

        /// <summary>
        /// Gets the next trust anchor
        /// </summary>
        /// <param name="request">Request parameters for next trust anchor retrieval</param>
        /// <returns>Response containing next trust anchor information</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/GetNextTrustAnchor", ReplyAction="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/GetNextTrustAnch" +
            "orResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/GetNextTrustAnchorErrorFaul" +
            "t", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetNextTrustAnchorResponse GetNextTrustAnchor(GetNextTrustAnchorRequest request);

        /// <summary>
        /// Signs with the trust anchor
        /// </summary>
        /// <param name="request">The signing request</param>
        /// <returns>The signing response</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/SignWithTrustAnchor", ReplyAction="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/SignWithTrustAncho" +
            "rResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/SignWithTrustAnchorErrorFa" +
            "ult", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        SignWithTrustAnchorResponse SignWithTrustAnchor(SignWithTrustAnchorRequest request);

        /// <summary>
        /// Creates a health professional certificate
        /// </summary>
        /// <param name="request">The certificate creation request</param>
        /// <returns>The certificate creation response</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/CreateHealthProfessionalCerti" +
            "ficate", ReplyAction="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/CreateHealthProfessionalC" +
            "ertificateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Communication/2013/10/ICommunicationSvc/CreateHealthProfessional" +
            "CertificateErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        CreateHealthProfessionalCertificateResponse CreateHealthProfessionalCertificate(CreateHealthProfessionalCertificateRequest request);
    }
}
