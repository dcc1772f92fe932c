using System.Collections.Generic;
using System.Dynamic;
using Infrastructure.Common.Converter;
using Xunit;

namespace Infrastructure.Common.Tests
{
    public class DataInterchangeFormatConverterTests
    {
        [Fact]
        public void ToXml_WritesPlainListItemsAsElements()
        {
            var node = new ExpandoObject();
            ((IDictionary<string, object>)node)["Drug"] = new List<object> { "A", "B" };

            var xml = DataInterchangeFormatConverter.ToXml(node, "Root");

            Assert.Equal("<Root><Drug>A</Drug><Drug>B</Drug></Root>", xml.ToString(System.Xml.Linq.SaveOptions.DisableFormatting));
        }
    }
}
