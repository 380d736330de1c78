/*
 * Declares a handler that creates a disposable scope for each named property read on an evaluation
 * context, and the scope takes the getter as a delegate and returns an object.
 */
namespace Spring.Expressions
{
    public interface IPropertyExpressionHandler
    {
        IPropertyGetterExpressionScope
            CreatePropertyGetterExpressionHandlingScope(object evalContext, string propertyName);
    }

    public interface IPropertyGetterExpressionScope : System.IDisposable
    {
        object InvokePropertyGetAction(System.Func<object, object> propertyGetAction);
    }
}
