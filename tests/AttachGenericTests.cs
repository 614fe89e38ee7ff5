/*
 * Tests the Run_ and RunAsync_ helpers, Default_, InList_ and InArray_, and
 * ConfirmationService.Send. A Func delegate's result is returned, while the Action forms return
 * the receiver itself, which lets the list calls be chained.
 */
using ConfirmationManager.Services;
using Xunit;

public class AttachTests
{
    [Fact]
    public async Task Run_and_RunAsync_forms()
    {
        var list = new List<int>();
        Assert.Equal(4, 2.Run_(x => x * 2));
        Assert.Equal("b", 2.Run_(() => "b"));
        Assert.Same(list, list.Run_(l => l.Add(1)));
        Assert.Same(list, list.Run_(() => list.Add(2)));
        Assert.Equal(new[] { 1, 2 }, list);

        Assert.Equal(6, await 5.RunAsync_(x => x + 1));
        // The Run_ calls above have already added 1 and 2, so this action adds the third.
        Assert.Equal(new[] { 1, 2, 3 }, await list.RunAsync_(l => l.Add(3)));
    }
}

public class GenericTests
{
    [Fact]
    public void Default_and_wrapping()
    {
        Assert.Equal("d", ((string)null).Default_("d"));
        Assert.Equal("x", "x".Default_("d"));
        Assert.Equal(5, Assert.Single(5.InList_()));
        Assert.Equal(new[] { "a" }, "a".InArray_());
    }
}

public class ConfirmationServiceTests
{
    [Fact]
    public void Send_gives_the_delegates_result()
    {
        Assert.Equal(7, new ConfirmationService().Send(() => 7));
    }
}
