using System;

namespace Spring.Expressions.Attributes
{

    /// <summary>
    /// When a property should be used when this property is requested to be accessed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ExpressionPropertyRedirectAttribute : Attribute
    {
        /// <param name="propertyName">
        /// The property name to use instead of this one.
        /// </param>
        public ExpressionPropertyRedirectAttribute(string propertyName)
        {
            // Stored as given; a null or empty name is not rejected here.
            this.PropertyName = propertyName;
        }

        /// <summary>
        /// The property name to use instead of this one.
        /// </summary>
        public string PropertyName { get; }
    }
}
