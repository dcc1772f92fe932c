/*
 * Helpers for filling input context parameters. A static method swaps the input context parameter
 * entry of a workflow context parameter. LoadData fetches only the data contracts whose ids are
 * not already present: it relies on GetGuidsToLoad for the missing, deduplicated ids and calls the
 * supplied read delegate once with all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.Collection;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Server.InputContextParameters;

namespace Infrastructure.Workflow.Interfaces.Workflow
{
    public class LoadInputContextParameterBase
    {
        public static IWorkflowContextParameter ReplaceInputContextParameter(
            IWorkflowContextParameter workflowContextParameter, IInputContextParameter currentInputParameter)
        {
            var currentDictionaryEntry = workflowContextParameter.ToList();
            // When no entry matches, Find returns default(KeyValuePair) with a null key, which is
            // why the key is checked again before removing.
            var inputContextParameter = currentDictionaryEntry.Find(
                i => i.Key == typeof (InputContextParameter).Name);

            if (inputContextParameter.Key == typeof(InputContextParameter).Name)
            {
                currentDictionaryEntry.Remove(inputContextParameter);
            }
            currentDictionaryEntry.Add(new KeyValuePair<string, object>(
                typeof(InputContextParameter).Name, currentInputParameter));
            // Builds a new parameter object from the copied entries and keeps the original
            // workflow type; the passed-in object is not changed here.
            return new WorkflowContextParameter(currentDictionaryEntry, workflowContextParameter.WorkflowType);
        }

        /// <summary>
        /// The collection is passed by ref so that a null one can be replaced by a new list the
        /// caller then sees.
        /// </summary>
        protected void LoadData<T>(ref ConcurrentList<T> inputContextParameterCollection, Func<GuidListDataContract, T[]> readList, ConcurrentList<Guid> uniqueIdsToLoad)
            where T : DataContractBase
        {
            // Get data that needs to be loaded from the database
            if (inputContextParameterCollection == null)
            {
                inputContextParameterCollection = new ConcurrentList<T>();
            }
            var guidsToLoad = GetGuidsToLoad(uniqueIdsToLoad, inputContextParameterCollection);

            // Load the data
			if (!guidsToLoad.Any())
				return;
            // Example: ids {A, B, B} with A already loaded give one read call for [B]; nothing is
            // read when every id is present.
            var dataContractCollection = readList.Invoke(new GuidListDataContract() { Guids = guidsToLoad.ToList() });
            if (dataContractCollection != null)
                inputContextParameterCollection.AddRange(dataContractCollection);
        }

        protected ConcurrentList<Guid> GetGuidsToLoad<T>(ConcurrentList<Guid> uniqueIdsToLoad, ConcurrentList<T> dataContracts) where T : DataContractBase
        {
            // If no predefined collection has been garther --> return all Guid
            if (dataContracts == null)
                return uniqueIdsToLoad.Distinct().ToConcurrentList();

            // Load only data not already in the input context parameters
            var loadedUniqueId = dataContracts.Select(i => i.UniqueId);
            return uniqueIdsToLoad.Where(i => !loadedUniqueId.Contains(i)).Distinct().ToConcurrentList();
        }
    }
}
