/*
 * Holds an analytic tag value with an optional type and renders it as text.
 */
using System;

namespace Infrastructure.Server.Helper.AnalyticData
{
	public class AnalyticTag
	{
		private AnalyticTagType? _tagType;
		private string _tagValue;

		public AnalyticTag(string tagValue)
		{
			_tagValue = tagValue;
		}

		public AnalyticTag(AnalyticTagType tagType, string tagValue)
		{
			_tagType = tagType;
			_tagValue = tagValue;
		}
		public override string ToString()
		{
			// A typed tag renders as "Type:value" using the enum name; an untyped tag renders as
			// the bare value.
			if (_tagType.HasValue)
			{
				return String.Format("{0}:{1}", _tagType.ToString(), _tagValue);
			}
			return _tagValue;
		}
	}
}
