/*
 * Turns raw DIS service results into DisResponse objects. Every path sets a Name, localized in
 * English and French from the DisMessageName resources by GenerateGlobalString. ProcessQuery and
 * the public ConvertResponse both delegate to the private ConvertResponse. It copies status,
 * issues, issue management and broadcast data, and maps a null result to Failure. GetDisResponse
 * builds a bare response holding only a name and a status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;

namespace Pharmacy.DataContract.DIS
{
    public class DisResponseUtil
    {

        /// <summary>
        /// Looks up the same resource name under the English and the French culture and pairs the
        /// two texts.
        /// </summary>
        public static StringDataContract GenerateGlobalString(string resourceName)
        {
            return new StringDataContract(
                DisMessageName.ResourceManager.GetString(resourceName, StringDataContract.EnglishCultureInfo),
                DisMessageName.ResourceManager.GetString(resourceName, StringDataContract.FrenchCultureInfo));
        }

        /// <summary>
        /// Accepts either a paged query result or a plain DIS response; anything else becomes null
        /// through the as casts and ends as Failure.
        /// </summary>
        public static DisQueryResponse<T> ProcessQuery<T>(object result, string resourceName) where T : class
        {
            var queryResponse = new DisQueryResponse<T>();

            // Check if result is a query response or a DIS response
            var queryResult = result as DisQueryResponseDataContract<T>;
            if (queryResult != null)
            {
                ConvertResponse(queryResponse, queryResult, resourceName);
                // Only the query path sets Result and pagination; the plain path leaves both at
                // their defaults.
                queryResponse.Result = queryResult.Result;
                queryResponse.QueryInformation = queryResult.PaginationInformation;
            }
            else
            {
                ConvertResponse(queryResponse, result as DisResponseDataContract, resourceName);
            }

            return queryResponse;
        }

        public static T GetDisResponse<T>(DisResponseStatus status, string resourceName) where T : DisResponse, new()
        {
            T response = new T
            {
                Name = GenerateGlobalString(resourceName),
                Status = status
            };

            return response;
        }


        /// <summary>
        /// acceptRefusal only upgrades Success to SuccessWithRefuse; for example, a null response
        /// with acceptRefusal true still returns Failure.
        /// </summary>
        public static DisResponse ConvertResponse(DisResponseDataContract response, string resourceName, bool acceptRefusal = false)
        {
            DisResponse disResponse = new DisResponse();

            ConvertResponse(disResponse, response, resourceName);

            if (acceptRefusal && disResponse.Status == DisResponseStatus.Success)
            // Convert a 'Success' to a 'SuccessWithRefuse' if the action can support it
            {
                disResponse.Status = DisResponseStatus.SuccessWithRefuse;
            }
            return disResponse;
        }

        private static void ConvertResponse(DisResponse disResponse, DisResponseDataContract response, string resourceName)
        {
            (disResponse).Name = GenerateGlobalString(resourceName);

            // Name is already set at this point, so even the Failure for a null response carries
            // its localized name.
            if (response == null)
            {
                disResponse.Status = DisResponseStatus.Failure;
                return;
            }

            (disResponse).Status = response.Status;
            (disResponse).Issues = response.Issues;
            (disResponse).TempIssues = response.TempIssues;
            (disResponse).IssueManagement = response.IssueManagement;
            (disResponse).BroadcastMessageWaiting = response.BroadcastMessageWaiting;
            (disResponse).BroadcastPriorityCode= response.BroadcastPriorityCode;
            
            // Issues is assigned by reference, so the visibility changes and the error issue added
            // below also appear on the source response's list. IssueManagementId is filled only
            // when some item needs storage or management. Any throws if IssueManagementCollection
            // is null while IssueManagement is set.
            bool hasIssueMangementWithIntent = response.IssueManagement != null &&
                                          response.IssueManagement.IssueManagementCollection.Any(
                                              i =>
                                              i.StorageIntent || i.ManagementRequired);

            (disResponse).IssueManagementId = hasIssueMangementWithIntent
                                          ? response.IssueManagement.ToDataContractBase()
                                          : null;

            // If completed with warning, make reasons visible
            if (disResponse.Status == DisResponseStatus.CompletedWithIssues && disResponse.Issues != null)
            {
                // Null entries are skipped; every other issue becomes visible.
                foreach (var issue in disResponse.Issues)
                {
                    if (issue != null)
                    {
                        issue.Visible = true;
                    }
                }
            }

            // Runs whatever the status, after the visibility pass, so the error text is appended
            // as one more visible issue carrying its code.
            if (!string.IsNullOrEmpty(response.ErrorMessage))
            {
                if (disResponse.Issues == null)
                {
                    disResponse.Issues = new List<DisIssue>(1);
                }
                disResponse.Issues.Add(new DisIssue
                {
                    Visible = true,
                    Text = response.ErrorMessage,
                    Code = response.ErrorCode
                });
            }
        }
    }
}
