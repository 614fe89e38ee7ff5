/*
 * Tests URL normalising, multi-pattern replacement, and the difference between defaulting empty
 * text and defaulting white-space text.
 */
using Xunit;

public class StringExtensionLibraryTests
{
    [Fact]
    public void AsUrl_and_ReplaceAll_()
    {
        // Surrounding spaces are trimmed, and a trailing slash is added when missing.
        Assert.Equal("http://a.com/", " http://a.com ".AsUrl_());
        Assert.Equal("http://a.com/", "http://a.com/ ".AsUrl_());
        Assert.Equal("a-b-c", "a.b/c".ReplaceAll_(new[] { ".", "/" }, "-"));
        // With no replacement given, the matches are removed.
        Assert.Equal("ac", "abcb".ReplaceAll_(new List<string> { "b" }));
    }

    [Fact]
    public void DefaultString_keeps_white_space_and_DefaultStringIfWhiteSpace_does_not()
    {
        Assert.Equal("d", "".DefaultString_("d"));
        Assert.Equal("d", ((string)null).DefaultString_("d"));
        Assert.Equal("  ", "  ".DefaultString_("d"));
        Assert.Equal("d", "".DefaultStringIfWhiteSpace_("d"));
        Assert.Equal("d", "  ".DefaultStringIfWhiteSpace_("d"));
        Assert.Equal("d", ((string)null).DefaultStringIfWhiteSpace_("d"));
    }
}
