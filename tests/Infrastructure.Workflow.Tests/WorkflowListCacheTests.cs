using System;
using Infrastructure.Cache.Memory;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Cache;
using Xunit;

namespace Infrastructure.Workflow.Tests
{
    public class WorkflowListCacheTests
    {
        private static WorkflowItem Item(WorkflowType type, Guid owner)
        {
            var instanceId = Guid.NewGuid();
            return new WorkflowItem
            {
                InstanceId = instanceId,
                Key = new KeyIdentifier(Guid.NewGuid()),
                Type = type,
                Owner = new WorkflowOwner { UniqueId = owner },
                WorkflowServerHost = "node1"
            };
        }

        [Fact]
        public void VisibleAndHiddenWorkflowsAreListedAndCountedApart()
        {
            var cache = new WorkflowListCache(new DefaultCache(), new Tenant(3, "tenant"));
            var user = Guid.NewGuid();
            var visible = Item(WorkflowType.ConsultPatient, user);
            var hidden = Item(WorkflowType.CreatePrescription, Guid.NewGuid());

            cache.Add(visible, true);
            cache.Add(hidden, false);

            Assert.Equal(1, cache.Count());
            Assert.Equal(2, cache.CountAll());
            Assert.Equal(new[] { visible.InstanceId }, cache.GetList(false).ConvertAll(i => i.InstanceId));
            Assert.Equal(2, cache.GetList(true).Count);
            Assert.Equal(visible.InstanceId, cache.GetActiveWorkflowForUser(user).InstanceId);
            Assert.True(cache.AnyKeyExists(new System.Collections.Generic.List<Guid> { (Guid)hidden.Key }));

            // Without the visibility, Delete finds it from the hidden list.
            cache.Delete(hidden, null);
            cache.Delete(visible, true);

            Assert.Equal(0, cache.Count());
            Assert.Equal(0, cache.CountAll());
            Assert.Empty(cache.GetList(true));
            Assert.Null(cache.GetActiveWorkflowForUser(user));
        }
    }
}
