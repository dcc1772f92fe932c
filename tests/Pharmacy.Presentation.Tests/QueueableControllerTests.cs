using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Castle.DynamicProxy;
using CommonServiceLocator;
using Pharmacy.Presentation.Controller;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    [Collection(ServiceLocatorCollection.Name)]
    public class QueueableControllerTests : IDisposable
    {
        /// <summary>
        /// Stands for the service locator and the logger it hands out: every interface asked for is a
        /// proxy that does nothing.
        /// </summary>
        private class SilentInterceptor : IInterceptor
        {
            private readonly ProxyGenerator _generator;

            public SilentInterceptor(ProxyGenerator generator)
            {
                _generator = generator;
            }

            public void Intercept(IInvocation invocation)
            {
                var returnType = invocation.Method.ReturnType;
                if (returnType.IsInterface)
                    invocation.ReturnValue = _generator.CreateInterfaceProxyWithoutTarget(returnType, this);
                else if (returnType.IsValueType && returnType != typeof(void))
                    invocation.ReturnValue = Activator.CreateInstance(returnType);
            }
        }

        public QueueableControllerTests()
        {
            var generator = new ProxyGenerator();
            var locator = generator.CreateInterfaceProxyWithoutTarget<IServiceLocator>(new SilentInterceptor(generator));
            ServiceLocator.SetLocatorProvider(() => locator);
        }

        public void Dispose()
        {
            ServiceLocator.SetLocatorProvider(null);
        }

        private static List<QueueableAction> Batch(Action action)
        {
            return new List<QueueableAction> { new QueueableAction(action, null) };
        }

        [Fact]
        public void ABatchQueuedBehindAFaultingBatchStillRuns()
        {
            var controller = new QueueableController("test", false);
            var release = new ManualResetEventSlim();
            var nextRan = new ManualResetEventSlim();

            controller.QueueAction(Batch(() =>
            {
                release.Wait();
                throw new InvalidOperationException("fault");
            }));
            controller.QueueAction(Batch(nextRan.Set));
            release.Set();

            Assert.True(nextRan.Wait(5000));
        }

        [Fact]
        public void ABatchThatFailsToChainDoesNotBlockTheNextOne()
        {
            var controller = new QueueableController("test", false);
            var nextRan = new ManualResetEventSlim();
            // The second step expects an int from the first, which gives none, so chaining it fails.
            var brokenChain = new List<QueueableAction>
            {
                new QueueableAction(() => { }, null),
                new QueueableAction<int>(i => { }, null)
            };

            Assert.Throws<TargetInvocationException>(() => controller.QueueAction(brokenChain));
            controller.QueueAction(Batch(nextRan.Set));

            Assert.True(nextRan.Wait(5000));
        }
    }
}
