/*
 * Abstract base for expressions that holds registries of named functions, actions and
 * sub-expressions, plus a list of variable names collected while evaluating. An expression built
 * from a parent shares the parent's three dictionaries and name list by reference, so anything
 * either one registers or finds is seen by both. FindVariableNames runs Evaluate and returns the
 * collected names even when evaluation throws.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace ExpressionEvaluation
{
    abstract class ExpressionBase : ExpressionGrandBase
    {
        public Dictionary<string, Func<object[], object>> functions { get; set; }
        public Dictionary<string, Action<object[]>> actions { get; set; }
        public Dictionary<string, ExpressionEval> expressions { get; set; }
        protected ExpressionBase ParentExpression { get; set; }
        private List<string> variableNames { get; set; }
        protected bool _bParsed { get; set; }
        protected abstract override string Expression { get; set; }
        /// <summary>
        /// Replaces all three dictionaries with new empty ones; on an expression built from a
        /// parent this cuts it off from the shared registries.
        /// </summary>
        public void Init()
        {
            functions = new Dictionary<string, Func<object[], object>>();
            actions = new Dictionary<string, Action<object[]>>();
            expressions = new Dictionary<string, ExpressionEval>();
        }
        protected string _expression { get; set; } = "";
        protected internal Hashtable _variables { get; set; } = new Hashtable();
        protected ExpressionBase()
        {
            this.variableNames = new List<string>();
            this.Init();
        }
        /// <summary>
        /// Init is not called here, so the shared references survive; _variables and _expression
        /// still get fresh per-instance values from their initializers.
        /// </summary>
        protected ExpressionBase(ExpressionBase parent)
        {
            this.ParentExpression = parent;
            this.variableNames = parent.variableNames;
            this.functions = parent.functions; // parent maintains our functions
            this.actions = parent.actions;
            this.expressions = parent.expressions;
        }
        /// <summary>
        /// Duplicates are skipped, so each name appears once, in first-seen order.
        /// </summary>
        protected void AddVariableName(string name)
        {
            if (!this.variableNames.Contains(name))
            {
                this.variableNames.Add(name);
            }
        }
        protected void ClearVariableNames()
        {
            this.variableNames.Clear();
        }
        /// <summary>
        /// The list is not cleared first, and the live list is returned, not a copy.
        /// </summary>
        public IEnumerable<string> FindVariableNames()
        {
            try
            {
                this.Evaluate();
            }
            catch
            {
                // don't care
            }
            return this.variableNames;
        }
        public abstract override object Evaluate();
    }
}
