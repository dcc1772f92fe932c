using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Pharmacy.Presentation.Launcher.Controller;
using Xunit;

namespace Pharmacy.Presentation.Launcher.Tests
{
    /// <summary>
    /// The update: a previous setup found in the common package cache is uninstalled, then the new
    /// setup is started; each step is reported through the callback.
    /// </summary>
    public class UpdateControllerTests
    {
        [Fact]
        public void WithoutAPackageCacheFolderTheUninstallSucceedsAndTheInstallIsStarted()
        {
            // This machine has no common package cache folder, so no previous setup is found. The
            // new setup does not exist either, so its start is reported with an error.
            var setup = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".exe");
            var steps = new List<Tuple<UpdateSteps, Exception>>();
            var previousContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            try
            {
                using (var done = new ManualResetEventSlim())
                {
                    new UpdateController().Update(setup, (step, error) =>
                    {
                        lock (steps)
                        {
                            steps.Add(Tuple.Create(step, error));
                        }
                        if (step == UpdateSteps.Install || (step == UpdateSteps.Uninstall && error != null))
                        {
                            done.Set();
                        }
                    });

                    Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previousContext);
            }

            lock (steps)
            {
                Assert.Contains(steps, s => s.Item1 == UpdateSteps.Uninstall && s.Item2 == null);
                Assert.Contains(steps, s => s.Item1 == UpdateSteps.Install);
            }
        }
    }
}
