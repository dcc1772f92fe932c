using System.Diagnostics;
using System.ServiceModel;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System;
using Infrastructure.DataContract.TorsaTro.Proxy.Authentication;
using Infrastructure.DataContract.Enum;


namespace Infrastructure.DataContract.TorsaTro.Proxy.Document
{
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DocumentSvcClient : ClientBase<IDocumentSvc>, IDocumentSvc, ITorsaTroDocumentChannel, ITorsaTroChannel
    {

        #region Constructeur standard
        public DocumentSvcClient()
        {
        }

        public DocumentSvcClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
        {
        }

        public DocumentSvcClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public DocumentSvcClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public DocumentSvcClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        #endregion

        #region Méthodes proxy WCF
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        AddDocumentResponse IDocumentSvc.AddDocument(AddDocumentRequest request)
        {
            return this.Channel.AddDocument(request);
        }

        public string AddDocument(ref UserToken UserToken, DocumentInput[] DocumentList, string PatientOID, string Comment, Nullable<short> PickupType, Nullable<DateTime> PickupDate, out string[] UploadToken)
        {
            AddDocumentRequest request = new AddDocumentRequest();
            request.UserToken = UserToken;
            request.DocumentList = DocumentList;
            request.PatientOID = PatientOID;
            request.Comment = Comment;
            request.PickupType = PickupType;
            request.PickupDate = PickupDate;
            AddDocumentResponse response = ((IDocumentSvc)(this)).AddDocument(request);
            UserToken = response.UserToken;
            UploadToken = response.UploadToken;
            return response.DocumentOID;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ValidateAddDocumentResponse IDocumentSvc.ValidateAddDocument(AddDocumentRequest request)
        {
            return this.Channel.ValidateAddDocument(request);
        }

        public ValidateAddDocumentResponseError[] ValidateAddDocument(ref UserToken UserToken, DocumentInput[] DocumentList, string PatientOID, string Comment, Nullable<short> PickupType, Nullable<DateTime> PickupDate, out string[] SupportedFileTypes, out int CommentMaximumLength, out int FileMaximumSize)
        {
            AddDocumentRequest request = new AddDocumentRequest();
            request.UserToken = UserToken;
            request.DocumentList = DocumentList;
            request.PatientOID = PatientOID;
            request.Comment = Comment;
            request.PickupType = PickupType;
            request.PickupDate = PickupDate;
            ValidateAddDocumentResponse response = ((IDocumentSvc)(this)).ValidateAddDocument(request);
            UserToken = response.UserToken;
            SupportedFileTypes = response.SupportedFileTypes;
            CommentMaximumLength = response.CommentMaximumLength;
            FileMaximumSize = response.FileMaximumSize;
            return response.Errors;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ListDocumentResponse IDocumentSvc.ListDocument(ListDocumentRequest request)
        {
            return this.Channel.ListDocument(request);
        }

        public Document[] ListDocument(ref UserToken UserToken, Nullable<short> State, Nullable<short> Type, string PatientOID, Paging Paging, Nullable<bool> IsActive, Nullable<bool> IsNew)
        {
            ListDocumentRequest request = new ListDocumentRequest();
            request.UserToken = UserToken;
            request.State = State;
            request.Type = Type;
            request.PatientOID = PatientOID;
            request.Paging = Paging;
            request.IsActive = IsActive;
            request.IsNew = IsNew;
            ListDocumentResponse response = ((IDocumentSvc)(this)).ListDocument(request);
            UserToken = response.UserToken;
            return response.Documents;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ListDocumentCountResponse IDocumentSvc.ListDocumentCount(ListDocumentCountRequest request)
        {
            return this.Channel.ListDocumentCount(request);
        }

        public int ListDocumentCount(ref UserToken UserToken, Nullable<short> State, Nullable<short> Type, string PatientOID, Nullable<bool> IsActive, Nullable<bool> IsNew)
        {
            ListDocumentCountRequest request = new ListDocumentCountRequest();
            request.UserToken = UserToken;
            request.State = State;
            request.Type = Type;
            request.PatientOID = PatientOID;
            request.IsActive = IsActive;
            request.IsNew = IsNew;
            ListDocumentCountResponse response = ((IDocumentSvc)(this)).ListDocumentCount(request);
            UserToken = response.UserToken;
            return response.Count;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetDocumentByOIDResponse IDocumentSvc.GetDocumentByOID(GetDocumentByOIDRequest request)
        {
            return this.Channel.GetDocumentByOID(request);
        }

        public Document GetDocumentByOID(ref UserToken UserToken, string DocumentOID)
        {
            GetDocumentByOIDRequest request = new GetDocumentByOIDRequest();
            request.UserToken = UserToken;
            request.DocumentOID = DocumentOID;
            GetDocumentByOIDResponse response = ((IDocumentSvc)(this)).GetDocumentByOID(request);
            UserToken = response.UserToken;
            return response.Document;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        DeleteDocumentResponse IDocumentSvc.DeleteDocument(DeleteDocumentRequest request)
        {
            return this.Channel.DeleteDocument(request);
        }

        public bool DeleteDocument(ref UserToken UserToken, string DocumentOID, string Comment)
        {
            DeleteDocumentRequest request = new DeleteDocumentRequest();
            request.UserToken = UserToken;
            request.DocumentOID = DocumentOID;
            request.Comment = Comment;
            DeleteDocumentResponse response = ((IDocumentSvc)(this)).DeleteDocument(request);
            UserToken = response.UserToken;
            return response.DeleteComplete;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        UpdateDocumentResponse IDocumentSvc.UpdateDocument(UpdateDocumentRequest request)
        {
            return this.Channel.UpdateDocument(request);
        }

        public bool UpdateDocument(ref UserToken UserToken, string DocumentOID, short NewState, string Comment)
        {
            UpdateDocumentRequest request = new UpdateDocumentRequest();
            request.UserToken = UserToken;
            request.DocumentOID = DocumentOID;
            request.NewState = NewState;
            request.Comment = Comment;
            UpdateDocumentResponse response = ((IDocumentSvc)(this)).UpdateDocument(request);
            UserToken = response.UserToken;
            return response.UpdateComplete;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetFileTokenByFileOIDResponse IDocumentSvc.GetFileTokenByFileOID(GetFileTokenByFileOIDRequest request)
        {
            return this.Channel.GetFileTokenByFileOID(request);
        }

        public string GetFileTokenByFileOID(ref UserToken UserToken, string FileOID, out FileInfos FileInfo)
        {
            GetFileTokenByFileOIDRequest request = new GetFileTokenByFileOIDRequest();
            request.UserToken = UserToken;
            request.FileOID = FileOID;
            GetFileTokenByFileOIDResponse response = ((IDocumentSvc)(this)).GetFileTokenByFileOID(request);
            UserToken = response.UserToken;
            FileInfo = response.FileInfo;
            return response.FileToken;
        }
        #endregion

        #region Non Proxy WCF Code

        public TorsaTroModule Module
        {
            get
            {
                return TorsaTroModule.Document;
            }
        }

        #endregion

    }
}
