namespace Cyleno.Core.Files {
    /// <summary>
    /// A file or folder item named by its path.
    /// </summary>
    public class InfoWithPath {
        public InfoWithPath(string path) {
            Path = path;
        }

        public string Path { get; private set; }

        public override string ToString() {
            return Path;
        }
    }

    /// <summary>
    /// Receives the progress of a process; CheckEvents throws when the user stopped it.
    /// </summary>
    public interface IProcessObserver {
        void OnStatusChanged(InfoWithPath status, InfoWithPath details);
        void OnStatusChanged(string status, InfoWithPath details);
        void OnStatusChanged(string status, string details);
        void CheckEvents();
        void OnRequestOccured(string title, string msg);
    }
}
