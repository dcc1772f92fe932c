using System;
using System.Reflection;
using System.Runtime.Serialization;
using Castle.DynamicProxy;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.EventsHistory;
using Infrastructure.DataContract.EventsHistory.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.ViewModel;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    public class EventsHistoryViewModelTests
    {
        /// <summary>
        /// Stands for the controller: counts the reads and answers none of them.
        /// </summary>
        private sealed class CountingController : IInterceptor
        {
            public int Reads { get; private set; }

            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == nameof(IEventsHistoryController.ReadEventsHistory))
                    Reads++;
            }
        }

        /// <summary>
        /// A history view whose reads go to the given controller.
        /// </summary>
        private static EventsHistoryViewModel NewHistory(CountingController controller)
        {
            // The view-model base needs the WPF application, which Mono lacks; the date filters read nothing that it sets.
            var history = (EventsHistoryViewModel)FormatterServices.GetUninitializedObject(typeof(EventsHistoryViewModel));
            GC.SuppressFinalize(history);
            var proxy = new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IEventsHistoryController>(controller);
            Set(history, "_eventsHistoryController", new Lazy<IEventsHistoryController>(() => proxy));
            Set(history, nameof(EventsHistoryViewModel.LoadNextEventsHistoriesCommand), new DelegateCommand(() => { }));
            return history;
        }

        private static void Set(EventsHistoryViewModel history, string name, object value)
        {
            var field = typeof(EventsHistoryViewModel).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
            if (field != null)
                field.SetValue(history, value);
            else
                typeof(EventsHistoryViewModel).GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(history, value);
        }

        [Fact]
        public void ADateEditedUnderAQuickFilterIsReadOnce()
        {
            var controller = new CountingController();
            var history = NewHistory(controller);
            Set(history, "CurrentReadEventsHistoriesCriteria", new ReadEventsHistoriesDataContract { ReferenceType = ReferenceType.PrescriptionService });
            Set(history, "ReferenceUniqueId", Guid.NewGuid());
            Set(history, "_quickDateFilterValue", QuickDateFilter.LastWeek);

            history.FromDateFilter = DateTime.Today.AddDays(-3);

            Assert.Equal(1, controller.Reads);
            Assert.Equal(QuickDateFilter.Customized, history.QuickDateFilterValue);
        }

        [Fact]
        public void ADateEditedBeforeAnyReferenceReadsNothing()
        {
            var controller = new CountingController();
            var history = NewHistory(controller);

            history.FromDateFilter = DateTime.Today.AddDays(-3);

            Assert.Equal(0, controller.Reads);
            Assert.Equal(QuickDateFilter.Customized, history.QuickDateFilterValue);
        }
    }
}
