/*
 * Checks that GetCustomAttribute_ reads the attribute placed on an enum member and gives null for
 * a member that has none.
 */
using ExtensionLibrary.AttributeExtensions;
using Xunit;

public class AttributeExtensionsTests
{
    public enum Sample
    {
        [EnumValue(String = "first", Object = 5)]
        A,
        B
    }

    [Fact]
    public void GetCustomAttribute_reads_the_enum_members_attribute()
    {
        var attribute = Sample.A.GetCustomAttribute_<EnumValueAttribute>();
        Assert.Equal("first", attribute.String);
        Assert.Equal(5, attribute.Object);
        Assert.Null(Sample.B.GetCustomAttribute_<EnumValueAttribute>());
    }
}
