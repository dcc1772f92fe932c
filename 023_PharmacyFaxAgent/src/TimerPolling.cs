/*
 * Runs one action on the period given, using the shared timer task service.
 */
using System;
using Infrastructure.Common;
using Infrastructure.Common.Interfaces;

namespace Pharmacy.FaxAgent
{
    public class TimerPolling : TimerTaskService
    {
        private readonly Action _actionToExecute;

        public TimerPolling(int timerPeriod, int communicationErrorInterval, Action actionToExecute) : base(0, communicationErrorInterval, timerPeriod)
        {
            _actionToExecute = actionToExecute;
        }

        protected override void ExecuteTask()
        {
            // The timer is stopped before the action runs, and nothing here starts it again.
            Stop();
            _actionToExecute();
        }
    }
}
