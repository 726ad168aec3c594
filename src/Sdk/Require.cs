namespace Configuration.Sdk {
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Provides methods for verifying object state and method arguments.
    /// </summary>
    public static class Require {

        /// <summary>
        /// Ensures that the specified parameter value is not null.
        /// </summary>
        /// <typeparam name="T">Type of parameter.</typeparam>
        /// <param name="value">Value for the parameter.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        [DebuggerStepThrough]
        public static void NotNull<T>([ValidatedNotNull] T value, string parameterName) where T : class {
            // The where T : class constraint keeps value types out, since they could never be
            // null.
            if (value == null) {
                // The parameter name goes both into the exception's ParamName and into the
                // message.
                throw new ArgumentNullException(parameterName, "Parameter value is null: " + parameterName);
            }
        }

        /// <summary>
        /// Used to indicate a parameter has been validated for null by <see cref="Require.NotNull"/>.
        /// </summary>
        private sealed class ValidatedNotNullAttribute : Attribute {
        }
    }
}
