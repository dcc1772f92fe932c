using System;
using Pharmacy.DataContract.DIS.Compare;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Xunit;

namespace Pharmacy.DataContract.Tests
{
    /// <summary>
    /// Copies, merges and comparisons of patient records, their notes and their DIS data.
    /// </summary>
    public class ContractCopyTests
    {
        [Fact]
        public void PatientClone_KeepsTheInitial()
        {
            var patient = new PatientDataContract { Initial = "M", FirstName = "Jeanne", LastName = "Tremblay" };

            var clone = (PatientDataContract)patient.Clone();

            Assert.Equal("M", clone.Initial);
            Assert.Equal("Jeanne", clone.FirstName);
        }

        [Fact]
        public void MergeExternal_KeepsOneDetailPerUniqueId_AndTakesNotesWithoutDetails()
        {
            var detailId = Guid.NewGuid();
            var local = new NoteDataContract { NoteDetails = new[] { new NoteDetailDataContract { UniqueId = detailId, Text = "Take with food" } } };
            var edited = new NoteDataContract { NoteDetails = new[] { new NoteDetailDataContract { UniqueId = detailId, Text = "Take with food and water" } } };

            // The registry's edit of a detail already in the note adds no second detail with the
            // same UniqueId.
            Assert.Single(local.MergeExternal(edited).NoteDetails);

            // A note or an external note without details merges, and imports, like an empty one.
            Assert.Single(new NoteDataContract().MergeExternal(edited).NoteDetails);
            Assert.Single(local.MergeExternal(new NoteDataContract()).NoteDetails);
            Assert.Null(new NoteDataContract().Import().NoteDetails);
        }

        [Fact]
        public void DisMedicalConditionComparer_TwoMissingConditionsAreEqual()
        {
            Assert.True(new DisMedicalConditionComparer().Compare(null, null));
        }
    }
}
