using System;

namespace Cyleno.Core.Utility {
    public static class Disposable {
        /// <summary>
        /// Creates an object and sets it up; when the set-up throws, the object is disposed and the exception passed on.
        /// </summary>
        public static T Create<T>(Func<T> create, Action<T> setUp) where T : IDisposable {
            T obj = create();
            try {
                setUp(obj);
                return obj;
            }
            catch {
                obj.Dispose();
                throw;
            }
        }
    }
}
