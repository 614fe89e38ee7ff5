using Xunit;

public class CryptographyTests
{
    [Theory]
    [InlineData("hello")]
    [InlineData("çğış €")]
    public void Encrypt_then_Decrypt_gives_the_text_back(string text)
    {
        Assert.Equal(text, text.Encrypt_("secret").Decrypt_("secret"));
    }

    [Fact]
    public void A_wrong_password_or_bad_input_gives_empty()
    {
        // A wrong key passes the padding check about once in 256 tries, so three encryptions are
        // tried and one of them must fail.
        var decrypted = Enumerable.Range(0, 3).Select(_ => "hello".Encrypt_("secret").Decrypt_("wrong")).ToList();
        Assert.DoesNotContain("hello", decrypted);
        Assert.Contains("", decrypted);
        Assert.Equal("", "not base64!".Decrypt_("secret"));
    }

    [Fact]
    public void ComputeHash_and_Base64()
    {
        Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", "abc".ComputeHash_());
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", "abc".ComputeHash_(SHAOptions.MD5));
        Assert.Equal("ç€", "ç€".Base64Encode_().Base64Decode_());
        Assert.Equal("YWJj", "abc".Base64Encode_());
    }
}
