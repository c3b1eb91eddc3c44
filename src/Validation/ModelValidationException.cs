/*
 * Validation error tied to one field; ModelStateTracker keys it by FieldName and stores its
 * Message.
 */
namespace Talrenia.Common.Validation
{
    public class ModelValidationException : Exception
    {
        public string FieldName { get; private set; }

        public ModelValidationException(string FieldName, string message) : base(message)
        {
            this.FieldName = FieldName;
        }
    }
}
