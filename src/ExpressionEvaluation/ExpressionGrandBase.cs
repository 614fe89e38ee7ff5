/*
 * Declares the text and Evaluate members that every expression type provides.
 */
namespace ExpressionEvaluation
{
    internal abstract class ExpressionGrandBase
    {
        protected abstract string Expression { get; set; }
        public abstract object Evaluate();
    }
}
