/*
 * Defines an exception type with the usual empty, message, and message-plus-inner constructors,
 * each forwarding its arguments to Exception.
 */
using System;

namespace CommonLib
{
    public class XXTEAException:Exception
    {
        public XXTEAException()
        { }

        public XXTEAException(string message)
            : base(message)
        { }

        public XXTEAException(string message, Exception inner)
            : base(message, inner)
        { }
    }
}
