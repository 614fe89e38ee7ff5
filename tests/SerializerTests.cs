/*
 * Checks that ToXML_ serialises property values and that ToNsFreeXML_ drops the declaration and
 * namespaces, and that null gives empty text for both.
 */
using Xunit;

public class SerializerTests
{
    public class Person
    {
        public string Name { get; set; }
        public int Age { get; set; }
    }

    [Fact]
    public void ToXML_carries_the_values_and_ToNsFreeXML_drops_declaration_and_namespaces()
    {
        var person = new Person { Name = "Ann", Age = 30 };
        var xml = person.ToXML_();
        Assert.Contains("<Name>Ann</Name>", xml);
        Assert.Contains("<Age>30</Age>", xml);

        var free = person.ToNsFreeXML_();
        Assert.StartsWith("<Person>", free);
        Assert.DoesNotContain("xmlns", free);
        // Carriage returns are removed, so the two-space indent holds under either line ending.
        Assert.Contains("\n  <Name>Ann</Name>", free.Replace("\r", ""));

        Assert.Equal("", ((Person)null).ToXML_());
        Assert.Equal("", ((Person)null).ToNsFreeXML_());
    }
}
