/*
 * Serializable refill count stored as an integer plus a RefillValueType. The integer is meaningful
 * only when the type is Present, and it is 0 otherwise when set by the constructors. WithValue and
 * MaybeValue are the ways to read the count that respect the type, and Clone gives an independent
 * copy.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Interface;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	[UssIncluded(Name = "Refills")]
	public class RefillsDataContract : IDataContract, ICloneable
	{
		/// <summary>
		/// Defaults to NotPresent with value 0, which is also the starting state before Clone
		/// overwrites the members.
		/// </summary>
		public RefillsDataContract()
		{
			Value = 0;
			ValueType = RefillValueType.NotPresent;
		}

		public RefillsDataContract(int value)
		{
			Value = value;
			ValueType = RefillValueType.Present;
		}

		/// <summary>
		/// A null argument gives the same state as the parameterless constructor; for example, 5
		/// gives Present with value 5.
		/// </summary>
		public RefillsDataContract(int? value)
		{
			if (value != null)
			{
				Value = value.Value;
				ValueType = RefillValueType.Present;
			}
			else
			{
				Value = 0;
				ValueType = RefillValueType.NotPresent;
			}
		}

		/// <summary>
		/// Always stores value 0, so passing Present here yields a present count of zero.
		/// </summary>
		public RefillsDataContract(RefillValueType valueType)
		{
			Value = 0;
			ValueType = valueType;
		}

		#region Public Properties

		[DataMember]
		[UssIncluded(Name = "Value")]
		public int Value { get; set; }

		[DataMember]
		[UssIncluded(Name = "ValueType")]
		public RefillValueType ValueType { get; set; }

		#endregion Public Properties


		#region Public Methods

		/// <summary>
		/// Calls exactly one callback for the current type, and only onPresent receives Value. An
		/// enum value outside the four named cases falls back to onNotPresent.
		/// </summary>
		public TRet WithValue<TRet>(
			Func<TRet> onNotPresent,
			Func<TRet> onUnknown,
			Func<TRet> onPositiveInfiniteValue,
			Func<int, TRet> onPresent)
		{
			switch (ValueType)
			{
				case RefillValueType.NotPresent:
					return onNotPresent();

				case RefillValueType.Unknown:
					return onUnknown();

				case RefillValueType.PositiveInfiniteValue:
					return onPositiveInfiniteValue();

				case RefillValueType.Present:
					return onPresent(Value);

				default:
					return onNotPresent();
			}
		}


		/// <summary>
		/// Returns null for NotPresent, Unknown and PositiveInfiniteValue alike, so a caller cannot
		/// tell these apart through this property.
		/// </summary>
		public int? MaybeValue
		{
			get
			{
				if (ValueType != RefillValueType.Present)
				{
					return null;
				}
				return Value;
			}
		}
		#endregion Public Methods

		/// <summary>
		/// Both members are value types, so the copy shares nothing with the original.
		/// </summary>
		public object Clone()
		{
			var clone = new RefillsDataContract()
			{
				Value = Value,
				ValueType = ValueType
			};

			return clone;
		}
	}
}
