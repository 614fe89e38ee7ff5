/*
 * Tests the evaluator end to end: precedence, text and comparisons, variables set after parsing,
 * registered functions and actions, and the error messages that TryEvaluate returns for each kind
 * of failure.
 */
using Xunit;

public class ExpressionEvaluatorTests
{
    [Theory]
    [InlineData("2 + 3 * 4", 14.0)]
    [InlineData("(2 + 3) * 4", 20.0)]
    [InlineData("7 / 2", 3.5)]
    [InlineData("10 % 4", 2.0)]
    [InlineData("-(1 + 2)", -3.0)]
    [InlineData("'ab' + \"cd\"", "abcd")]
    [InlineData("'abc' < 'abd'", true)]
    [InlineData("2 == 2.0 && 'a' != 'b'", true)]
    public void Arithmetic_text_and_precedence(string expression, object expected)
    {
        Assert.Equal(expected, expression.AsExpression_().Evaluate());
    }

    [Fact]
    public void Variables_are_listed_set_and_cleared()
    {
        var eval = "x * (y + 1)".AsExpression_();
        // Names are gathered at parse time in order of appearance, including y inside the
        // parenthesised child.
        Assert.Equal(new[] { "x", "y" }, eval.VariableNames);
        eval.SetVariable("x", 3);
        eval.SetVariable("y", 4);
        Assert.Equal(15.0, eval.Evaluate());
        eval.SetVariable("x", 2);
        Assert.Equal(10.0, eval.Evaluate());
        eval.ClearVariable("x");
        // With x removed, the lookup fails at evaluation and the message names the variable.
        Assert.False(eval.TryEvaluate(out var message));
        Assert.Contains("'x'", (string)message);

        Assert.True("x > 5 && name == 'abc'".AsExpression_(new Dictionary<string, object> { ["x"] = 7, ["name"] = "abc" }).EvaluateBool());
        // y is never set, which works only because !(1 > 2) is true and || skips its right side.
        Assert.True("!(1 > 2) || y".AsExpression_().EvaluateBool());
    }

    [Fact]
    public void Functions_give_results_and_actions_give_null()
    {
        var logged = new List<object[]>();
        var eval = "max(x, 10) + max(1, 2)".AsExpression_(new Dictionary<string, object> { ["x"] = 3 });
        eval.functions["max"] = a => Math.Max(Convert.ToDouble(a[0]), Convert.ToDouble(a[1]));
        eval.actions["log"] = a => logged.Add(a);
        Assert.Equal(12.0, eval.Evaluate());
        // The new text is evaluated with eval's registered max, nested calls included.
        Assert.Equal(5.0, "max(max(1, 5), 2)".AsExpressionResult_(eval));
        Assert.Null("log('hi', 2)".AsExpressionResult_(eval));
        // The action receives its evaluated arguments: the text and the literal 2 as a double.
        Assert.Equal(new object[] { "hi", 2.0 }, Assert.Single(logged));
    }

    [Theory]
    [InlineData("max(1, ", "')' at position 7")]
    [InlineData("3 4", "at position 2")]
    [InlineData("(1 + ) * 2", "a value at position 5")]
    [InlineData("'open", "closing '")]
    [InlineData("unknown(1)", "'unknown'")]
    [InlineData("z + 1", "'z'")]
    public void TryEvaluate_reports_what_failed(string expression, string expected)
    {
        Assert.False(expression.AsExpression_().TryEvaluate(out var message));
        Assert.Contains(expected, (string)message);
    }

    [Fact]
    public void String_extensions_evaluate()
    {
        Assert.Equal(6, "2 * 3".AsExpression_().EvaluateInt());
        Assert.Equal(3.0, "a + b".AsExpressionResult_(new Dictionary<string, object> { ["a"] = 1, ["b"] = 2 }));
    }
}
