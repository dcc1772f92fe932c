using System;
using System.IO;
using System.Linq;
using System.Text;
using Infrastructure.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.Dispensing.Pacmed;
using Pharmacy.Dispensing.Pacmed.Exceptions;
using Pharmacy.Dispensing.SynMed;
using Unity;
using Xunit;

namespace Pharmacy.Dispensing.Tests
{
    /// <summary>
    /// The file dispensers: SynMed and PacMed work orders written to a folder by their messengers.
    /// </summary>
    public class DispenserFileMessengerTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "dispensing-" + Guid.NewGuid().ToString("N"));
        private readonly string _copyFolder;

        public DispenserFileMessengerTests()
        {
            // The validators that the messengers resolve, as the part's BusinessRegistry maps them.
            GlobalContainer.Unity = new UnityContainer();
            GlobalContainer.Unity.RegisterType<ISynMedMessageValidator, SynMedMessageValidator>();
            GlobalContainer.Unity.RegisterType<IPacmedMessageValidator, PacmedMessageValidator>();
            _copyFolder = Path.Combine(_folder, "copy");
            Directory.CreateDirectory(_copyFolder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private const string PacmedBatch =
            "<Batch xmlns=\"http://tempuri.org/Batch.xsd\" xmlns:drg=\"http://tempuri.org/Drugs.xsd\">" +
            "<DrugList><Drug><drg:Mnemonic>02242345</drg:Mnemonic><drg:GenericName>Metformin</drg:GenericName><drg:BrandName>Glucophage</drg:BrandName>" +
            "<drg:Strength>500 mg</drg:Strength><drg:DIN>02242345</drg:DIN><drg:BottleSize><drg:Cost>0.12</drg:Cost></drg:BottleSize>" +
            "<drg:Form>TAB</drg:Form><drg:Imprint1>M 500</drg:Imprint1></Drug></DrugList>" +
            "<PatientRxs><PatientInfo><FirstName>Jeanne</FirstName><LastName>Côté</LastName><PatientID>1001</PatientID><Language>FR</Language></PatientInfo>" +
            "<Rx><RxItems><DrugMnemonic>02242345</DrugMnemonic><Dose><Quantity>1</Quantity><Administration>2024-03-04T08:00:00</Administration></Dose></RxItems>" +
            "<RxNumber>123456</RxNumber></Rx></PatientRxs></Batch>";

        [Fact]
        public void SynMed_WorkOrderIsWrittenToTheFolderAndItsCopy_AndReportedAsUpdated()
        {
            var messenger = new SynMedMessenger();
            DispenserMessageDataContract reported = null;
            messenger.SetDispenserMessageCallback(m => reported = m);
            var request = new SynMedRequestDataContract
            {
                UniqueId = Guid.NewGuid(),
                WorkOrderNumber = "1234",
                RequestorId = "workstation-1",
                Message = "1|20240304|0800|02242345|1|BLANC ROND|METFORMIN 500|||123456|1001|Côté, Jeanne|FRC\n"
            };

            messenger.Send(_folder, _copyFolder, new DispenserOutputFileParamDataContract(), request, null, null);

            var latin1 = Encoding.GetEncoding("ISO-8859-1");
            Assert.Equal(request.Message, File.ReadAllText(Path.Combine(_folder, "1234.dat"), latin1));
            Assert.Equal(request.Message, File.ReadAllText(Path.Combine(_copyFolder, "1234.dat"), latin1));
            var status = Assert.IsType<DispenserStatusResultsDataContract>(reported.EventObject).Items.Single();
            Assert.Equal(DispenserMessageState.Success, reported.State);
            Assert.Equal("workstation-1", ((DispenserStatusResultsDataContract)reported.EventObject).TargetId);
            Assert.Equal(OutputStatus.WorkOrderStatusUpdateSucceeded, status.WorkOrderStatus);
        }

        [Fact]
        public void SynMed_WithoutFolderOrFtp_IsRefusedAndNothingIsReported()
        {
            var messenger = new SynMedMessenger();
            DispenserMessageDataContract reported = null;
            messenger.SetDispenserMessageCallback(m => reported = m);
            var request = new SynMedRequestDataContract { UniqueId = Guid.NewGuid(), WorkOrderNumber = "1234", Message = "1|\n" };

            var error = Assert.Throws<Exception>(() => messenger.Send(string.Empty, null, new DispenserOutputFileParamDataContract(), request, null, null));

            Assert.Equal("The folder path is not specified.", error.Message);
            Assert.Null(reported);
        }

        [Fact]
        public void Pacmed_BatchValidAgainstItsSchemaIsWrittenAsXml_AndReportedAccepted()
        {
            var messenger = new PacmedMessenger();
            DispenserMessageDataContract reported = null;
            messenger.SetDispenserMessageCallback(m => reported = m);
            var request = new PacmedRequestDataContract { UniqueId = Guid.NewGuid(), WorkOrderNumber = "5678", Message = PacmedBatch };

            messenger.Send(_folder, null, new DispenserOutputFileParamDataContract(), request, null, null);

            var written = System.Xml.Linq.XDocument.Load(Path.Combine(_folder, "5678.xml"));
            Assert.Equal("Côté", written.Descendants().Single(e => e.Name.LocalName == "LastName").Value);
            Assert.Equal(DispenserMessageState.Finished, reported.State);
            Assert.Equal(OutputStatus.Accepted, ((DispenserStatusResultsDataContract)reported.EventObject).Items.Single().WorkOrderStatus);
        }

        [Fact]
        public void Pacmed_BatchAgainstTheSchemaIsRefusedBeforeAnyFileIsWritten()
        {
            var messenger = new PacmedMessenger();
            var request = new PacmedRequestDataContract
            {
                UniqueId = Guid.NewGuid(),
                WorkOrderNumber = "5679",
                Message = PacmedBatch.Replace("<Quantity>1</Quantity>", "<Quantity>one</Quantity>")
            };

            Assert.Throws<PacmedValidationDiagnosticException>(() => messenger.Send(_folder, null, null, request, null, null));

            Assert.False(File.Exists(Path.Combine(_folder, "5679.xml")));
        }
    }
}
