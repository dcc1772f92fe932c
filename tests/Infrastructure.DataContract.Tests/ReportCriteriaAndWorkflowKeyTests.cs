using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Ssrs;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Enums;
using Xunit;

namespace Infrastructure.DataContract.Tests
{
    /// <summary>
    /// The criteria line printed on a report, the identity of a data contract, the keys that lock
    /// a workflow and the version of its stash.
    /// </summary>
    public class ReportCriteriaAndWorkflowKeyTests
    {
        public ReportCriteriaAndWorkflowKeyTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-CA");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-CA");
        }

        [Fact]
        public void ReportCriteria_GivesThePeriod_AndLeavesOutAMissingDate()
        {
            var start = new DateTime(2020, 3, 5);
            var end = new DateTime(2020, 3, 31);
            var report = new LabResultsReportParametersDataContract { StartDate = start, EndDate = end };

            Assert.Equal(string.Format("{0} {1} {2} {3}", GlobalSsrsReportParametersDataContractRes.From, start.ToShortDateString(),
                                       GlobalSsrsReportParametersDataContractRes.To, end.ToShortDateString()), report.Criteria);

            report.StartDate = null;
            Assert.Equal(string.Format("{0} {1}", GlobalSsrsReportParametersDataContractRes.To, end.ToShortDateString()), report.Criteria);
        }

        [Fact]
        public void LabResultsDates_GoToTheReportInItsDateFormat_WhateverTheCulture()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            var report = new LabResultsReportParametersDataContract { StartDate = new DateTime(2020, 3, 5), EndDate = new DateTime(2020, 3, 31) };

            var parameters = report.GetParametersReports();

            Assert.Equal("2020-03-05", parameters.Single(p => p.Name == "StartDate").Value);
            Assert.Equal("2020-03-31", parameters.Single(p => p.Name == "EndDate").Value);
        }

        [Fact]
        public void IncidentsCriteria_UsersChosenWithoutTheirNames_StillGiveTheLine()
        {
            var report = new IncidentsReportParametersDataContract
            {
                CausedByUserUniqueIds = new[] { Guid.NewGuid(), Guid.NewGuid() },
                CausedByUserNames = new List<string> { "Ann", "Bob" },
                ReportedByUserUniqueIds = new[] { Guid.NewGuid() }
            };

            string criteria = report.CriteriaLine2;

            Assert.Contains(": Ann, Bob; ", criteria);
            Assert.EndsWith(": ", criteria);
        }

        [Fact]
        public void PrescriptionTypesFilter_AllFourKindsGiveAll_NoneGivesNothing()
        {
            Assert.Equal(string.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.PrescriptionType, GlobalSsrsReportParametersDataContractRes.All),
                         SsrsReportParametersDataContractExtensions.BuildPrescriptionTypesFilter(true, true, true, true));
            Assert.Equal(string.Empty, SsrsReportParametersDataContractExtensions.BuildPrescriptionTypesFilter(false, false, false, false));
        }

        [Fact]
        public void DataContractBase_ToDataContractBase_KeepsOnlyTheIdentity()
        {
            var uniqueId = Guid.NewGuid();
            var report = new LabResultsReportParametersDataContract { Id = 7, UniqueId = uniqueId, IncludeGraph = true };

            DataContractBase identity = report.ToDataContractBase();

            Assert.IsType<DataContractBase>(identity);
            Assert.Equal(7, identity.Id);
            Assert.Equal(uniqueId, identity.UniqueId);
            Assert.True(identity.HasValue);
            Assert.False(new DataContractBase().HasValue);
        }

        [Fact]
        public void WorkflowKey_MatchesByKeyOrAdditionalKey_AndNotOtherwise()
        {
            Guid prescription = Guid.NewGuid();
            Guid patient = Guid.NewGuid();
            KeyIdentifier key = prescription;
            var additionnalKeys = new List<AdditionnalKeyIdentifier> { new AdditionnalKeyIdentifier(patient, AdditionnalKeyIdentifierType.Patient) };

            Assert.True(key.IsExistingInstance(additionnalKeys, new KeyIdentifier(prescription.ToString().ToUpperInvariant())));
            Assert.True(key.IsExistingInstance(additionnalKeys, patient));
            Assert.False(key.IsExistingInstance(additionnalKeys, Guid.NewGuid()));
            Assert.True(additionnalKeys.IsExistingAdditionnalKey(patient, AdditionnalKeyIdentifierType.Patient));
            Assert.False(additionnalKeys.IsExistingAdditionnalKey(patient, AdditionnalKeyIdentifierType.HealthProfessional));
            Assert.Equal(prescription, (Guid)key);
            Assert.Null((Guid?)new KeyIdentifier("RX-12"));
        }

        [Fact]
        public void WorkflowStash_Refresh_CopiesAServerVersion_AndStepsPastAClientOne()
        {
            var stash = new WorkflowStash("first", new StashVersion { Number = "4" });

            stash.Refresh(new WorkflowStash("second", StashVersion.ClientVersion));
            Assert.Equal("5", stash.Version.Number);
            Assert.Equal("second", stash.Data);

            stash.Refresh(new WorkflowStash("third", new StashVersion { Number = "9" }));
            Assert.Equal("9", stash.Version.Number);
            Assert.True(stash.Version > new StashVersion { Number = "5" });
        }

        [Fact]
        public void JsonHelper_RoundTripsAWorkflowItem()
        {
            var item = new WorkflowItem { InstanceId = Guid.NewGuid(), Key = new KeyIdentifier("RX-12"), Tags = new[] { "Rx", "30" } };

            var copy = DataContractJsonSerializerHelper.Deserialize<WorkflowItem>(DataContractJsonSerializerHelper.Serialize(item));

            Assert.Equal(item.InstanceId, copy.InstanceId);
            Assert.Equal(item.Key, copy.Key);
            Assert.Equal(item.Tags, copy.Tags);
        }
    }
}
