using Cyleno.Core.Files;

namespace Cyleno.Commands.Framework {
    /// <summary>
    /// Observer that ignores every call, so actions can run where no status reporting or
    /// cancellation check is wanted. OnThrowIfCancellationRequested never throws here, so
    /// cancellation is never noticed through this observer.
    /// </summary>
    public sealed class FakeCommandActionObserver : ICommandActionObserver {
        /// <summary>
        ///     обновление статуса.
        /// </summary>
        /// <param name="status">статус.</param>
        ///     <param name="details">команда.</param>
        ///     <remarks>реализация ничего не делает.</remarks>
        public void OnStatusChanged(InfoWithPath status, InfoWithPath details) {
        }

        /// <summary>
        ///     обновление статуса.
        /// </summary>
        /// <param name="status">статус.</param>
        ///     <param name="details">команда.</param>
        ///     <remarks>реализация ничего не делает.</remarks>
        public void OnStatusChanged(string status, InfoWithPath details) {
        }

        /// <summary>
        ///     обновление статуса.
        /// </summary>
        /// <param name="status">статус.</param>
        ///     <param name="details">команда.</param>
        ///     <remarks>реализация ничего не делает.</remarks>
        public void OnStatusChanged(string status, string details) {
        }

        /// <summary>
        ///     throw exception, если пользователь отменил операцию.
        /// </summary>
        ///     <remarks>реализация ничего не делает.</remarks>
        public void OnThrowIfCancellationRequested() {
        }

        /// <summary>
        ///     пользователю нужно показать сообщение.
        /// </summary>
        ///     <param name="title">Заголовок.</param>
        ///     <param name="msg">сообщение.</param>
        ///     <remarks>реализация ничего не делает.</remarks>
        public void OnShowQuestion(string title, string msg) {
        }
    }
}
