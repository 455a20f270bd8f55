using Cyleno.Core.Files;

namespace Cyleno.Commands.Framework {
    /// <summary>
    /// Adapter that forwards every call to an IProcessObserver.
    /// </summary>
    public sealed class CommandActionObserver : ICommandActionObserver {
        private readonly IProcessObserver _processObserver;

        public CommandActionObserver(IProcessObserver processObserver) {
            _processObserver = processObserver;
        }

        /// <summary>
        ///     обновление статуса.
        /// </summary>
        /// <param name="status">статус.</param>
        ///     <param name="details">команда.</param>
        public void OnStatusChanged(InfoWithPath status, InfoWithPath details) {
            _processObserver.OnStatusChanged(status, details);
        }

        /// <summary>
        ///     обновление статуса.
        /// </summary>
        /// <param name="status">статус.</param>
        ///     <param name="details">команда.</param>
        public void OnStatusChanged(string status, InfoWithPath details) {
            _processObserver.OnStatusChanged(status, details);
        }

        /// <summary>
        ///     обновление статуса.
        /// </summary>
        /// <param name="status">статус.</param>
        ///     <param name="details">команда.</param>
        public void OnStatusChanged(string status, string details) {
            _processObserver.OnStatusChanged(status, details);
        }

        /// <summary>
        ///     throw exception, если пользователь отменил операцию.
        /// </summary>
        public void OnThrowIfCancellationRequested() {
            // Cancellation is signalled only by whatever CheckEvents throws; this method adds no
            // check of its own.
            _processObserver.CheckEvents();
        }

        /// <summary>
        ///     пользователю нужно показать сообщение.
        /// </summary>
        ///     <param name="title">Заголовок.</param>
        ///     <param name="msg">сообщение.</param>
        public void OnShowQuestion(string title, string msg) {
            // Questions become OnRequestOccured requests on the process observer.
            _processObserver.OnRequestOccured(title, msg);
        }
    }
}
