/*
 * Tests turning XML into one JSON text or object for each named element, where the listed field
 * names always become arrays even when they hold one value.
 */
using Xunit;

public class XmlParserExtensionTests
{
    public class Item
    {
        public string Name { get; set; }
        public double Price { get; set; }
        public List<string> Tag { get; set; }
    }

    /// <summary>
    /// The XML holds two item elements and an unrelated other element. The first item has one Tag
    /// and the second has two.
    /// </summary>
    private const string Xml = "<root><item><Name>a</Name><Price>1.5</Price><Tag>t1</Tag></item><other /><item><Name>b</Name><Price>2</Price><Tag>t2</Tag><Tag>t3</Tag></item></root>";

    [Fact]
    public void XmlToJson_makes_one_json_per_element_with_listed_fields_as_arrays()
    {
        var json = Xml.XmlToJson_("item", "Tag");
        Assert.Equal(2, json.Length);
        var first = Newtonsoft.Json.Linq.JObject.Parse(json[0]);
        Assert.Equal("a", (string)first["Name"]);
        // Tag is an array even though the first item holds only one.
        Assert.Equal(Newtonsoft.Json.Linq.JTokenType.Array, first["Tag"].Type);
    }

    [Fact]
    public void XmlToObject_fills_the_type_list_fields_included()
    {
        var items = Xml.XmlToObject_<Item>("item", "Tag");
        Assert.Equal(new[] { "a", "b" }, items.Select(i => i.Name));
        Assert.Equal(1.5, items[0].Price);
        Assert.Equal(new[] { "t1" }, items[0].Tag);
        Assert.Equal(new[] { "t2", "t3" }, items[1].Tag);

        // Elements under a default namespace must still be found by their plain name.
        var namespaced = "<root xmlns=\"urn:x\"><item><Name>c</Name><Tag>t4</Tag></item></root>".XmlToObject_<Item>("item", "Tag");
        Assert.Equal(new[] { "t4" }, Assert.Single(namespaced).Tag);
    }
}
