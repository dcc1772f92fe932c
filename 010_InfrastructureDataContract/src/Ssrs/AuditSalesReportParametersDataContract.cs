/*
 * Holds the audit sales report's product and third-party selections on top of the inherited sales
 * report parameters, and turns them into readable filter lines. FilterList extends the base list
 * with a third-party card note and one product line whose joining word follows
 * ProductSearchBehavior. CopyTo carries these members and then the inherited ones onto another
 * instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.Ssrs;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class AuditSalesReportParametersDataContract : BaseSalesReportParametersDataContract
    {
        public const int MaxRange = 731;

        #region Data Members

        [DataMember]
        public Guid[] Products { get; set; }

        [DataMember]
        public string SelectedProductsInformation { get; set; }


        [DataMember]
        public string Dins { get; set; }

        [DataMember]
        public string ThirdParties { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(AuditSalesReportParametersDataContractRes), Name = "DisplayByThirdPartyCard")]
        public bool DisplayByThirdPartyCard { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(AuditSalesReportParametersDataContractRes), Name = "ProductSearchBehavior")]
        public ProductSearchBehavior ProductSearchBehavior { get; set; }

        [DataMember]
        public string[] ProductNames { get; set; }

        #endregion

        public override List<string> FilterList
        {
            get
            {
                // Starts from the base entries, so the items added below appear after them.
                var criteria = base.FilterList;

                if (DisplayByThirdPartyCard)
                {
                    criteria.Add(AuditSalesReportParametersDataContractRes.DisplayByThirdPartyCard);
                }

                // The guard tests Products for entries but joins ProductNames, so an empty
                // ProductNames array still yields a line reading only the Product label and a
                // colon. The same happens for any behavior value not matched below, since
                // productFilter stays empty.
                if (Products != null && Products.Length > 0 && ProductNames != null)
                {
                    string productFilter = String.Empty;

                    if (ProductSearchBehavior == ProductSearchBehavior.SearchIncludingGenerics)
                    { 
                        // For names A and B this gives "A <Or> B (<IncludingGenerics>)", with the
                        // angle-bracketed parts taken from the resource file.
                        productFilter = String.Join(" " + AuditSalesReportParametersDataContractRes.Or + " ", ProductNames) + " (" + AuditSalesReportParametersDataContractRes.IncludingGenerics + ")";
                    }
                    else if (ProductSearchBehavior == ProductSearchBehavior.ExactMatchForAtLeastOneProduct)
                    {
                        productFilter = String.Join(" " + AuditSalesReportParametersDataContractRes.AndOr + " ", ProductNames);
                    }
                    else if (ProductSearchBehavior == ProductSearchBehavior.ExactMatchForEveryProduct)
                    {
                        productFilter = String.Join(" " + AuditSalesReportParametersDataContractRes.And + " ", ProductNames);
                    }

                    criteria.Add(String.Format("{0}: {1}", AuditSalesReportParametersDataContractRes.Product, productFilter));
                }

                return criteria;
            }
        }

        /// <summary>
        /// Arrays are assigned by reference, so the destination shares the same Products and
        /// ProductNames arrays as this instance. The base CopyTo is called last, with the same
        /// destination.
        /// </summary>
        public void CopyTo(AuditSalesReportParametersDataContract destination)
        {
            destination.Products = this.Products;
            destination.Dins = this.Dins;
            destination.ThirdParties = this.ThirdParties;
            destination.DisplayByThirdPartyCard = this.DisplayByThirdPartyCard;
            destination.ProductNames = this.ProductNames;
            destination.ProductSearchBehavior = this.ProductSearchBehavior;

            base.CopyTo(destination);
        }
    }
}
