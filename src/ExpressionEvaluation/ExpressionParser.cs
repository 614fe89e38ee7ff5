/*
 * Public facade that forwards each call to a private ExpressionEval created in the constructor,
 * exposing its function and action dictionaries, variables, raw expression text and typed
 * evaluations. TryEvaluate turns a thrown exception into a false result.
 * AdditionalFunctionEventArgs carries a function name, its parameters and a settable return value.
 */
using System;
using System.Collections.Generic;

namespace ExpressionEvaluation
{
  public class ExpressionEvaluator
  {
    public Dictionary<string, Func<object[], object>> functions
    {
      // Returns the evaluator's own dictionary, so adding entries to it registers functions
      // directly; the setter replaces it outright.
      get { return this.eval.functions; }
      set { this.eval.functions = value; }
    }
    public Dictionary<string, Action<object[]>> actions
    {
      get { return this.eval.actions; }
      set { this.eval.actions = value; }
    }
    public void ClearVariable(string key)
    {
      eval.ClearVariable(key);
    }
    public void SetVariable(string key, object value)
    {
      eval.SetVariable(key, value);
    }
    public object Evaluate()
    {
      return eval.Evaluate();
    }
    public bool EvaluateBool()
    {
      return eval.EvaluateBool();
    }
    public double EvaluateDouble()
    {
      return this.eval.EvaluateDouble();
    }
    public int EvaluateInt()
    {
      return this.eval.EvaluateInt();
    }
    public long EvaluateLong()
    {
      return this.eval.EvaluateLong();
    }
    public bool TryEvaluate(out object result)
    {
      try
      {
        result = this.eval.Evaluate();
        return true;
      }
      catch (Exception e)
      {
        // look for inner most exception
        for (; e.InnerException != null; e = e.InnerException) { }
        // The empty for loop above walks down to the deepest InnerException, so a wrapped failure
        // reports its root message; result then holds that string rather than a value, so callers
        // must check the return flag.
        result = e.Message;
        return false;
      }
    }
    public string RawExpression
    {
      get { return eval.RawExpression; }
      set { eval.RawExpression = value; }
    }
    public IEnumerable<string> VariableNames
    {
        // Each read runs a full evaluation to gather names, and evaluation errors are swallowed.
        get { return eval.FindVariableNames(); }
    }

    private ExpressionEval eval { get; set; }
    public ExpressionEvaluator()
    {
      this.eval = new ExpressionEval();
    }
  }
  internal class AdditionalFunctionEventArgs : System.EventArgs
  {
    object[] _parameters; // the parameters for the function
    object _return; // function return
    string _name = ""; // name of the function
    public AdditionalFunctionEventArgs(string name, object[] parameters)
    {
      this._name = name;
      this._parameters = parameters;
    }
    public string Name
    {
      get { return this._name; }
    }
    public object ReturnValue
    {
      get { return this._return; }
      set { this._return = value; }
    }
    /// <summary>
    /// Array.Copy makes a shallow copy, so replacing elements of the returned array leaves the
    /// stored parameters intact; a null array stays null.
    /// </summary>
    public object[] GetParameters()
    {
      if (this._parameters == null)
        return null;
      object[] copied = new object[this._parameters.Length];
      System.Array.Copy(this._parameters, copied, copied.Length);
      return copied;
    }
  }
}
