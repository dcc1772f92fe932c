namespace Infrastructure.DataContract.TorsaTro.Proxy.Configuration
{
    using Infrastructure.DataContract.Enum;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ConfigurationSvcClient : System.ServiceModel.ClientBase<IConfigurationSvc>, IConfigurationSvc, ITorsaTroConfigurationChannel, ITorsaTroChannel
    {
        
        public ConfigurationSvcClient()
        {
        }
        
        public ConfigurationSvcClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public ConfigurationSvcClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public ConfigurationSvcClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public ConfigurationSvcClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Infrastructure.DataContract.TorsaTro.Proxy.Configuration.AddDinToExcludeResponse IConfigurationSvc.AddDinToExclude(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.AddDinToExcludeRequest request)
        {
            return base.Channel.AddDinToExclude(request);
        }
        
        public void AddDinToExclude(ref UserToken UserToken, string DIN)
        {
            Infrastructure.DataContract.TorsaTro.Proxy.Configuration.AddDinToExcludeRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Configuration.AddDinToExcludeRequest();
            inValue.UserToken = UserToken;
            inValue.DIN = DIN;
			Infrastructure.DataContract.TorsaTro.Proxy.Configuration.AddDinToExcludeResponse retVal = ((IConfigurationSvc)(this)).AddDinToExclude(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Infrastructure.DataContract.TorsaTro.Proxy.Configuration.DeleteDinToExcludeResponse IConfigurationSvc.DeleteDinToExclude(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.DeleteDinToExcludeRequest request)
        {
            return base.Channel.DeleteDinToExclude(request);
        }
        
        public void DeleteDinToExclude(ref UserToken UserToken, string DIN)
        {
            Infrastructure.DataContract.TorsaTro.Proxy.Configuration.DeleteDinToExcludeRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Configuration.DeleteDinToExcludeRequest();
            inValue.UserToken = UserToken;
            inValue.DIN = DIN;
			Infrastructure.DataContract.TorsaTro.Proxy.Configuration.DeleteDinToExcludeResponse retVal = ((IConfigurationSvc)(this)).DeleteDinToExclude(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListDinToExcludeResponse IConfigurationSvc.GetListDinToExclude(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListDinToExcludeRequest request)
        {
            return base.Channel.GetListDinToExclude(request);
        }
        
        public string[] GetListDinToExclude(ref UserToken UserToken)
        {
            Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListDinToExcludeRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListDinToExcludeRequest();
            inValue.UserToken = UserToken;
			Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListDinToExcludeResponse retVal = ((IConfigurationSvc)(this)).GetListDinToExclude(inValue);
            UserToken = retVal.UserToken;
            return retVal.DINs;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetConfigurationResponse IConfigurationSvc.GetConfiguration(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetConfigurationRequest request)
        {
            return base.Channel.GetConfiguration(request);
        }
        
        public Configuration GetConfiguration(ref UserToken UserToken, string Property)
        {
            Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetConfigurationRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetConfigurationRequest();
            inValue.UserToken = UserToken;
            inValue.Property = Property;
			Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetConfigurationResponse retVal = ((IConfigurationSvc)(this)).GetConfiguration(inValue);
			UserToken = retVal.UserToken;
            return retVal.Configuration;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetConfigurationsListResponse IConfigurationSvc.GetConfigurationsList(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetConfigurationsListRequest request)
        {
            return base.Channel.GetConfigurationsList(request);
        }
        
        public Configurations GetConfigurationsList(ref UserToken UserToken)
        {
            Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetConfigurationsListRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetConfigurationsListRequest();
            inValue.UserToken = UserToken;
			Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetConfigurationsListResponse retVal = ((IConfigurationSvc)(this)).GetConfigurationsList(inValue);
            UserToken = retVal.UserToken;
            return retVal.Configurations;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Infrastructure.DataContract.TorsaTro.Proxy.Configuration.UpdateConfigurationResponse IConfigurationSvc.UpdateConfiguration(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.UpdateConfigurationRequest request)
        {
            return base.Channel.UpdateConfiguration(request);
        }
        
        public void UpdateConfiguration(ref UserToken UserToken, Configuration Configuration)
        {
            Infrastructure.DataContract.TorsaTro.Proxy.Configuration.UpdateConfigurationRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Configuration.UpdateConfigurationRequest();
            inValue.UserToken = UserToken;
            inValue.Configuration = Configuration;
			Infrastructure.DataContract.TorsaTro.Proxy.Configuration.UpdateConfigurationResponse retVal = ((IConfigurationSvc)(this)).UpdateConfiguration(inValue);
			UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Infrastructure.DataContract.TorsaTro.Proxy.Configuration.AddAllowedIpAddressResponse IConfigurationSvc.AddAllowedIpAddress(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.AddAllowedIpAddressRequest request)
        {
            return base.Channel.AddAllowedIpAddress(request);
        }
        
        public void AddAllowedIpAddress(ref UserToken UserToken, AllowedIpAddress AllowedIpAddress)
        {
            Infrastructure.DataContract.TorsaTro.Proxy.Configuration.AddAllowedIpAddressRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Configuration.AddAllowedIpAddressRequest();
            inValue.UserToken = UserToken;
            inValue.AllowedIpAddress = AllowedIpAddress;
			Infrastructure.DataContract.TorsaTro.Proxy.Configuration.AddAllowedIpAddressResponse retVal = ((IConfigurationSvc)(this)).AddAllowedIpAddress(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Infrastructure.DataContract.TorsaTro.Proxy.Configuration.DeleteAllowedIpAddressResponse IConfigurationSvc.DeleteAllowedIpAddress(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.DeleteAllowedIpAddressRequest request)
        {
            return base.Channel.DeleteAllowedIpAddress(request);
        }

        public void DeleteAllowedIpAddress(ref UserToken UserToken, string IpAddress)
        {
            Infrastructure.DataContract.TorsaTro.Proxy.Configuration.DeleteAllowedIpAddressRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Configuration.DeleteAllowedIpAddressRequest();
            inValue.UserToken = UserToken;
            inValue.IpAddress = IpAddress;
			Infrastructure.DataContract.TorsaTro.Proxy.Configuration.DeleteAllowedIpAddressResponse retVal = ((IConfigurationSvc)(this)).DeleteAllowedIpAddress(inValue);
			UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListAllowedIpAddressResponse IConfigurationSvc.GetListAllowedIpAddress(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListAllowedIpAddressRequest request)
        {
            return base.Channel.GetListAllowedIpAddress(request);
        }
        
        public AllowedIpAddresses GetListAllowedIpAddress(ref UserToken UserToken)
        {
            Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListAllowedIpAddressRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListAllowedIpAddressRequest();
            inValue.UserToken = UserToken;
			Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListAllowedIpAddressResponse retVal = ((IConfigurationSvc)(this)).GetListAllowedIpAddress(inValue);
            UserToken = retVal.UserToken;
            return retVal.AllowedIpAddresses;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListFormConfigResponse IConfigurationSvc.GetListFormConfig(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListFormConfigRequest request)
        {
            return base.Channel.GetListFormConfig(request);
        }
        
        public FormConfigs GetListFormConfig(ref UserToken UserToken, SearchValues SearchValues, OrderValues OrderValues, Paging Paging)
        {
			Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListFormConfigRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListFormConfigRequest();
            inValue.UserToken = UserToken;
            inValue.SearchValues = SearchValues;
            inValue.OrderValues = OrderValues;
            inValue.Paging = Paging;
			Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListFormConfigResponse retVal = ((IConfigurationSvc)(this)).GetListFormConfig(inValue);
            UserToken = retVal.UserToken;
            return retVal.FormConfigs;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListFormConfigCountResponse IConfigurationSvc.GetListFormConfigCount(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListFormConfigCountRequest request)
        {
            return base.Channel.GetListFormConfigCount(request);
        }
        
        public int GetListFormConfigCount(ref UserToken UserToken, SearchValues SearchValues)
        {
            Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListFormConfigCountRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListFormConfigCountRequest();
            inValue.UserToken = UserToken;
            inValue.SearchValues = SearchValues;
			Infrastructure.DataContract.TorsaTro.Proxy.Configuration.GetListFormConfigCountResponse retVal = ((IConfigurationSvc)(this)).GetListFormConfigCount(inValue);
            UserToken = retVal.UserToken;
            return retVal.Count;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Infrastructure.DataContract.TorsaTro.Proxy.Configuration.UpdateFormConfigResponse IConfigurationSvc.UpdateFormConfig(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.UpdateFormConfigRequest request)
        {
            return base.Channel.UpdateFormConfig(request);
        }
        
        public void UpdateFormConfig(ref UserToken UserToken, FormConfig FormConfig)
        {
            Infrastructure.DataContract.TorsaTro.Proxy.Configuration.UpdateFormConfigRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Configuration.UpdateFormConfigRequest();
            inValue.UserToken = UserToken;
            inValue.FormConfig = FormConfig;
			Infrastructure.DataContract.TorsaTro.Proxy.Configuration.UpdateFormConfigResponse retVal = ((IConfigurationSvc)(this)).UpdateFormConfig(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Infrastructure.DataContract.TorsaTro.Proxy.Configuration.AddFormResponse IConfigurationSvc.AddForm(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.AddFormRequest request)
        {
            return base.Channel.AddForm(request);
        }
        
        public void AddForm(ref UserToken UserToken, Form Form)
        {
            Infrastructure.DataContract.TorsaTro.Proxy.Configuration.AddFormRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Configuration.AddFormRequest();
            inValue.UserToken = UserToken;
            inValue.Form = Form;
			Infrastructure.DataContract.TorsaTro.Proxy.Configuration.AddFormResponse retVal = ((IConfigurationSvc)(this)).AddForm(inValue);
			UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Infrastructure.DataContract.TorsaTro.Proxy.Configuration.UpdateFormResponse IConfigurationSvc.UpdateForm(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.UpdateFormRequest request)
        {
            return base.Channel.UpdateForm(request);
        }
        
        public void UpdateForm(ref UserToken UserToken, Form Form)
        {
            Infrastructure.DataContract.TorsaTro.Proxy.Configuration.UpdateFormRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Configuration.UpdateFormRequest();
            inValue.UserToken = UserToken;
            inValue.Form = Form;
			Infrastructure.DataContract.TorsaTro.Proxy.Configuration.UpdateFormResponse retVal = ((IConfigurationSvc)(this)).UpdateForm(inValue);
            UserToken = retVal.UserToken;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Infrastructure.DataContract.TorsaTro.Proxy.Configuration.DeleteFormResponse IConfigurationSvc.DeleteForm(Infrastructure.DataContract.TorsaTro.Proxy.Configuration.DeleteFormRequest request)
        {
            return base.Channel.DeleteForm(request);
        }
        
        public void DeleteForm(ref UserToken UserToken, Form Form)
        {
            Infrastructure.DataContract.TorsaTro.Proxy.Configuration.DeleteFormRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Configuration.DeleteFormRequest();
            inValue.UserToken = UserToken;
            inValue.Form = Form;
			Infrastructure.DataContract.TorsaTro.Proxy.Configuration.DeleteFormResponse retVal = ((IConfigurationSvc)(this)).DeleteForm(inValue);
			UserToken = retVal.UserToken;
        }

        public TorsaTroModule Module {
            get
            {
                return TorsaTroModule.Configuration;
            }
        }
    }
}
