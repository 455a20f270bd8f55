/*
 * Drives a waiting form from the file-level restore mediator's events. The constructor subscribes
 * three handlers, and each handler calls itself again on the form's UI thread when raised from
 * another thread. Progress rewrites the form's message, and either init-done or completion hides
 * the form. Dispose detaches all three handlers and logs any exception instead of throwing it.
 */
using System;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core.Restore;
using Cyleno.Backup.Core.Restore.Linux;
using Cyleno.Backup.UI;

namespace Cyleno.Backup.FileRestore
{
   internal class CFlrInitEventHandler : IDisposable
   {
      private readonly WaitingForm _waitForm;
      private readonly CFlrJobMediator _mediator;

      public CFlrInitEventHandler(WaitingForm waitForm, CFlrJobMediator mediator)
      {
         _waitForm = waitForm;
         _mediator = mediator;
         _mediator.FlrProgressEvent += OnFlrProgress;
         _mediator.FlrInitDoneEvent += OnFlrInitialized;
         _mediator.FlrCompletedEvent += OnFlrCompleted;
      }

      public void Dispose()
      {
         try
         {
            _mediator.FlrCompletedEvent -= OnFlrCompleted;
            _mediator.FlrInitDoneEvent -= OnFlrInitialized;
            _mediator.FlrProgressEvent -= OnFlrProgress;
         }
         catch (Exception ex)
         {
            Log.Exception(ex);
         }
      }

      private void OnFlrProgress(CFlrProgressEventArgs eventArgs)
      {
         // Invoke blocks the raising thread until the handler runs again on the form's thread,
         // where InvokeRequired is false, so the update below runs only on the UI thread.
         if (_waitForm.InvokeRequired)
         {
            _waitForm.Invoke(new CFlrJobMediator.FlrProgressHandler(OnFlrProgress), eventArgs);
            return;
         }

         // The fixed first line stays on top, and each progress event replaces the second line
         // with the mediator's latest message.
         var message = "Starting file-level restore helper appliance..." + Environment.NewLine + eventArgs.Message;
         _waitForm.Message = message;
      }

      private void OnFlrCompleted(CFlrCompletedEventArgs eventArgs)
      {
         if (_waitForm.InvokeRequired)
         {
            _waitForm.Invoke(new CFlrJobMediator.FlrCompletedHandler(OnFlrCompleted), eventArgs);
            return;
         }

         _waitForm.Hide();
      }

      private void OnFlrInitialized(CFLRReadyEventArgs eventArgs)
      {
         if (_waitForm.InvokeRequired)
         {
            _waitForm.Invoke(new CFlrJobMediator.FlrInitDoneHandler(OnFlrInitialized), eventArgs);
            return;
         }

         _waitForm.Hide();
      }
   }
}
