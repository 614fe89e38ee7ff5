/*
 * Evaluates the expression in the first argument, using the name=value pairs after it as
 * variables, and prints the result. Returns 0 on success and 1 on a usage or evaluation error.
 */
using System.Globalization;

// Usage: dotnet run --project example -- "x * (y + 1)" x=3 y=4
if (args.Length == 0)
{
    Console.WriteLine("usage: example \"expression\" [name=value ...]");
    return 1;
}

var eval = args[0].AsExpression_();
foreach (var arg in args.Skip(1))
{
    var parts = arg.Split('=', 2);
    var text = parts.Length > 1 ? parts[1] : "";
    // A value that parses as an invariant number, such as 2.5, is set as a double; anything else
    // stays text, and a pair without '=' gives empty text.
    eval.SetVariable(parts[0], double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? number : text);
}

if (eval.TryEvaluate(out var result))
{
    Console.WriteLine(Convert.ToString(result, CultureInfo.InvariantCulture) ?? "null");
    return 0;
}
Console.WriteLine("error: " + result);
return 1;
