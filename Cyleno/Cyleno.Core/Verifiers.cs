using System;
using System.Linq.Expressions;

namespace Cyleno.Core {
    /// <summary>
    /// Argument and state checks.
    /// </summary>
    public static class Verifiers {
        /// <summary>
        /// Throws ArgumentNullException named after the member the expression reads, when its value is null.
        /// </summary>
        public static void ArgNullVerify<T>(Expression<Func<T>> argument) where T : class {
            if (argument.Compile()() == null) {
                var member = argument.Body as MemberExpression;
                throw new ArgumentNullException(member != null ? member.Member.Name : argument.Body.ToString());
            }
        }

        public static void Verify(bool condition) {
            if (!condition)
                throw new InvalidOperationException("Verification failed.");
        }
    }
}
