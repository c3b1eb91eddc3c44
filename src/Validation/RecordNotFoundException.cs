/*
 * Exception raised for a missing record, carrying only a message.
 */
using Talrenia.Common.EFCore;

namespace Talrenia.Common.Validation
{
    public class RecordNotFoundException : Exception
    {
        public RecordNotFoundException(string message) : base(message)
        {

        }
    }
}
