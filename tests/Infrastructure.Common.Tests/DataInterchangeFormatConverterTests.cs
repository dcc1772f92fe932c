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

        [Fact]
        public void ToExpando_KeepsSingleChildElementAsKeyedObject()
        {
            var root = System.Xml.Linq.XElement.Parse("<Root><Patient><Name>Roy</Name></Patient><Drugs><Drug>A</Drug><Drug>B</Drug></Drugs></Root>");

            var expando = (IDictionary<string, object>)DataInterchangeFormatConverter.ToExpando(root);

            var patient = Assert.IsType<ExpandoObject>(expando["Patient"]);
            Assert.Equal("Roy", ((IDictionary<string, object>)patient)["Name"]);
            Assert.Equal(new List<object> { "A", "B" }, expando["Drugs"]);
        }
    }
}
