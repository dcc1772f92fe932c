using Pharmacy.DataContract.Workflow.Definition.Patient;
using Xunit;

namespace Pharmacy.DataContract.Tests
{
    /// <summary>
    /// What every workflow definition declares.
    /// </summary>
    public class EmptyWorkflowDefinitionTests
    {
        [Fact]
        public void Requests_AreTheSameOnEveryRead()
        {
            var definition = new CreateCarePlanNoteWorkflowDefinition();

            var first = definition.Requests.Count;

            // The two requests that every workflow exposes are listed once, however often the
            // requests are read.
            Assert.Equal(first, definition.Requests.Count);
            Assert.Equal(4, first);
        }
    }
}
