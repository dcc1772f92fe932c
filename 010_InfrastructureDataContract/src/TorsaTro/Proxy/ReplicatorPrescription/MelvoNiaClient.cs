namespace Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MelvoNiaClient : System.ServiceModel.ClientBase<MelvoNia>, MelvoNia, ITorsaTroPrescriptionReplicationChannel, ITorsaTroChannel
    {
        public MelvoNiaClient()
        {
        }

        public MelvoNiaClient(string endpointConfigurationName)
                : base(endpointConfigurationName)
        {
        }

        public MelvoNiaClient(string endpointConfigurationName, string remoteAddress)
                : base(endpointConfigurationName, remoteAddress)
        {
        }

        public MelvoNiaClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress)
                : base(endpointConfigurationName, remoteAddress)
        {
        }

        public MelvoNiaClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress)
                : base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddRxReplicationResponse MelvoNia.Add(AddRxReplicationRequest request)
        {
            return base.Channel.Add(request);
        }

        public void Add(ref UserToken UserToken, string PatientOID, Prescriptions Prescriptions)
        {
            AddRxReplicationRequest inValue = new AddRxReplicationRequest();
            inValue.UserToken = UserToken;
            inValue.PatientOID = PatientOID;
            inValue.Prescriptions = Prescriptions;
            AddRxReplicationResponse retVal = ((MelvoNia)(this)).Add(inValue);
            UserToken = retVal.UserToken;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateRxReplicationResponse MelvoNia.Update(UpdateRxReplicationRequest request)
        {
            return base.Channel.Update(request);
        }

        public void Update(ref UserToken UserToken, Prescriptions Prescriptions)
        {
            UpdateRxReplicationRequest inValue = new UpdateRxReplicationRequest();
            inValue.UserToken = UserToken;
            inValue.Prescriptions = Prescriptions;
            UpdateRxReplicationResponse retVal = ((MelvoNia)(this)).Update(inValue);
            UserToken = retVal.UserToken;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteRxReplicationResponse MelvoNia.Delete(DeleteRxReplicationRequest request)
        {
            return base.Channel.Delete(request);
        }

        public void Delete(ref UserToken UserToken, string[] OIDs)
        {
            DeleteRxReplicationRequest inValue = new DeleteRxReplicationRequest();
            inValue.UserToken = UserToken;
            inValue.OIDs = OIDs;
            DeleteRxReplicationResponse retVal = ((MelvoNia)(this)).Delete(inValue);
            UserToken = retVal.UserToken;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteAllRxReplicationResponse MelvoNia.DeleteAll(DeleteAllRxReplicationRequest request)
        {
            return base.Channel.DeleteAll(request);
        }

        public void DeleteAll(ref UserToken UserToken, string PatientOID)
        {
            DeleteAllRxReplicationRequest inValue = new DeleteAllRxReplicationRequest();
            inValue.UserToken = UserToken;
            inValue.PatientOID = PatientOID;
            DeleteAllRxReplicationResponse retVal = ((MelvoNia)(this)).DeleteAll(inValue);
            UserToken = retVal.UserToken;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRxCountReplicationResponse MelvoNia.GetRxCount(GetRxCountReplicationRequest request)
        {
            return base.Channel.GetRxCount(request);
        }

        public GetRxCountResults GetRxCount(ref UserToken UserToken)
        {
            GetRxCountReplicationRequest inValue = new GetRxCountReplicationRequest();
            inValue.UserToken = UserToken;
            GetRxCountReplicationResponse retVal = ((MelvoNia)(this)).GetRxCount(inValue);
            UserToken = retVal.UserToken;
            return retVal.RxCountResults;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRxListReplicationResponse MelvoNia.GetRxList(GetRxListReplicationRequest request)
        {
            return base.Channel.GetRxList(request);
        }

        public string[] GetRxList(ref UserToken UserToken, string PatientOID)
        {
            GetRxListReplicationRequest inValue = new GetRxListReplicationRequest();
            inValue.UserToken = UserToken;
            inValue.PatientOID = PatientOID;
            GetRxListReplicationResponse retVal = ((MelvoNia)(this)).GetRxList(inValue);
            UserToken = retVal.UserToken;
            return retVal.OIDs;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListRxReplicationResponse MelvoNia.List(ListRxReplicationRequest request)
        {
            return base.Channel.List(request);
        }

        public ListRxResults List(ref UserToken UserToken, string PatientOID)
        {
            ListRxReplicationRequest inValue = new ListRxReplicationRequest();
            inValue.UserToken = UserToken;
            inValue.PatientOID = PatientOID;
            ListRxReplicationResponse retVal = ((MelvoNia)(this)).List(inValue);
            UserToken = retVal.UserToken;
            return retVal.ListRxResults;
        }

        public Infrastructure.DataContract.Enum.TorsaTroModule Module
        {
            get
            {
                return Infrastructure.DataContract.Enum.TorsaTroModule.Prescription;
            }
        }
    }
}
