using System.Linq;
using Ixbenia.Data.Dur.Input;
using Ixbenia.Data.Dur.Output;
using Ixbenia.Data.RxConsultAction.Eco;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Ixbenia.Data.Tests
{
    public class DurAnalysisJsonTests
    {
        private static RxvEngineAnalysisInput NewInput()
        {
            return new RxvEngineAnalysisInput
            {
                Query = new RxvEngineAnalysisInputQuery
                {
                    Config = new RxvEngineAnalysisInputQueryConfig { Zone = new[] { "QC" } },
                    Service = new RxvEngineAnalysisInputQueryService { Id = "dur", AnalysisMode = 2, Config = new RxvEngineAnalysisInputQueryServiceConfig { IncludeErrorCodes = 1 } }
                },
                Profile = new RxvEngineAnalysisInputProfile
                {
                    Patient = new RxvEngineAnalysisInputProfilePatient { Gender = "F", Age = new RxvEngineAnalysisInputProfilePatientAge { Years = 70 } },
                    Medications = new[]
                    {
                        new RxvEngineAnalysisInputProfileMedication
                        {
                            Product = new[] { new RxvEngineAnalysisInputProfileMedicationProduct { Code = "02242903", Fmt = "din" } },
                            Doses = new[] { new RxvEngineAnalysisInputProfileMedicationDose { Gen = "1 co die" } }
                        }
                    },
                    Diagnoses = new[] { new RxvEngineAnalysisInputProfileDiagnosis { Code = "I10", From = new RxvEngineAnalysisInputFrom { Code = "I10", Fmt = "icd10" } } }
                },
                Institution = new RxvEngineAnalysisInputInstitution { Type = 1, Name = "Pharmacie" },
                ViewerConfig = new RxvEngineAnalysisInputViewerConfig { Language = "fr" },
                Professionals = new[] { new RxvEngineAnalysisInputProfessional { LastName = "Roy", Email = "roy@example.org" } }
            };
        }

        [Fact]
        public void Input_IsWrittenWithItsJsonNames_AndLeavesOutUnsetValues()
        {
            var json = JObject.Parse(JsonConvert.SerializeObject(NewInput()));

            Assert.Equal("QC", (string)json["query"]["config"]["zone"][0]);
            Assert.Equal(2, (int)json["query"]["service"]["analysisMode"]);
            Assert.Equal(1, (int)json["query"]["service"]["config"]["includeErrorCodes"]);
            Assert.Null(json["query"]["service"]["config"]["dinSource"]);
            Assert.Equal("02242903", (string)json["profile"]["medications"][0]["product"][0]["code"]);
            Assert.Equal("icd10", (string)json["profile"]["diagnoses"][0]["from"]["fmt"]);
            Assert.Equal(0, (int)json["profile"]["diagnoses"][0]["active"]);
            Assert.Null(json["profile"]["patient"]["weightKg"]);
            Assert.Equal("fr", (string)json["viewerConfig"]["language"]);
            Assert.Equal("roy@example.org", (string)json["professionals"][0]["eMail"]);
        }

        [Fact]
        public void Input_IsReadBack_AndFailsOnMissingRequiredOrNullValues()
        {
            var json = JObject.Parse(JsonConvert.SerializeObject(NewInput()));
            Assert.Equal("I10", JsonConvert.DeserializeObject<RxvEngineAnalysisInput>(json.ToString()).Profile.Diagnoses[0].Code);

            ((JObject)json["profile"]["diagnoses"][0]["from"]).Remove("fmt");
            Assert.Throws<JsonSerializationException>(() => JsonConvert.DeserializeObject<RxvEngineAnalysisInput>(json.ToString()));

            json = JObject.Parse(JsonConvert.SerializeObject(NewInput()));
            json["viewerConfig"] = null;
            Assert.Throws<JsonSerializationException>(() => JsonConvert.DeserializeObject<RxvEngineAnalysisInput>(json.ToString()));
        }

        [Fact]
        public void Output_IsReadFromJson()
        {
            const string summaryJson = @"{ ""mostSevereAlertLevel"": 3,
                ""errors"": [ { ""code"": ""E12"", ""level"": 2, ""message"": { ""fr"": ""Produit inconnu"", ""en"": ""Unknown product"" } } ],
                ""alertTypes"": { ""interaction"": { ""count"": 2, ""description"": { ""en"": ""Interactions"" } } } }";
            const string profileJson = @"{ ""medications"": [ { ""description"": { ""name"": { ""en"": ""Warfarin"" } },
                ""product"": [ { ""code"": ""123"", ""from"": { ""code"": ""02242903"", ""fmt"": ""din"" },
                    ""unrecognized"": { ""reason"": ""notMarketed"" },
                    ""displayNames"": { ""usual"": { ""fr"": ""Warfarine"" } } } ] } ],
                ""rxProblems"": [ { ""displayNames"": { ""usual"": { ""en"": ""Hypertension"" } }, ""altDescription"": { ""form"": { ""fr"": ""co"" } } } ] }";
            const string alertJson = @"{ ""type"": ""interaction"", ""level"": 3, ""message"": { ""fr"": ""Risque de saignement"", ""en"": ""Bleeding risk"" },
                ""alternateForms"": [ { ""en"": ""Short"" } ], ""basis"": { ""products"": [ 0, 1 ] }, ""filterSource"": [ { ""filterGroup"": ""G1"" } ] }";
            const string vigilanceJson = @"{ ""value"": 92.5, ""basis"": [ { ""p"": 0, ""c"": 0, ""i"": 1, ""value"": 92.5 } ] }";

            var summary = JsonConvert.DeserializeObject<RxvEngineAnalysisOutputSummary>(summaryJson);
            var profile = JsonConvert.DeserializeObject<RxvEngineAnalysisOutputProfile>(profileJson);
            var alert = JsonConvert.DeserializeObject<RxvEngineAnalysisOutputAlert>(alertJson);
            var vigilance = JsonConvert.DeserializeObject<RxvEngineAnalysisOutputOralMorphineEquivalenceVigilance>(vigilanceJson);

            Assert.Equal(3, summary.MostSevereAlertLevel);
            Assert.Equal("Unknown product", summary.Errors[0].Message.En);
            Assert.Equal("Interactions", summary.AlertTypes["interaction"].Description.En);
            var product = profile.Medications[0].Product[0];
            Assert.Equal("Warfarin", profile.Medications[0].Description.Name.En);
            Assert.Equal("din", product.From.Fmt);
            Assert.Equal("Warfarine", product.DisplayNames.Usual.Fr);
            Assert.Equal("notMarketed", (string)product.Unrecognized.Data["reason"]);
            Assert.Equal("Hypertension", profile.RxProblems[0].DisplayNames["usual"].En);
            Assert.Equal("co", profile.RxProblems[0].AltDescription.Form.Fr);
            Assert.Equal("Bleeding risk", alert.Message.En);
            Assert.Equal("Short", alert.AlternateForms.Single().En);
            Assert.Equal("G1", (string)alert.FilterSource[0].Data["filterGroup"]);
            Assert.Equal(1, (int)alert.Basis.Data["products"][1]);
            Assert.Equal(1, vigilance.Basis[0].I);
            Assert.Equal(92.5m, vigilance.Basis[0].Value);
        }

        [Fact]
        public void OutputPatient_WithoutClearanceValue_IsWrittenBackWithoutValue()
        {
            var patient = JsonConvert.DeserializeObject<RxvEngineAnalysisOutputProfilePatient>(@"{ ""creatinineClearance"": { ""units"": 1 } }");

            var written = JObject.Parse(JsonConvert.SerializeObject(patient));

            Assert.Equal(1, (int)written["creatinineClearance"]["units"]);
            Assert.Null(written["creatinineClearance"]["value"]);
        }

        [Fact]
        public void OutputViewerConfig_KeepsItsOutputDestinations()
        {
            var config = JsonConvert.DeserializeObject<RxvEngineAnalysisOutputViewerConfig>(
                @"{ ""language"": ""fr"", ""output"": { ""destinations"": [ { ""type"": ""print"", ""isCritical"": 1 }, { ""type"": ""fax"" } ] } }");

            var written = JObject.Parse(JsonConvert.SerializeObject(config));

            Assert.Equal("print", (string)written.SelectToken("output.destinations[0].type"));
            Assert.Equal("fax", (string)written.SelectToken("output.destinations[1].type"));
        }

        [Fact]
        public void EcoDocument_IsReadAndWrittenBack()
        {
            const string ecoJson = @"[ { ""metaData"": { ""version"": ""2"" },
                ""summary"": { ""clinicalServiceId"": ""cs-QC_006"", ""dateTime"": ""2024-03-05T10:00:00-05:00"", ""title"": { ""fr"": ""Renouvellement"", ""en"": ""Renewal"" } },
                ""linkedTo"": { ""prescriptions"": [ { ""id"": ""1234"", ""products"": [ { ""din"": ""02242903"" } ] } ],
                    ""userHooks"": [ { ""source"": ""linkedTo.prescriptions[0]"", ""userHook"": { ""prescriberUniqueId"": ""p-1"" } } ] },
                ""outcomes"": { ""claims"": [ { ""payer"": 0, ""code"": ""A1"", ""detail"": { ""interventionCode"": ""HAHB"" } } ],
                    ""prescriptions"": [ { ""duration"": 30, ""linkedToPrescriptionSeq"": [ 0 ], ""refills"": { ""number"": 2, ""endDate"": ""2024-06-01T00:00:00Z"" } } ] } } ]";

            var ecos = RxConsultActionEcoExtensions.Deserialize(ecoJson);
            var eco = ecos.Single();
            Assert.Equal("cs-QC_006", eco.Summary.ClinicalServiceId);
            Assert.Equal(-5, eco.Summary.DateTime.Offset.Hours);
            Assert.Equal("Renewal", eco.Summary.Title.En);
            Assert.Equal("02242903", eco.LinkedTo.Prescriptions[0].Products[0].Din);
            Assert.Equal("p-1", eco.LinkedTo.UserHooks[0].UserHook.PrescriberUniqueId);
            Assert.Equal("HAHB", eco.Outcomes.Claims[0].Detail.InterventionCode);
            Assert.Equal(2, eco.Outcomes.Prescriptions[0].Refills.Number);
            Assert.Equal(0, eco.Outcomes.Prescriptions[0].LinkedToPrescriptionSeq[0]);

            var written = JArray.Parse(ecos.Serialize());
            Assert.Equal("2", (string)written[0]["metaData"]["version"]);
            Assert.Null(RxConsultActionEcoExtensions.Deserialize("[]"));
            Assert.Null(new RxConsultActionEco[0].Serialize());
        }
    }
}
