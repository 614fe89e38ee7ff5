/*
 * Sets a string as the RawExpression of an ExpressionEvaluator, optionally after copying variables
 * in from a dictionary. Depending on the overload, it either returns the evaluator for later use
 * or calls Evaluate at once and returns its object result.
 */
namespace System
{
    public static class ExpressionEvalExtension
    {
        public static ExpressionEvaluation.ExpressionEvaluator AsExpression_(this string value)
        {
            return new ExpressionEvaluation.ExpressionEvaluator
            {
                RawExpression = value
            };
        }

        public static object AsExpressionResult_(this string value)
        {
            return new ExpressionEvaluation.ExpressionEvaluator
            {
                RawExpression = value
            }.Evaluate();
        }

        /// <summary>
        /// Works on the caller's evaluator instance, so that instance's RawExpression is replaced
        /// and stays replaced after the call.
        /// </summary>
        public static object AsExpressionResult_(this string value, ExpressionEvaluation.ExpressionEvaluator eval)
        {
            eval.RawExpression = value;
            return eval.Evaluate();
        }

        public static ExpressionEvaluation.ExpressionEvaluator AsExpression_(this string value, System.Collections.Generic.Dictionary<string, object> variables)
        {
            ExpressionEvaluation.ExpressionEvaluator eval = new ExpressionEvaluation.ExpressionEvaluator();
            eval.RawExpression = value;
            // Each dictionary entry is passed to SetVariable in the dictionary's enumeration
            // order; a null dictionary throws when the loop starts.
            foreach (var item in variables)
            {
                eval.SetVariable(item.Key, item.Value);
            }
            return eval;
        }

        public static object AsExpressionResult_(this string value, System.Collections.Generic.Dictionary<string, object> variables)
        {
            ExpressionEvaluation.ExpressionEvaluator eval = new ExpressionEvaluation.ExpressionEvaluator();
            eval.RawExpression = value;
            foreach (var item in variables)
            {
                eval.SetVariable(item.Key, item.Value);
            }
            return eval.Evaluate();
        }
    }
}
