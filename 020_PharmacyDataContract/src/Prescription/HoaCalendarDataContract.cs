/*
 * Describes a calendar grid made of columns, rows, and values that each point at one column and
 * one row. Clone makes a deep copy in which values, Columns and Rows still refer to shared copied
 * objects, as they do in the source. CompareTo works only as an equality test: it returns 0 when
 * Type, list null-ness, list counts and every value match, and 1 otherwise, and it never returns a
 * negative result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription
{
    [UssIncluded]
    [DataContract]
    public class HoaCalendarDataContract : DataContractBase, ICloneable, IComparable<HoaCalendarDataContract>
    {
        [DataMember, UtcDateValidator, UssIncluded]
        public DateTime StartDate { get; set; }

        [DataMember, UtcDateValidator, UssIncluded]
        public DateTime? EndDate { get; set; }

        [DataMember, ValidEnumValidator, UssIncluded]
        public HoaCalendarType Type { get; set; }

        [DataMember, ObjectValidator, UssIncluded]
        public HoaCalendarColumns Columns { get; set; }

        [DataMember, ObjectValidator, UssIncluded]
        public HoaCalendarRows Rows { get; set; }

        [DataMember, ObjectValidator, UssIncluded]
        public HoaCalendarValues Values { get; set; }

        [DataMember, UssIncluded]
        public HoaCalendarObjectType ObjectType { get; set; }

        [DataMember, UssIncluded]
        public string CompliancePackInstructions { get; set; }

        [DataMember, ValidEnumValidator, UssIncluded]
        public HoaCalendarEvenOddDay? EvenOddDay { get; set; }

        /// <summary>
        /// Deep copy that keeps values and the Columns and Rows lists pointing at the same
        /// copied objects, as they point at the same originals in the source.
        /// </summary>
        public object Clone()
        {
            // These lists are always built, but the result uses one only when the matching source
            // list is non-null; otherwise that property stays null.
            var columns = new HoaCalendarColumns();
            var rows = new HoaCalendarRows();
            var values = new HoaCalendarValues();
            // These maps link each original column or row to the single copy that stands for it in
            // the clone. HoaCalendarRow does not override Equals or GetHashCode, so rows are keyed
            // by reference: two distinct rows with equal numbers still get separate copies.
            var newColumnsOldColumnAssociation = new Dictionary<HoaCalendarColumn, HoaCalendarColumn>();
            var newRowsOldRowsAssociation = new Dictionary<HoaCalendarRow, HoaCalendarRow>();
            // Values are copied first so the maps are filled before Columns and Rows are walked.
            // value.Clone() clones Column and Row, so a value whose Column or Row is null throws
            // NullReferenceException here.
            if (Values != null)
            {
                foreach (var value in Values)
                {
                    var newValue = (HoaCalendarValue) value.Clone();
                    // Only the first value that refers to a column records its copy; later values
                    // that refer to the same column are pointed at that recorded copy.
                    if (!newColumnsOldColumnAssociation.ContainsKey(value.Column))
                    {
                        newColumnsOldColumnAssociation.Add(value.Column, newValue.Column);
                    }
                    else
                    {
                        newValue.Column = newColumnsOldColumnAssociation[value.Column];
                    }

                    if (!newRowsOldRowsAssociation.ContainsKey(value.Row))
                    {
                        newRowsOldRowsAssociation.Add(value.Row, newValue.Row);
                    }
                    else
                    {
                        newValue.Row = newRowsOldRowsAssociation[value.Row];
                    }

                    values.Add(newValue);
                }
            }

            // A column that some value refers to reuses that value's shared copy, and a column no
            // value refers to gets a fresh clone of its own. When Values is null the map is empty,
            // so every column is cloned independently.
            if (Columns != null)
            {
                foreach (var hoaCalendarColumn in Columns)
                {
                    if (newColumnsOldColumnAssociation.ContainsKey(hoaCalendarColumn))
                    {
                        columns.Add(newColumnsOldColumnAssociation[hoaCalendarColumn]);
                    }
                    else
                    {
                        columns.Add((HoaCalendarColumn) hoaCalendarColumn.Clone());
                    }
                }
            }

            // Rows follow the same rule. For example, if rows R1 and R2 exist and only R1 is used
            // by values, the copy of R1 is the very object those values hold, while R2 becomes an
            // unconnected clone.
            if (Rows != null)
            {
                foreach (var hoaCalendarRow in Rows)
                {
                    if (newRowsOldRowsAssociation.ContainsKey(hoaCalendarRow))
                    {
                        rows.Add(newRowsOldRowsAssociation[hoaCalendarRow]);
                    }
                    else
                    {
                        rows.Add((HoaCalendarRow) hoaCalendarRow.Clone());
                    }
                }
            }

            // The copy keeps the source's UniqueId; no other inherited DataContractBase member is
            // set here.
            return new HoaCalendarDataContract
                   {
                       UniqueId = UniqueId,
                       StartDate = StartDate,
                       EndDate = EndDate,
                       Type = Type,
                       Columns = Columns == null ? null : columns,
                       Rows = Rows == null ? null : rows,
                       Values = Values == null ? null : values,
                       ObjectType = ObjectType,
                       CompliancePackInstructions = CompliancePackInstructions,
                       EvenOddDay = EvenOddDay
                   };
        }

        public int CompareTo(HoaCalendarDataContract other)
        {
            if (other == null)
            {
                return 1;
            }

            // A difference in Type, in whether each list is null, or in any list count gives 1.
            // Columns and Rows are compared only by count, and StartDate, EndDate, ObjectType,
            // CompliancePackInstructions and EvenOddDay play no part.
            if ((Rows != null && other.Rows != null && Rows.Count != other.Rows.Count) ||
                (Rows == null && other.Rows != null) ||
                (Rows != null && other.Rows == null) ||
                (Columns != null && other.Columns != null && Columns.Count != other.Columns.Count) ||
                (Columns == null && other.Columns != null) ||
                (Columns != null && other.Columns == null) ||
                (Values != null && other.Values != null && Values.Count != other.Values.Count) ||
                (Values == null && other.Values != null) || (Values != null && other.Values == null) || Type != other.Type)
            {
                return 1;
            }

            // Reaching here with Values non-null means other.Values is non-null too. Each value
            // here must find some value in other with the same column Hour, row CycleLength,
            // RowIndex and number. A null number counts as 0, so null matches 0.0, and doubles
            // must be exactly equal.
            if (Values != null && Values.Any(value => !other.Values.Any(otherValue => (otherValue.Column.Hour == value.Column.Hour) && (otherValue.Row.CycleLength == value.Row.CycleLength) && (otherValue.Row.RowIndex == value.Row.RowIndex) && (otherValue.Value.GetValueOrDefault().Equals(value.Value.GetValueOrDefault())))))
            {
                return 1;
            }

            return 0;
        }
    }
}
