namespace Talrenia.Common.Helpers
{
    /// <summary>
    /// A helper class for returning information about comparing two variables.
    /// </summary>
    public class ReflectionCompareResult
    {
        /// <inheritdoc/>
        public ReflectionCompareResult(string fieldName, object? sourceValue, object? targetValue)
        {
            this.fieldName = fieldName;
            this.sourceValue = sourceValue;
            this.targetValue = targetValue;

            // Two nulls count as equal.
            if (sourceValue == null && targetValue == null)
            {
                equal = true;
            }

            else
            {
                // When one side is a string and the other is null, the null is treated as "", so
                // null and empty text compare as equal.
                if (sourceValue == null && targetValue?.GetType() == typeof(string))
                    sourceValue = "";
                if (targetValue == null && sourceValue?.GetType() == typeof(string))
                    targetValue = "";
                // Uses Equals, so boxed values of the same type compare by value.
                equal = sourceValue?.Equals(targetValue) == true;

                // A reference check that catches any case where the Equals call above returned
                // false.
                if (targetValue == sourceValue)
                    equal = true;
            }
        }

        /// <summary>
        /// The name of the compared field.
        /// </summary>
        public string fieldName { get; protected set; }

        /// <summary>
        /// The value of a field in the source object.
        /// </summary>
        public object? sourceValue { get; protected set; }

        /// <summary>
        /// The value of a field in the target object.
        /// </summary>
        public object? targetValue { get; protected set; }

        /// <summary>
        /// Whether or not the field values are equal.  
        /// </summary>
        public bool equal { get; protected set; }
    }
}
