/*
 * Adds two-way conversion between an entity type and a data contract type on top of
 * RepositoryBase. Each direction first calls a subclass override, ConvertToDataContract or
 * ConvertToEntity, both of which throw NotImplementedException unless overridden. ConverterHelper
 * then copies the shared parts: localized strings, the deleted flag, the timestamp and
 * creation/modification data. Only the entity-to-contract direction also copies the cascade tenant
 * id. The repository is its own default Converter, and the InternalConvert helpers go through
 * whatever Converter is currently set.
 */
#region

using System.Globalization;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Interface;
using Infrastructure.Server.Data.Interface;
using Infrastructure.Server.DataHelpers;
using Infrastructure.Server.Resources;
using System;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Diagnostics.CodeAnalysis;

#endregion

namespace Infrastructure.Server.Data
{
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
		Justification = "There must be no referenced assembly with Database project")]
	public abstract class RepositoryCommonBase<TObjectContext, TEntity, TDataContract> : RepositoryBase<TObjectContext>,
		IDataContractConverter<TEntity, TDataContract>
		where TObjectContext : ObjectContext, new()
		where TEntity : class
		where TDataContract : class, IDataContractBase
	{
		private IDataContractConverter<TEntity, TDataContract> _converter;
		private ConverterHelper<TEntity, TDataContract> _converterHelper;

		protected RepositoryCommonBase(TObjectContext context) : base(context)
		{
			// This makes the explicit interface methods below the default conversion; assigning
			// another Converter replaces them for InternalConvert.
			Converter = this;

			// The helper gets the shared culture list so it knows which per-language columns to
			// map.
			_converterHelper = new ConverterHelper<TEntity, TDataContract>(CultureInfos);
		}

		public ConverterHelper<TEntity, TDataContract> ConverterHelper
		{
			// Both getters throw NullReferenceException naming the concrete class instead of
			// returning null, which can happen only after a caller assigns null, since the
			// constructor sets both.
			get => _converterHelper ??
				throw new
					NullReferenceException(string.Format(CultureInfo.InvariantCulture,
						"You must set the ConverterHelper property before using the class '{0}'", GetType().Name));
			set => _converterHelper = value;
		}

		public IDataContractConverter<TEntity, TDataContract> Converter
		{
			get => _converter ??
				throw new
					NullReferenceException(string.Format(CultureInfo.InvariantCulture,
						"You must set the Converter property before using the class '{0}'", GetType().Name));
			set => _converter = value;
		}

		protected virtual TDataContract InternalConvert<T>(T source) where T : class
		{
			// Null input returns default without calling the converter.
			return source != null ? Converter.Convert(source) : default;
		}

		protected NotImplementedException NotImplementedService(string serviceName, string interfaceName)
		{
			return new NotImplementedException(string.Format(Global.NotImplementedService, serviceName,
				GetType().Name, interfaceName, typeof(TDataContract).Name));
		}

		protected TEntity InternalConvert(TDataContract contract)
		{
			return contract != null ? Converter.Convert(contract) : default;
		}

		TDataContract IDataContractConverter<TEntity, TDataContract>.Convert<T>(T source)
		{
			if (source == null)
			{
				return null;
			}

			// The subclass builds the type-specific part first, and the helper then fills the
			// common properties on that same instance.
			var resultContract = ConvertToDataContract(source);

			ConverterHelper.AssignStringToDataContract(source, resultContract);
			ConverterHelper.AssignDeletedProperty(source, resultContract);
			ConverterHelper.AssignTimestampProperty(source, resultContract);

			ConverterHelper.AssignCreationModificationProperties(source,
				resultContract);

			ConverterHelper.AssignCascadeTenantIdProperty(source, resultContract);

			return resultContract;
		}

		TEntity IDataContractConverter<TEntity, TDataContract>.Convert(TDataContract contract)
		{
			if (contract == null)
			{
				return null;
			}

			var result = ConvertToEntity(contract);

			ConverterHelper.AssignStringsToEntity(contract, result);
			ConverterHelper.AssignDeletedPropertyToEntity(contract, result);
			ConverterHelper.AssignTimestampPropertyToEntity(contract, result);

			ConverterHelper.AssignCreationModificationPropertiesToEntity(contract,
				result);

			return result;
		}

		/// <summary>
		/// Reads the field directly, so it skips the null check done by the ConverterHelper
		/// property.
		/// </summary>
		protected StringDataContract CreateStringDataContract<T>(T source, string fieldName)
			=> _converterHelper.CreateStringDataContract(source, fieldName);

		protected virtual TDataContract ConvertToDataContract<T>(T source)
		{
			throw new NotImplementedException();
		}

		protected virtual TEntity ConvertToEntity(TDataContract dataContract)
		{
			throw new NotImplementedException();
		}
	}
}
