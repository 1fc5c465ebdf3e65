/*
 * Joins a header and each error's Message into one string; the header ends with ".\n", and the
 * messages are separated by Environment.NewLine.
 */
using System.Collections.Generic;
using System.Linq;

namespace MiraVik
{
    public class ValidationResults
    {
        public static string GetErrorString(string header, IList<ValidationError> errors)
        {
            // An empty error list yields just the header followed by ".\n".
            return header + ".\n" + string.Join(System.Environment.NewLine, errors.Select(m => m.Message));
        }
    }
}
