using System.Diagnostics.CodeAnalysis;

namespace Talrenia.Common.Validation
{
    /// <inheritdoc/>
    public class StringNullOrEmptyException : ArgumentNullException
    {
        /// <inheritdoc/>
        public StringNullOrEmptyException(string paramName)
                        : base(paramName)
        {
        }

        /// <summary>
        /// Throws an exception if the specified string value is null or empty.
        /// </summary>
        /// <param name="value">The string value to check.</param>
        /// <exception cref="StringNullOrEmptyException">
        /// Thrown when the string value is null or empty.
        /// </exception>
        public static void ThrowIfNullOrEmpty([NotNull] string? value)
        {
            // An empty string is rejected as well as null. The parameter name reported is always
            // "value", not the caller's argument.
            if (string.IsNullOrEmpty(value))
                throw new StringNullOrEmptyException(nameof(value));
        }
    }
}
