namespace Cyleno.Core.Security {
    /// <summary>
    /// A Windows account, given as "user", "DOMAIN\user" or "user@domain".
    /// </summary>
    public sealed class Account {
        public Account(string name) {
            int i = name.IndexOf('\\');
            int at = name.LastIndexOf('@');
            if (i >= 0) {
                Domain = name.Substring(0, i);
                UserName = name.Substring(i + 1);
            }
            else if (at >= 0) {
                UserName = name.Substring(0, at);
                Domain = name.Substring(at + 1);
            }
            else
                UserName = name;
        }

        public string UserName { get; private set; }

        /// <summary>
        /// Null when the name holds no domain.
        /// </summary>
        public string Domain { get; private set; }
    }
}
