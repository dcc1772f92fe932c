/*
 * Debounces searches with two QueueableControllers in last-action mode: a direct queue runs the
 * search at once, and a delayed queue first waits for a time picked from the keyword length. Every
 * new search cancels both queues, so only the newest search's callback runs on the UI scheduler.
 * The delay step blocks on _waitEvent, which the next search sets to cut the wait short.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Infrastructure.Common.Context;
using Infrastructure.DataContract.Interface;
using CommonServiceLocator;
using Unity;

namespace Pharmacy.Presentation.Controller
{
    public class SearchController
    {
        /// <summary>
        /// Default delay in milliseconds, used when the parameter is not search criteria.
        /// </summary>
        public const int SearchDelay = 400;
        private readonly QueueableController _directSearchQueue = new QueueableController("SearchController.DirectSearch");
        private readonly IShellConfigurationManager _configurationManager;
        private readonly QueueableController _searchQueue = new QueueableController("SearchController.Search");
        /// <summary>
        /// Set by each delayed search to release a Wait still sleeping for the previous one; Wait
        /// resets it before sleeping.
        /// </summary>
        private readonly ManualResetEvent _waitEvent = new ManualResetEvent(false);

        public SearchController()
        {
            // Requires the service locator to be set and the configuration manager to be
            // registered in the Unity container.
            _configurationManager = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IShellConfigurationManager>();
        }

        public void Cancel()
        {
            _searchQueue.Cancel();
            _directSearchQueue.Cancel();
        }

        /// <summary>
        /// With true, DoExecActions on either queue blocks until the batch's tasks have ended.
        /// </summary>
        public void ConfigureWaitForCompletion(bool waitForCompletion)
        {
            _searchQueue.WaitForCompletion = waitForCompletion;
            _directSearchQueue.WaitForCompletion = waitForCompletion;
        }

        public void Search<TParam, TResult>(TParam param, Func<TParam, TResult> async, Action<TResult> callback, bool direct)
        {
            // A null callback acts as a cancel request for both queues.
            if (callback == null)
            {
                Cancel();
                return;
            }

            // Search step, then UI callback; the callback is queued as is, without the
            // active-context check that QueueableController.Enqueue adds.
            List<QueueableAction> actions = new List<QueueableAction>(3)
            {
                new QueueableAction<TParam, TResult>(async, SecurityContext.Current)
                {
                    Param = param,
                    RunOnUI = false
                },
                new QueueableAction<TResult>(callback, SecurityContext.Current)
                {
                    RunOnUI = true
                }
            };

            // Cancel running search
            _searchQueue.Cancel();
            // Both queues are canceled, so a direct search also stops a delayed one and the
            // reverse.
            _directSearchQueue.Cancel();

            if (direct)
            {
                _directSearchQueue.QueueAction(actions);
                return;
            }

            // Wakes a Wait still delaying the previous search, so that batch ends promptly; its
            // later steps were canceled just above.
            _waitEvent.Set();

            // The wait step passes param through unchanged, so after the delay the search step
            // receives it as its input.
            actions.Insert(0, new QueueableAction<TParam, TParam>(Wait, SecurityContext.Current)
                {
                    Param = param,
                    RunOnUI = false
                });
            
            _searchQueue.QueueAction(actions);
        }

        /// <summary>
        /// Resets first so an earlier Set does not end this wait at once; returns early if a newer
        /// search sets the event.
        /// </summary>
        private TParam Wait<TParam>(TParam param)
        {
            _waitEvent.Reset();
            _waitEvent.WaitOne(GetSearchDelay(param));

            return param;
        }

        /// <summary>
        /// Delay in ms: a trimmed keyword length of 1 to 4 picks the matching per-length setting,
        /// any other length (0, or 5 and more) the 5-char one; a non-empty override on the criteria
        /// wins over the configuration manager. Example: " ab " trims to length 2, so the 2-char
        /// value is used. Keywords must be non-null and the chosen string must parse as an integer.
        /// </summary>
        public int GetSearchDelay<TParam>(TParam param)
        {
            var searchDelay = SearchDelay.ToString(CultureInfo.InvariantCulture);

            ISearchCriteriaDataContract criteria = param as ISearchCriteriaDataContract;
            if (criteria == null) return Int32.Parse(searchDelay);

            ISearchCriteriaDataContractOverride criteriaOverride = criteria as ISearchCriteriaDataContractOverride;

            searchDelay = String.IsNullOrEmpty(criteriaOverride?.SearchControllerSearchDelay5CharOverride) ? 
                _configurationManager.SearchControllerSearchDelay5Char : 
                criteriaOverride.SearchControllerSearchDelay5CharOverride;

            switch (criteria.Keywords.Trim().Length)
            {
                case 1:
                    searchDelay = 
                        String.IsNullOrEmpty(criteriaOverride?.SearchControllerSearchDelay1CharOverride) ? 
                        _configurationManager.SearchControllerSearchDelay1Char : 
                        criteriaOverride.SearchControllerSearchDelay1CharOverride;
                    break;
                case 2:
                    searchDelay =
                        String.IsNullOrEmpty(criteriaOverride?.SearchControllerSearchDelay2CharOverride) ? 
                        _configurationManager.SearchControllerSearchDelay2Char : 
                        criteriaOverride.SearchControllerSearchDelay2CharOverride;
                    break;
                case 3:
                    searchDelay =
                        String.IsNullOrEmpty(criteriaOverride?.SearchControllerSearchDelay3CharOverride) ? 
                        _configurationManager.SearchControllerSearchDelay3Char : 
                        criteriaOverride.SearchControllerSearchDelay3CharOverride;
                    break;
                case 4:
                    searchDelay =
                        String.IsNullOrEmpty(criteriaOverride?.SearchControllerSearchDelay4CharOverride) ? 
                        _configurationManager.SearchControllerSearchDelay4Char : 
                        criteriaOverride.SearchControllerSearchDelay4CharOverride;
                    break;
            }

            return Int32.Parse(searchDelay);
        }

        /// <summary>
        /// Creates count independent controllers, each with its own queues and wait event.
        /// </summary>
        public static List<SearchController> InitList(int count)
        {
            List<SearchController> list = new List<SearchController>(count);
            for (int i = 0; i < count; i++)
            {
                list.Add(new SearchController());
            }
            return list;
        }
    }
}
