/*
 * Carries an administration route whose only own member is a localized Name. Copies are made
 * through ICloneable.Clone, which fills a new instance via the inherited Clone overload and then
 * copies Name.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class AdministrationRouteDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember]
        [Display(ResourceType = typeof(AdministrationRouteDataContractRes), Name = "Name")]
        [LocalizedStringRequired]
        [LocalizedStringLength(255)]
        [StandardImportField]
        public StringDataContract Name { get; set; }
        
        public object Clone()
        {
            var administrationRoute = new AdministrationRouteDataContract();
            Clone(administrationRoute);

            // A null Name stays null instead of being cloned; otherwise the object returned by
            // Name.Clone is cast back to StringDataContract.
            administrationRoute.Name = Name != null ? (StringDataContract)Name.Clone() : null;

            return administrationRoute;
        }
    }
}
