/*
 * Checks that GeneratePassword_ uses only the given character sets, falls back to letters and
 * digits when given null, and throws for a zero length.
 */
using RandomExtension.GeneratorParameter;
using Xunit;

public class GeneratorTests
{
    [Fact]
    public void GeneratePassword_draws_from_the_given_sets_or_letters_and_digits()
    {
        var password = new Random(1).GeneratePassword_(40, CHARSET.NUMBERS, "xy");
        Assert.Equal(40, password.Length);
        Assert.All(password, c => Assert.Contains(c, CHARSET.NUMBERS + "xy"));

        // With null character sets, letters and digits are used.
        var fallback = new Random(2).GeneratePassword_(8, null);
        Assert.Equal(8, fallback.Length);
        Assert.All(fallback, c => Assert.True(char.IsAsciiLetterOrDigit(c)));

        Assert.Throws<ArgumentNullException>(() => new Random().GeneratePassword_(0));

        // The same seed must not give the same password.
        Assert.NotEqual(new Random(5).GeneratePassword_(16), new Random(5).GeneratePassword_(16));
    }
}
