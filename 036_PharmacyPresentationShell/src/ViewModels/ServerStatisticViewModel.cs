/*
 * Times two controller calls every five seconds and exposes the current, peak and rolling-average
 * results for binding. The constructor reads a speed cap and a sample count from app settings, and
 * it starts the timer only when the cap is nonzero. Each tick times Ping and then PingFacade on
 * the timer's thread, with -1 marking a failed call. It then passes both results to the
 * dispatcher, which updates the peaks, error counts, sample queues and bound properties and raises
 * change notifications.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Timers;
using Pharmacy.Presentation.Shell.Controllers.Interfaces;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Shell.ViewModels {
    public class ServerStatisticViewModel : BaseViewModel {
        private int _linkSpeed;
        private int _facadeLinkSpeed;
        private int _maximumLinkSpeed;
        private int _facadePeakSpeed;
        private int _linkPeakSpeed;
        private int _linkPingErrorCount;
        private int _linkFacadeErrorCount;
        private Queue<int> _facadeAverageSpeed;
        private Queue<int> _linkAverageSpeed;
        private int MaxInQueue = 10;
        /// <summary>
        /// Lazy, so the factory first runs when the first tick calls Ping, not during construction.
        /// </summary>
        private readonly Lazy<IServerStatisticController> _controller;

        protected IServerStatisticController Controller { get { return _controller.Value; } }
        public ServerStatisticViewModel(Func<IServerStatisticController> controllerFactory) {
            _controller = new Lazy<IServerStatisticController>(controllerFactory);
            _facadeAverageSpeed = new Queue<int>();
            _linkAverageSpeed = new Queue<int>();
            var maximumLinkSpeed = ConfigurationManager.AppSettings["PingMaximumLinkSpeed"];
            var maxInQueue = ConfigurationManager.AppSettings["PingMaximumInQueue"];
            // A missing setting falls back to 1000 and a non-numeric one makes int.Parse throw
            // here. A value of 0 means no timer is started and IsVisible is false.
            MaximumLinkSpeed = maximumLinkSpeed != null ? int.Parse(maximumLinkSpeed) : 1000;
            MaxInQueue = maxInQueue != null ? int.Parse(maxInQueue) : 10;
            if (MaximumLinkSpeed != 0) {
                var timer = new Timer();
                timer.Elapsed += UpdateLinkSpeed;
                // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why the
                // updates below go through Dispatcher.Invoke.
                timer.Interval = 5000;
                timer.Start();
            }
        }

        public bool IsVisible { get { return MaximumLinkSpeed != 0; } }


        private void UpdateLinkSpeed(object sender, ElapsedEventArgs e) {

            var stopWatch = new Stopwatch();
            stopWatch.Start();
            int newLinkSpeed;
            try {
                Controller.Ping();
                // Milliseconds since Start, so a Ping taking 120 ms yields 120.
                newLinkSpeed = Convert.ToInt32(stopWatch.ElapsedMilliseconds);
            }
            catch (Exception) {
                // -1 marks a failure. It is counted as an error and never enters the average
                // queue.
                newLinkSpeed = -1;
            }
            // Restart zeroes the watch so the facade timing excludes the time Ping took.
            stopWatch.Restart();
            int newFacadeLinkSpeed;
            try {
                Controller.PingFacade();
                newFacadeLinkSpeed = Convert.ToInt32(stopWatch.ElapsedMilliseconds);
            }
            catch (Exception)
            {
                newFacadeLinkSpeed = -1;
            }
            stopWatch.Stop();
            // Invoke blocks until the lambda has run on the dispatcher thread, so the queues and
            // fields are only changed there.
            Dispatcher.Invoke(
                () => {
                          // A failed call (-1) cannot raise a peak because peaks start at 0.
                          if (newLinkSpeed > PeakLinkSpeed) {
                              PeakLinkSpeed = newLinkSpeed;
                          }
                          if (newFacadeLinkSpeed > _facadePeakSpeed) {
                              FacadePeakLinkSpeed = newFacadeLinkSpeed;
                          }
                          // Trimming runs before the enqueue and only when the count exceeds
                          // MaxInQueue, so each queue settles at MaxInQueue + 1 samples. With 10,
                          // a queue at 11 drops to 10 and then grows back to 11.
                          if (_facadeAverageSpeed.Count > MaxInQueue) {
                              _facadeAverageSpeed.Dequeue();
                          }
                          if (_linkAverageSpeed.Count > MaxInQueue)
                          {
                              _linkAverageSpeed.Dequeue();
                          }

                          if (newFacadeLinkSpeed != -1) {
                              _facadeAverageSpeed.Enqueue(newFacadeLinkSpeed);
                          }
                          else {
                              LinkFacadeErrorCount++;
                          }

                          if (newLinkSpeed != -1) {
                              _linkAverageSpeed.Enqueue(newLinkSpeed);
                          } else {
                              LinkPingErrorCount++;
                          }
                          // The current speeds get -1 on failure, so the displayed value can be -1
                          // while the averages skip it.
                          LinkSpeed = newLinkSpeed;
                          FacadeLinkSpeed = newFacadeLinkSpeed;
                          // The averages are computed from the queues, so they need explicit
                          // notifications after the queues change.
                          RaisePropertyChanged(() => AverageLinkSpeed);
                          RaisePropertyChanged(() => FacadeAverageLinkSpeed);
                });
        }

        public int LinkSpeed {
            get { return _linkSpeed; }
            private set {
                // Clamped to the cap, so 1500 ms with a cap of 1000 is stored as 1000. The queues
                // hold raw values, so an average can exceed the cap.
                _linkSpeed = value > MaximumLinkSpeed ? MaximumLinkSpeed : value;
                RaisePropertyChanged(() => LinkSpeed);
            }
        }
        public int LinkPingErrorCount {
            get { return _linkPingErrorCount; }
            private set {
                _linkPingErrorCount = value;
                RaisePropertyChanged(() => LinkPingErrorCount);
            }
        }
        public int LinkFacadeErrorCount {
            get { return _linkFacadeErrorCount; }
            private set {
                _linkFacadeErrorCount = value;
                RaisePropertyChanged(() => LinkFacadeErrorCount);
            }
        }

        public int FacadeLinkSpeed {
            get { return _facadeLinkSpeed; }
            private set {
                _facadeLinkSpeed = value > MaximumLinkSpeed ? MaximumLinkSpeed : value;
                RaisePropertyChanged(() => FacadeLinkSpeed);
            }
        }
        public int FacadePeakLinkSpeed {
            get { return _facadePeakSpeed; }
            private set {
                _facadePeakSpeed = value > MaximumLinkSpeed ? MaximumLinkSpeed : value; 
                RaisePropertyChanged(() => FacadePeakLinkSpeed);
            }
        }
        public int PeakLinkSpeed {
            get { return  _linkPeakSpeed; }
            private set {
                _linkPeakSpeed = value > MaximumLinkSpeed ? MaximumLinkSpeed : value; 
                RaisePropertyChanged(() => PeakLinkSpeed);
            }
        }
        public int AverageLinkSpeed {
            get { return GetAverageFromQueue(_linkAverageSpeed); }
        }
        public int FacadeAverageLinkSpeed {
            get { return GetAverageFromQueue(_facadeAverageSpeed); }
        }

        private int GetAverageFromQueue(Queue<int> queue) {
            // Enumerable.Average throws on an empty sequence, so no samples yields 0.
            if (queue.Count == 0) return 0;
            // Convert.ToInt32 rounds halves to even, so 10.5 becomes 10 and 11.5 becomes 12.
            return Convert.ToInt32(queue.Average());
        }

        public int MaximumLinkSpeed {
            get { return _maximumLinkSpeed; }
            private set {
                _maximumLinkSpeed = value;
                RaisePropertyChanged(() => MaximumLinkSpeed);
            }
        }
    }

}
