/*
 * Converts between Cpha fixed-width messages and key/value field maps. GetCphaSections drops the
 * header through the first ']', reads the transaction code from a trial section A, and picks the
 * section list for that code. It then cuts the rest of the text into those sections by each
 * section's MessageLength. Parse and GetFields build on that result.
 * GetCphaMessageFromParsedMessage works the other way: it fills empty sections by reflection from
 * separator-delimited key/value text and appends their output after the original header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Infrastructure.Common.ExternalSystem.MessageBuilders.Cpha;

namespace Infrastructure.Common.Helpers
{
	public class CphaHelper
	{
		public string ReversalTransactionCode = "11";

		public string Parse(string message)
		{
			var cphaSections = GetCphaSections(message);

			// Concatenates each section's ToString output in order. An empty section list yields
			// the empty string.
			return cphaSections.Aggregate(string.Empty, (current, cpha) => current + cpha.ToString());
		}

		public Dictionary<string, string> GetFields(string message)
		{
			var sections = GetCphaSections(message);

			var fields = new Dictionary<string, string>();

			foreach (var section in sections)
			{
				foreach (var field in section.GetFields())
				{
					// When two sections expose the same key, the first section's value is kept and
					// later ones are ignored, so Add never throws here.
					if (!fields.ContainsKey(field.Key))
					{
						fields.Add(field.Key, field.Value);
					}
				}
			}

			return fields;
		}

		public IEnumerable<Cpha> GetCphaSections(string message)
		{
			var cphaSections = new List<Cpha>();

			// With no ']', IndexOf gives -1 and the whole message is kept. Otherwise everything up
			// to and including the first ']' is removed.
			message = message.Substring(message.IndexOf(']') + 1);

			if (string.IsNullOrEmpty(message))
			{
				return cphaSections;
			}

			// This section A is used only to read the transaction code and is not returned. A
			// message shorter than section A's length makes Substring throw.
			var section = new CphaSectionA(string.Empty);
			section.FillStructure(message.Substring(0, section.MessageLength()));

			if (section.A0303TransactionCode == "01" || section.A0303TransactionCode == "04")
			{
				cphaSections.Add(new CphaSectionA(string.Empty));
				cphaSections.Add(new CphaSectionB(string.Empty));
				cphaSections.Add(new CphaSectionC(string.Empty));
				cphaSections.Add(new CphaSectionD(string.Empty));
			}

			if (section.A0303TransactionCode == "11")
			{
				cphaSections.Add(new CphaSectionA(string.Empty));
				cphaSections.Add(new CphaSectionB(string.Empty));
				cphaSections.Add(new CphaSectionC(string.Empty));
				cphaSections.Add(new CphaSectionD(string.Empty));
			}

			if (section.A0303TransactionCode == "30")
			{
				cphaSections.Add(new CphaSectionF(string.Empty));
			}

			// Sections are read back to back. If A were 50 characters and B 20, B would read from
			// offset 50 and C from 70. For a code other than 01, 04, 11 or 30 the list is empty
			// and nothing is filled.
			var index = 0;
			foreach (var cphaSection in cphaSections)
			{
				cphaSection.FillStructure(message.Substring(index,
									  cphaSection.MessageLength()));
				index = index + cphaSection.MessageLength();
			}

			return cphaSections;
		}

		/// <summary>
		/// Uses the same code-to-section mapping as GetCphaSections without parsing anything. An
		/// unknown code returns an empty list.
		/// </summary>
		public IEnumerable<Cpha> GetCphaSectionsFromTranscationCode(string transactionCode)
		{
			var cphaSections = new List<Cpha>();

			switch (transactionCode)
			{
				case "01":
				case "04":
				case "11":
					cphaSections.Add(new CphaSectionA(string.Empty));
					cphaSections.Add(new CphaSectionB(string.Empty));
					cphaSections.Add(new CphaSectionC(string.Empty));
					cphaSections.Add(new CphaSectionD(string.Empty));
					break;

				case "30":
					cphaSections.Add(new CphaSectionF(string.Empty));
					break;
			}

			return cphaSections;
		}

		public Dictionary<string, string> GetItems(string parsedMessage, string itemsSeparator, string valueSeparator)
		{
			var items = new Dictionary<string, string>();
			var lines = parsedMessage.Split(new[] { itemsSeparator }, StringSplitOptions.None);

			if (!lines.Any())
			{
				return items;
			}

			foreach (var line in lines)
			{
				// All spaces are removed, including any inside keys and values, before the line is
				// split.
				var itemLine = line.Replace(@" ", string.Empty);

				if (!string.IsNullOrEmpty(itemLine))
				{
					var item = itemLine.Split(new[] { valueSeparator }, StringSplitOptions.None);

					// A line that does not split into exactly two parts is skipped, so "A=B=C" is
					// ignored. A repeated key makes Add throw.
					if (item.Length == 2)
					{
						items.Add(item[0], item[1]);
					}
				}
			}

			return items;
		}

		public void FillSection(Cpha section, Dictionary<string, string> items)
		{
			// For each public member whose name is a key in items, reads that field's value and
			// calls a one-argument SetValue on it with the item's string. Null field values are
			// skipped.
			foreach (var memberInfo in section.GetType().GetMembers())
			{
				if (items.ContainsKey(memberInfo.Name))
				{
					var propertyInfo = section.GetType().InvokeMember(memberInfo.Name, BindingFlags.GetField, null, section, null);

					if (propertyInfo != null)
					{
						propertyInfo.GetType().InvokeMember("SetValue", BindingFlags.InvokeMethod, null, propertyInfo, new object[] { items[memberInfo.Name] });
					}
				}
			}
		}

		public string GetCphaMessageFromParsedMessage(string transactionCode, string originalMessage, string parsedMessage, string itemsSeparator, string valueSeparator)
		{
			// Returns null when either message is null or empty.
			if (string.IsNullOrEmpty(originalMessage) || string.IsNullOrEmpty(parsedMessage))
			{
				return null;
			}

			var items = GetItems(parsedMessage, itemsSeparator, valueSeparator);
			// With no ']', IndexOf gives -1 and the kept header is empty.
			var message = originalMessage.Substring(0, originalMessage.IndexOf(']') + 1);
			var cphaSections = GetCphaSectionsFromTranscationCode(transactionCode);

			// Each section is checked against every concrete type, so output is appended in list
			// order: A, B, C, D, or F alone.
			foreach (var cphaSection in cphaSections)
			{
				var sectionA = cphaSection as CphaSectionA;
				if (sectionA != null)
				{
					FillSection(sectionA, items);
					message += sectionA.ToMessage();
				}

				var sectionB = cphaSection as CphaSectionB;
				if (sectionB != null)
				{
					FillSection(sectionB, items);
					message += sectionB.ToMessage();
				}

				var sectionC = cphaSection as CphaSectionC;
				if (sectionC != null)
				{
					FillSection(sectionC, items);
					message += sectionC.ToMessage();
				}

				var sectionD = cphaSection as CphaSectionD;
				if (sectionD != null)
				{
					FillSection(sectionD, items);
					message += sectionD.ToMessage();
				}

				var sectionF = cphaSection as CphaSectionF;
				if (sectionF != null)
				{
					FillSection(sectionF, items);
					message += sectionF.ToMessage();
				}
			}

			return RemoveInvalidCharacters(message);
		}

		private string RemoveInvalidCharacters(string message)
		{
			// Trims whitespace first, then '\0' characters, so "ABC\0\0" becomes "ABC".
			return string.IsNullOrEmpty(message) ? message : message.Trim().Trim('\0');
		}
	}
}
