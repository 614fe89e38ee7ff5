/*
 * Compiles expression text into nested closures by recursive descent and runs them on demand.
 * ParseLevel walks the operator levels. ParseUnary and ParsePrimary read literals, names, calls
 * and groups. Arguments splits parenthesised text into child evaluators built by Child, whose
 * offsets keep error positions relative to the root. The closures resolve variables and functions
 * only when run, through GetVariable, which reads the root's table, and Call; Apply combines the
 * operand results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ExpressionEvaluation
{
    /// <summary>
    /// Parses its text once, on the first Evaluate, into a tree of delegates. Each parenthesised
    /// group and each function argument becomes a child expression, kept in the shared
    /// expressions table under a key that stands in its place.
    /// </summary>
    internal class ExpressionEval : ExpressionBase
    {
        // Operators by level, loosest first; a longer operator comes before its prefix.
        private static readonly string[][] Levels =
        {
            new[] { "||" }, new[] { "&&" }, new[] { "==", "!=" }, new[] { "<=", ">=", "<", ">" }, new[] { "+", "-" }, new[] { "*", "/", "%" }
        };
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        /// <summary>
        /// The root closure built by Parse; it is valid only once _bParsed is true.
        /// </summary>
        private Func<object> _parsed;
        private int _pos;
        // Where this expression's text starts in the root's text, so errors point into the whole.
        private int _offset;

        public ExpressionEval()
        {
        }

        public ExpressionEval(ExpressionBase parent) : base(parent)
        {
        }

        protected override string Expression
        {
            get { return _expression; }
            set { _expression = value; }
        }

        public string RawExpression
        {
            get { return Expression; }
            set
            {
                Expression = value;
                // Clearing the flag makes the next Evaluate reparse the new text, and the names
                // and child table of the old text are dropped with it.
                _bParsed = false;
                ClearVariableNames();
                expressions.Clear();
            }
        }

        public override object Evaluate()
        {
            // Parsing happens once, so later variable changes are seen by the same closures. A
            // parse failure throws FormatException from here and leaves _bParsed false, so the
            // next call parses again.
            if (!_bParsed)
            {
                Parse();
            }
            return _parsed();
        }

        public bool EvaluateBool()
        {
            return Convert.ToBoolean(Evaluate(), Invariant);
        }

        public double EvaluateDouble()
        {
            return Convert.ToDouble(Evaluate(), Invariant);
        }

        public int EvaluateInt()
        {
            // Convert.ToInt32 rounds to the nearest integer, with halves going to even: 6.0 gives
            // 6 and 2.5 gives 2.
            return Convert.ToInt32(Evaluate(), Invariant);
        }

        public long EvaluateLong()
        {
            return Convert.ToInt64(Evaluate(), Invariant);
        }

        public void SetVariable(string name, object value)
        {
            // The value is stored on this instance, but children read the root's table, so
            // variables belong on the root.
            _variables[name] = value;
        }

        public void ClearVariable(string name)
        {
            _variables.Remove(name);
        }

        // Children read the root's variables through their parents.
        private Hashtable Variables
        {
            get { return ParentExpression is ExpressionEval parent ? parent.Variables : _variables; }
        }

        private void Parse()
        {
            _pos = 0;
            _parsed = ParseLevel(0);
            // Text left after a complete expression is an error. For "3 4" the parse stops after
            // 3, AtEnd skips the space, and the error reports position 2.
            if (!AtEnd())
            {
                throw Expected("an operator or the end of the expression");
            }
            _bParsed = true;
        }

        private Func<object> ParseLevel(int level)
        {
            if (level == Levels.Length)
            {
                return ParseUnary();
            }
            // Operands come from the next, tighter level, so in "2 + 3 * 4" the right operand of +
            // is 3 * 4, which gives 14.
            var left = ParseLevel(level + 1);
            for (var next = Match(Levels[level]); next != null; next = Match(Levels[level]))
            {
                // The loop variable and left change on each pass, so copies are captured; a
                // closure over left itself would call itself forever. Folding into left makes
                // operators left-associative: 8 - 2 - 1 is (8 - 2) - 1 = 5.
                var op = next;
                var l = left;
                var r = ParseLevel(level + 1);
                left = () => Apply(op, l, r);
            }
            return left;
        }

        private Func<object> ParseUnary()
        {
            var op = Match("!", "-");
            if (op == null)
            {
                return ParsePrimary();
            }
            // Unary operators nest by recursion, as in "!!x" or "--2". "!" yields a bool and "-"
            // always yields a double.
            var operand = ParseUnary();
            if (op == "!")
            {
                return () => !Convert.ToBoolean(operand(), Invariant);
            }
            return () => -Convert.ToDouble(operand(), Invariant);
        }

        private Func<object> ParsePrimary()
        {
            if (AtEnd())
            {
                throw Expected("a value");
            }
            int start = _pos;
            char c = Expression[_pos];
            // A number starts with a digit and runs over digits and dots. ".5" is not read as a
            // number, and "1.2.3" fails TryParse and is reported at its start.
            if (char.IsAsciiDigit(c))
            {
                while (_pos < Expression.Length && (char.IsAsciiDigit(Expression[_pos]) || Expression[_pos] == '.'))
                {
                    _pos++;
                }
                if (!double.TryParse(Expression.Substring(start, _pos - start), NumberStyles.AllowDecimalPoint, Invariant, out double number))
                {
                    _pos = start;
                    throw Expected("a number");
                }
                return () => number;
            }
            if (c == '\'' || c == '"')
            {
                // Quoted text runs to the next quote of the same kind with no escapes, so a string
                // can hold only the other quote character.
                int close = Expression.IndexOf(c, start + 1);
                if (close < 0)
                {
                    _pos = Expression.Length;
                    throw Expected("a closing " + c);
                }
                string text = Expression.Substring(start + 1, close - start - 1);
                _pos = close + 1;
                return () => text;
            }
            if (c == '(')
            {
                var group = Arguments();
                // "()" gives no parts and "(1, 2)" gives two; both are rejected here.
                if (group.Count != 1)
                {
                    throw Expected("one expression in parentheses");
                }
                return group[0];
            }
            if (!char.IsLetter(c) && c != '_')
            {
                throw Expected("a value");
            }
            while (_pos < Expression.Length && (char.IsLetterOrDigit(Expression[_pos]) || Expression[_pos] == '_'))
            {
                _pos++;
            }
            string name = Expression.Substring(start, _pos - start);
            if (name == "true" || name == "false")
            {
                object value = name == "true";
                return () => value;
            }
            // AtEnd skips white space first, so "max (1)" is also read as a call.
            if (!AtEnd() && Expression[_pos] == '(')
            {
                var args = Arguments();
                // The arguments are evaluated left to right on every run. The name is resolved
                // only then, so an unknown function fails on Evaluate and not on parse.
                return () => Call(name, args.Select(a => a()).ToArray());
            }
            // The name is recorded while parsing, but the value is read at run time, so it can be
            // set after parsing.
            AddVariableName(name);
            return () => GetVariable(name);
        }

        /// <summary>
        /// Reads the parenthesised list at the current position; each comma-separated part is
        /// parsed as a child expression. An empty list gives no children.
        /// </summary>
        private List<Func<object>> Arguments()
        {
            var args = new List<Func<object>>();
            // The scan starts on the opening parenthesis, which raises depth to 1, and start is
            // the first character of the first part.
            int depth = 0, start = _pos + 1;
            for (int i = _pos; i < Expression.Length; i++)
            {
                char c = Expression[i];
                // Quoted text is skipped whole, so commas and parentheses inside it split nothing.
                // An unclosed quote ends the scan with the ')' error.
                if (c == '\'' || c == '"')
                {
                    int close = Expression.IndexOf(c, i + 1);
                    i = close < 0 ? Expression.Length : close;
                }
                else if (c == '(')
                {
                    depth++;
                }
                else if ((c == ')' && --depth == 0) || (c == ',' && depth == 1))
                {
                    // An empty part is dropped only when the whole list is empty. "f()" gives no
                    // children, but "f(1,)" gives a second, empty child whose parse fails with "a
                    // value".
                    if (c == ',' || args.Count > 0 || !string.IsNullOrWhiteSpace(Expression.Substring(start, i - start)))
                    {
                        args.Add(Child(start, i));
                    }
                    start = i + 1;
                    if (c == ')')
                    {
                        _pos = i + 1;
                        return args;
                    }
                }
            }
            // With no closing parenthesis the error points at the end: "max(1, " reports position
            // 7.
            _pos = Expression.Length;
            throw Expected("')'");
        }

        private Func<object> Child(int start, int end)
        {
            // The child's offset adds the part's start. In "(1 + ) * 2" the child "1 + " starts at
            // 1, so its missing value is reported at 1 + 4 = 5.
            var child = new ExpressionEval(this) { Expression = Expression.Substring(start, end - start), _offset = _offset + start };
            // The child is parsed at once, so errors inside parentheses surface while the parent
            // parses.
            child.Parse();
            string key = "#" + expressions.Count;
            expressions[key] = child;
            return () => expressions[key].Evaluate();
        }

        private object GetVariable(string name)
        {
            var variables = Variables;
            if (!variables.ContainsKey(name))
            {
                throw new KeyNotFoundException("Variable '" + name + "' is not set");
            }
            return variables[name];
        }

        private object Call(string name, object[] args)
        {
            // A function takes precedence over an action of the same name; an action runs only for
            // its effect and yields null.
            if (functions.TryGetValue(name, out var function))
            {
                return function(args);
            }
            if (actions.TryGetValue(name, out var action))
            {
                action(args);
                return null;
            }
            throw new KeyNotFoundException("Function '" + name + "' is not registered");
        }

        private static object Apply(string op, Func<object> l, Func<object> r)
        {
            // || and && evaluate the right side only when needed, so "true || y" never reads y.
            switch (op)
            {
                case "||": return Convert.ToBoolean(l(), Invariant) || Convert.ToBoolean(r(), Invariant);
                case "&&": return Convert.ToBoolean(l(), Invariant) && Convert.ToBoolean(r(), Invariant);
            }
            object a = l(), b = r();
            switch (op)
            {
                case "==": return AreEqual(a, b);
                case "!=": return !AreEqual(a, b);
                case "<": return Compare(a, b) < 0;
                case "<=": return Compare(a, b) <= 0;
                case ">": return Compare(a, b) > 0;
                case ">=": return Compare(a, b) >= 0;
                // + joins text when either side is a string: 'a' + 1 gives "a1".
                case "+" when a is string || b is string: return Convert.ToString(a, Invariant) + Convert.ToString(b, Invariant);
            }
            // Every other operator converts both sides to double, so 7 / 2 gives 3.5, and division
            // by zero gives infinity or NaN instead of throwing.
            double x = Convert.ToDouble(a, Invariant), y = Convert.ToDouble(b, Invariant);
            switch (op)
            {
                case "+": return x + y;
                case "-": return x - y;
                case "*": return x * y;
                case "/": return x / y;
                default: return x % y;
            }
        }

        private static bool IsNumber(object value)
        {
            // Type codes SByte through Decimal cover the integral and floating types; bool, char
            // and string fall outside.
            return value is IConvertible c && c.GetTypeCode() >= TypeCode.SByte && c.GetTypeCode() <= TypeCode.Decimal;
        }

        private static bool AreEqual(object a, object b)
        {
            // Numbers of different types compare by value, so 2 == 2.0 is true; all other values
            // use Equals.
            return IsNumber(a) && IsNumber(b) ? Convert.ToDouble(a, Invariant) == Convert.ToDouble(b, Invariant) : Equals(a, b);
        }

        private static int Compare(object a, object b)
        {
            if (a is string s && b is string t)
            {
                return string.CompareOrdinal(s, t);
            }
            // Mixed operands are converted to double, so '1' < 2 compares 1 with 2.
            return Convert.ToDouble(a, Invariant).CompareTo(Convert.ToDouble(b, Invariant));
        }

        // Skips white space and takes the first of the operators that stands at the position.
        private string Match(params string[] operators)
        {
            if (AtEnd())
            {
                return null;
            }
            // The comparison covers only the operator's length, which is why Levels lists "<="
            // before "<".
            string op = operators.FirstOrDefault(o => string.CompareOrdinal(Expression, _pos, o, 0, o.Length) == 0);
            _pos += op?.Length ?? 0;
            return op;
        }

        private bool AtEnd()
        {
            while (_pos < Expression.Length && char.IsWhiteSpace(Expression[_pos]))
            {
                _pos++;
            }
            return _pos >= Expression.Length;
        }

        private FormatException Expected(string what)
        {
            // The position is counted in the root's text because each child adds its offset.
            return new FormatException("Expected " + what + " at position " + (_offset + _pos));
        }
    }
}
