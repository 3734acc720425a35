namespace BelviLix.Common
{
    /// <summary>
    /// This class is to ensure single data types exist in the domain, instead of using primitive types. Inside this class a value object is defined with a specified type <see cref="xDate"/>
    /// </summary>
    public class SingleValueType<T>
    {
        /// <summary>
        /// The defined value
        /// </summary>
        public T Value { get; }
        /// <summary>
        /// Override to include type checking
        /// </summary>
        protected virtual void Validate(T val) { }
        /// <summary>
        /// Defines the type.
        /// </summary>
        public SingleValueType(T val)
        {
            // Validate runs before Value is assigned, so an override that throws rejects the
            // value. Derived constructor bodies have not run yet.
            Validate(val);
            Value = val;
        }


    }
}
