/*
 * Reads command-line arguments one at a time through a forward-only cursor, with typed readers
 * built on top of it. Try* readers return a default when the arguments run out or the next one is
 * empty, and Get* readers throw when they run out. For both kinds, a parse failure is turned into
 * an exception by the caller-supplied factory, which receives the original exception and the raw
 * text.
 */
using System;
using System.Globalization;
using Cyleno.Backup.Common;

namespace Cyleno.EndPoint.Configurator {
    internal sealed class ExecutionCommandLine {
        private readonly string[] _commandLine;
        /// <summary>
        /// Position of the next argument to hand out. It only moves forward, so each read consumes
        /// an argument even when its parse then fails.
        /// </summary>
        private volatile int _index;

        public ExecutionCommandLine(string[] commandLine) {
            _commandLine = commandLine.CheckArgumentNullException("commandLine");
        }

        public string TryGetNextArgument() {
            if (_index >= _commandLine.Length)
                return null;
            return _commandLine[_index++];
        }

        public string GetNextArgument() {
            string argument = TryGetNextArgument();
            // For ["a", "5"], after two reads the index is 2, and this throws with index 2 and
            // length 2. An empty string is returned as is, not treated as missing.
            if(argument == null)
                throw ExecutionError.NotEnoughCommandLineArguments(_index, _commandLine.Length);
            return argument;
        }

        public bool TryGetNextEnum<T>(Func<Exception, string, Exception> exceptionFactory, out T result) where T : struct {
            string argument = TryGetNextArgument();
            if (string.IsNullOrEmpty(argument)) {
                result = default(T);
                return false;
            }
            try {
                // Matches enum names regardless of letter case.
                result = EnumCache<T>.Parse(argument, StringComparison.InvariantCultureIgnoreCase);
                return true;
            } catch (Exception exception) {
                throw exceptionFactory(exception, argument);
            }
        }

        public T GetNextEnum<T>(Func<Exception, string, Exception> exceptionFactory) where T : struct {
            string argument = GetNextArgument();
            try {
                return EnumCache<T>.Parse(argument, StringComparison.InvariantCultureIgnoreCase);
            } catch (Exception exception) {
                throw exceptionFactory(exception, argument);
            }
        }

        public int TryGetNextInt32(Func<Exception, string, Exception> exceptionFactory, int defaultValue) {
            string argument = TryGetNextArgument();
            if (string.IsNullOrEmpty(argument))
                return defaultValue;
            try {
                // Invariant culture keeps the accepted sign characters independent of the
                // machine's locale.
                return int.Parse(argument, NumberFormatInfo.InvariantInfo);
            } catch (Exception exception) {
                throw exceptionFactory(exception, argument);
            }
        }

        public bool TryGetNextBoolean(Func<Exception, string, Exception> exceptionFactory, bool defaultValue) {
            string argument = TryGetNextArgument();
            if (string.IsNullOrEmpty(argument))
                return defaultValue;
            try {
                // bool.Parse accepts only "true" or "false" in any letter case, so "1" or "yes"
                // reach the factory.
                return bool.Parse(argument);
            } catch (Exception exception) {
                throw exceptionFactory(exception, argument);
            }
        }

        public long GetNextInt64(Func<Exception, string, Exception> exceptionFactory) {
            string argument = GetNextArgument();
            try {
                return long.Parse(argument, NumberFormatInfo.InvariantInfo);
            } catch (Exception exception) {
                throw exceptionFactory(exception, argument);
            }
        }

        public Guid GetNextGuid(Func<Exception, string, Exception> exceptionFactory) {
            string argument = GetNextArgument();
            try {
                return Guid.Parse(argument);
            } catch (Exception exception) {
                throw exceptionFactory(exception, argument);
            }
        }
    }
}
