/*
 * Tests file logging into a fresh temporary folder, which is deleted after each test.
 */
using Xunit;

public class LoggerTests : IDisposable
{
    private readonly string dir = Directory.CreateTempSubdirectory("logger").FullName;

    public void Dispose() => Directory.Delete(dir, true);

    private string Read(string fileName)
    {
        var file = Assert.Single(Directory.GetFiles(dir, fileName, SearchOption.AllDirectories));
        // Each log must sit in Log, then a folder named by the date in four-two-two digits, under
        // the given path.
        Assert.Matches(@"^Log/\d{4}\.\d{2}\.\d{2}/" + fileName + "$", Path.GetRelativePath(dir, file).Replace('\\', '/'));
        return File.ReadAllText(file);
    }

    [Fact]
    public void Texts_are_written_under_Log_and_the_date()
    {
        // LogToFile_ returns its text, so it can be used inline.
        Assert.Equal("hello", "hello".LogToFile_(path: dir));
        "again".LogToFile_(path: dir);
        "failed".ErrorLogToFile_(path: dir);
        var log = Read("Log.txt");
        Assert.Contains("hello", log);
        Assert.Contains("again", log);
        Assert.Contains("failed", Read("ErrorLog.txt"));
    }

    [Fact]
    public void Exceptions_are_written_with_inner_exception_and_data()
    {
        var ex = new InvalidOperationException("outer message", new ArgumentException("inner message"));
        ex.Data["orderId"] = 42;
        // ExceptionLogToFile_ returns the same exception, and the log must hold the inner message
        // and the Data keys.
        Assert.Same(ex, ex.ExceptionLogToFile_(path: dir));
        var log = Read("ErrorLog.txt");
        Assert.Contains("outer message", log);
        Assert.Contains("inner message", log);
        Assert.Contains("orderId", log);
    }
}
