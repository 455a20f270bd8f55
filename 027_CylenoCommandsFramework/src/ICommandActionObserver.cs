using Cyleno.Core.Files;

namespace Cyleno.Commands.Framework {
    /// <summary>
    /// Status and cancellation sink for actions. OnThrowIfCancellationRequested is expected to
    /// throw on user cancel; CommandExecutor.Run turns OperationCanceledException into
    /// StopException.
    /// </summary>
    public interface ICommandActionObserver {
        /// <summary>
        ///     обновление статуса.
        /// </summary>
        /// <param name="status">статус.</param>
        /// <param name="details">команда.</param>
        void OnStatusChanged(InfoWithPath status, InfoWithPath details);

        /// <summary>
        ///     обновление статуса.
        /// </summary>
        /// <param name="status">статус.</param>
        /// <param name="details">команда.</param>
        void OnStatusChanged(string status, InfoWithPath details);

        /// <summary>
        ///     обновление статуса.
        /// </summary>
        /// <param name="status">статус.</param>
        /// <param name="details">команда.</param>
        void OnStatusChanged(string status, string details);

        /// <summary>
        ///     throw exception, если пользователь отменил операцию.
        /// </summary>
        void OnThrowIfCancellationRequested();

        /// <summary>
        ///     пользователю нужно показать сообщение.
        /// </summary>
        /// <param name="title">Заголовок.</param>
        /// <param name="msg">сообщение.</param>
        void OnShowQuestion(string title, string msg);
    }
}
