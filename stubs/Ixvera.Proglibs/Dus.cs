// Stand-in for the maker's Ixvera.Proglibs.Dus: the assertions that the generated interface code calls.
using System;

namespace Ixvera.Proglibs.Dus
{
    /// <summary>
    /// Assertions and fatal errors; each failure throws an InvalidOperationException with the message.
    /// </summary>
    public static class Dus
    {
        /// <summary>
        /// Throws when the condition is false.
        /// </summary>
        public static void Assert(bool condition, string message)
        {
            if (!condition)
            {
                throw new InvalidOperationException(message);
            }
        }

        /// <summary>
        /// Throws when the condition is false; the message names the place of the assertion.
        /// </summary>
        public static void Assert(bool condition, string message, string file, int line, string method)
        {
            Assert(condition, message + " (" + method + " in " + file + ":" + line + ")");
        }

        /// <summary>
        /// Always throws.
        /// </summary>
        public static void Fatal(string message)
        {
            throw new InvalidOperationException(message);
        }
    }
}
