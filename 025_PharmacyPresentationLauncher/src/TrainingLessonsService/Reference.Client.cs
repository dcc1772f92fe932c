namespace Pharmacy.Presentation.Launcher.TrainingLessonsService {
    using System.ServiceModel;
    using System.Xml.Serialization;

    // The operations' request and response messages (wrapped, as the service reference has them).

    [MessageContract(WrapperName="ReadListOfWorkstations", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ReadListOfWorkstationsRequest {
    }

    [MessageContract(WrapperName="ReadListOfWorkstationsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ReadListOfWorkstationsResponse {

        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        [XmlElement(IsNullable=true)]
        public ResponseOfArrayOfWorkStationDataContract ReadListOfWorkstationsResult;
    }

    [MessageContract(WrapperName="ReadAllLessons", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ReadAllLessonsRequest {
    }

    [MessageContract(WrapperName="ReadAllLessonsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ReadAllLessonsResponse {
    }

    [MessageContract(WrapperName="ReadAllPharmacyLabs", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ReadAllPharmacyLabsRequest {
    }

    [MessageContract(WrapperName="ReadAllPharmacyLabsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ReadAllPharmacyLabsResponse {
    }

    [MessageContract(WrapperName="CreateLesson", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CreateLessonRequest {
    }

    [MessageContract(WrapperName="CreateLessonResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CreateLessonResponse {
    }

    [MessageContract(WrapperName="UpdateLesson", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateLessonRequest {
    }

    [MessageContract(WrapperName="UpdateLessonResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateLessonResponse {
    }

    [MessageContract(WrapperName="DeleteLesson", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class DeleteLessonRequest {
    }

    [MessageContract(WrapperName="DeleteLessonResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class DeleteLessonResponse {
    }

    /// <summary>
    /// WCF client of the training lessons service; its endpoint comes from the config file.
    /// </summary>
    public partial class TrainingLessonsServiceClient : ClientBase<ITrainingLessonsService>, ITrainingLessonsService {

        public TrainingLessonsServiceClient() {
        }

        public ReadListOfWorkstationsResponse ReadListOfWorkstations(ReadListOfWorkstationsRequest request) {
            return base.Channel.ReadListOfWorkstations(request);
        }

        public System.Threading.Tasks.Task<ReadListOfWorkstationsResponse> ReadListOfWorkstationsAsync(ReadListOfWorkstationsRequest request) {
            return base.Channel.ReadListOfWorkstationsAsync(request);
        }

        public ReadAllLessonsResponse ReadAllLessons(ReadAllLessonsRequest request) {
            return base.Channel.ReadAllLessons(request);
        }

        public System.Threading.Tasks.Task<ReadAllLessonsResponse> ReadAllLessonsAsync(ReadAllLessonsRequest request) {
            return base.Channel.ReadAllLessonsAsync(request);
        }

        public ReadAllPharmacyLabsResponse ReadAllPharmacyLabs(ReadAllPharmacyLabsRequest request) {
            return base.Channel.ReadAllPharmacyLabs(request);
        }

        public System.Threading.Tasks.Task<ReadAllPharmacyLabsResponse> ReadAllPharmacyLabsAsync(ReadAllPharmacyLabsRequest request) {
            return base.Channel.ReadAllPharmacyLabsAsync(request);
        }

        public CreateLessonResponse CreateLesson(CreateLessonRequest request) {
            return base.Channel.CreateLesson(request);
        }

        public System.Threading.Tasks.Task<CreateLessonResponse> CreateLessonAsync(CreateLessonRequest request) {
            return base.Channel.CreateLessonAsync(request);
        }

        public UpdateLessonResponse UpdateLesson(UpdateLessonRequest request) {
            return base.Channel.UpdateLesson(request);
        }

        public System.Threading.Tasks.Task<UpdateLessonResponse> UpdateLessonAsync(UpdateLessonRequest request) {
            return base.Channel.UpdateLessonAsync(request);
        }

        public DeleteLessonResponse DeleteLesson(DeleteLessonRequest request) {
            return base.Channel.DeleteLesson(request);
        }

        public System.Threading.Tasks.Task<DeleteLessonResponse> DeleteLessonAsync(DeleteLessonRequest request) {
            return base.Channel.DeleteLessonAsync(request);
        }
    }
}
