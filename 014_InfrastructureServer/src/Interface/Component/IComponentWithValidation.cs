/*
 * Validates a data contract under component rules, with one method per create, read, update and
 * delete, each returning a ValidationJalsavanError. The contravariant type parameter lets a
 * validator for a base type serve derived types.
 */
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract;

namespace Infrastructure.Server.Interface.Component
{
    public interface IComponentWithValidation<in TDataContract>
    {
        ValidationJalsavanError ValidateCreateComponentRules(TDataContract data);
        ValidationJalsavanError ValidateReadComponentRules(TDataContract data);
        ValidationJalsavanError ValidateUpdateComponentRules(TDataContract data);
        ValidationJalsavanError ValidateDeleteComponentRules(TDataContract data);
    }
}
