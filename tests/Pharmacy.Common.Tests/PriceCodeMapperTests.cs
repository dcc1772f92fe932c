namespace Pharmacy.Common.Tests
{
    using CompoundingDetailDataContract = Infrastructure.DataContract.CDM.CompoundingDetailDataContract;
    using CompoundingTypeDataContract = Infrastructure.DataContract.CDM.CompoundingTypeDataContract;
    using SpecialConsiderationDataContract = Infrastructure.DataContract.CDM.SpecialConsiderationDataContract;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.ProfessionalService.Enum;
    using Pharmacy.Common.Business.ThirdParty;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.DataContract.ProfessionalService;
    using Xunit;

    /// <summary>
    /// The insurers' price codes of a claimed prescription service.
    /// </summary>
    public class PriceCodeMapperTests
    {
        private static PrescriptionServiceDataContract Service(string priceCode)
        {
            var service = new PrescriptionServiceDataContract();
            service.PrescriptionServiceSpecific.PriceCode = priceCode;
            return service;
        }

        [Theory]
        [InlineData("U03", "U03")]
        [InlineData("U05", "U05")]
        [InlineData("U01", "")]
        [InlineData(null, "")]
        public void Nunatsiavut_KeepsOnlyTheSpecialCodes(string stored, string expected)
        {
            Assert.Equal(expected, NunatsiavutPriceCodeMapper.GetPriceCode(Service(stored)));
        }

        [Fact]
        public void Odb_ProductThenCompoundThenStoredCode()
        {
            var smokingCessation = Service("O52");
            smokingCessation.Common.ProductUniqueId = ConstantUniqueIds.SmokingCessationProgramInitialConsultation;
            Assert.Equal("O03", OdbPriceCodeMapper.GetPriceCode(smokingCessation));

            var methadone = Service(null);
            methadone.Common.Compound = new PrescriptionCompoundDataContract
            {
                CompoundType = new CompoundingTypeDataContract { Type = StandardCompoundingType.NonDrugOrLabel },
                CompoundDetail = new CompoundingDetailDataContract { StandardDetail = StandardCompoundingDetail.Methadone }
            };
            Assert.Equal("O01", OdbPriceCodeMapper.GetPriceCode(methadone));
            Assert.Equal("O01", OdbPriceCodeMapper.GetStandardOdbCode(methadone));

            Assert.Equal("O52", OdbPriceCodeMapper.GetPriceCode(Service("O52")));
            Assert.Equal(string.Empty, OdbPriceCodeMapper.GetPriceCode(Service("O99")));
            Assert.Equal("O00", OdbPriceCodeMapper.GetStandardOdbCode(Service(null)));
        }

        [Theory]
        [InlineData(OdbConstants.OpinionNotFilled, "O09")]
        [InlineData(OdbConstants.LtcMedsCheckPin, "O24")]
        [InlineData("00000000", null)]
        public void Odb_PinGivesItsCode(string pin, string expected)
        {
            Assert.Equal(expected, OdbPriceCodeMapper.GetPriceCodeByPin(pin));
        }

        [Theory]
        [InlineData("B", "00971294", "S22")]
        [InlineData("C", "00971324", "S21")]
        [InlineData("B", "00971324", null)]
        public void Cpha_ClinicalInterventionPinOverridesTheDefaultCode(string serviceType, string pin, string expected)
        {
            var intervention = new ProfessionalServiceDataContract
            {
                Type = ProfessionalServiceType.ClinicalIntervention,
                ProfessionalServiceSource = ProfessionalServiceSource.AdministrativeService,
                SpecialConsiderations = new[]
                {
                    new ThirdPartySpecialConsiderationDataContract
                    {
                        SpecialConsideration = new SpecialConsiderationDataContract { Type = SpecialConsiderationType.ServiceType },
                        SpecialConsiderationCode = serviceType
                    }
                }
            };

            Assert.Equal(expected ?? intervention.DefaultPriceCode(), CphaPriceCodeMapper.GetPriceCodeByPin(intervention, pin));
        }

        [Theory]
        [InlineData(ProfessionalServiceSubtype.DrugInterferenceScreeningAndIdentification, "N10")]
        [InlineData(ProfessionalServiceSubtype.NaloxoneOverdoseIntervention, "N19")]
        [InlineData(ProfessionalServiceSubtype.Undefined, "")]
        public void Nlpdp_ServiceSubtypeGivesItsCode(ProfessionalServiceSubtype subtype, string expected)
        {
            Assert.Equal(expected, NlpdpPriceCodeMapper.GetPriceCodeByServiceSubtype(subtype));
        }

        private static ThirdPartySpecialConsiderationDataContract RamqCode(string code, SpecialConsiderationAutomaticSelection selection = SpecialConsiderationAutomaticSelection.AutomaticSelection)
        {
            return new ThirdPartySpecialConsiderationDataContract
            {
                AdjudicatorAgreementType = AdjudicatorAgreementType.PAT,
                AutomaticSelection = selection,
                SpecialConsideration = new SpecialConsiderationDataContract { Type = SpecialConsiderationType.ThirdPartyCode, Code = code }
            };
        }

        [Fact]
        public void Ramq_ThirdPartyCodeGivesItsCodeOnlyForPat()
        {
            var mapper = new RamqCodeToPriceCodeMapper();

            Assert.Equal("B07", mapper.GetPriceCode(AdjudicatorAgreementType.PAT, new[] { RamqCode("x") }, null).Code);
            // The last consideration is tried first; an unknown code moves on to the one before.
            Assert.Equal("B02", mapper.GetPriceCode(AdjudicatorAgreementType.PAT, new[] { RamqCode("2"), RamqCode("ZZ") }, null).Code);
            Assert.Equal("B41", mapper.GetPriceCode(AdjudicatorAgreementType.PAT, new[] { RamqCode("X", SpecialConsiderationAutomaticSelection.No) }, null).Code);
            Assert.Equal("B28", mapper.GetPriceCode(AdjudicatorAgreementType.PAT, new[] { RamqCode("I") }, null).Code);
            Assert.Equal(string.Empty, mapper.GetPriceCode(AdjudicatorAgreementType.PAT, null, null).Code);
            Assert.Null(mapper.GetPriceCode(AdjudicatorAgreementType.Ramq, new[] { RamqCode("X") }, null));
        }
    }
}
