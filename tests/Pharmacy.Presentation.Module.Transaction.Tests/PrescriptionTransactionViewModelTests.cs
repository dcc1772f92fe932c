using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.Serialization;
using Castle.DynamicProxy;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.ViewModels;
using Xunit;

namespace Pharmacy.Presentation.Module.Transaction.Tests
{
    public class PrescriptionTransactionViewModelTests
    {
        /// <summary>
        /// The transaction controller: keeps the transactions it is asked to delete.
        /// </summary>
        private sealed class DeleteRecorder : IInterceptor
        {
            public List<DataContractBase> Deleted { get; } = new List<DataContractBase>();

            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == nameof(ITransactionController.DeleteTransactions))
                {
                    Deleted.AddRange((List<DataContractBase>)invocation.Arguments[0]);
                }
            }
        }

        /// <summary>
        /// The view-model base needs the WPF application and the container, which Mono lacks; an
        /// inactive screen raises no event, and execution reads nothing else the constructor sets.
        /// </summary>
        private static T Create<T>()
        {
            var viewModel = (T)FormatterServices.GetUninitializedObject(typeof(T));
            GC.SuppressFinalize(viewModel);
            return viewModel;
        }

        private static void Set<T>(object target, string property, object value)
        {
            typeof(T).GetProperty(property).SetValue(target, value);
        }

        [Fact]
        public void ExecutingCheckedTransactionsDeletesTheirScheduledTransactions()
        {
            var scheduledTransaction = new ScheduledTransactionDataContract { UniqueId = Guid.NewGuid() };
            var detail = Create<TransactionDetailTreeItemViewModel>();
            Set<TransactionDetailTreeItemViewModel>(detail, nameof(TransactionDetailTreeItemViewModel.Transaction), scheduledTransaction);
            var treeItem = Create<PrescriptionTransactionTreeItemViewModel>();
            Set<TransactionTreeItemViewModel<ScheduledTransactionSearchResultDataContract>>(treeItem, nameof(treeItem.Result), new ScheduledTransactionSearchResultDataContract());
            Set<TransactionTreeItemViewModel<ScheduledTransactionSearchResultDataContract>>(treeItem, nameof(treeItem.TransactionDetailTreeItems), new ObservableCollection<TransactionDetailTreeItemViewModel> { detail });
            treeItem.Checked = true;
            var recorder = new DeleteRecorder();
            var screen = Create<DisTransactionViewModel>();
            var baseType = typeof(DisTransactionViewModel).BaseType.BaseType;
            baseType.GetProperty(nameof(screen.PendingTransactions)).SetValue(screen, new ObservableCollection<PrescriptionTransactionTreeItemViewModel> { treeItem });
            baseType.GetField("_transactionController", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(screen, new Lazy<ITransactionController>(() => new ProxyGenerator().CreateInterfaceProxyWithoutTarget<ITransactionController>(recorder)));

            typeof(PrescriptionTransactionViewModel).GetMethod("ExecutePendingTransactions", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, null);

            Assert.Equal(scheduledTransaction.UniqueId, Assert.Single(recorder.Deleted).UniqueId);
            Assert.False(treeItem.Checked);
        }
    }
}
