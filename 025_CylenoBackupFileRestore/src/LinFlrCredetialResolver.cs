/*
 * Asks the user for guest credentials with a modal dialog on the UI thread and hands the result
 * back to the caller. Request runs the dialog through Invoke when the form found for synchronous
 * calls belongs to another thread, and otherwise runs it directly. A small context object carries
 * the inputs and results across that call, because the ref parameters can't be passed through the
 * delegate.
 */
using System;
using System.Windows.Forms;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;
using Cyleno.Backup.UI.Sources.FileSysExplorer;

namespace Cyleno.Backup.FileRestore
{
    internal class LinFlrCredetialResolver : IFlrCredentailsResolver
    {
        private class CRequestCtx
        {
            public CRequestCtx(bool isSuccess, CDbCredentials credentials, string errorDesc)
            {
                IsSuccess = isSuccess;
                Credentials = credentials;
                ErrorDesc = errorDesc;
            }
            public bool IsSuccess { get; set; }
            public CDbCredentials Credentials { get; set; }
            public string ErrorDesc { get; set; }
        }

        public bool Request(ref CDbCredentials credentials, ref string errorDesc)
        {
            var requestCtx = new CRequestCtx(false, credentials, errorDesc);
            var wnd = FileManagerForm.FindForm4SyncInvoke();
            if (wnd != null && wnd.InvokeRequired)
            {
                Action<CRequestCtx> act = RequestImpl;
                // Invoke blocks until the dialog closes, so the context is filled in before it is
                // read below.
                wnd.Invoke(act, requestCtx);
            }
            else
            {
                RequestImpl(requestCtx);
            }

            // Both ref values are always written back; when the dialog is cancelled they keep the
            // values the caller passed in.
            credentials = requestCtx.Credentials;
            errorDesc = requestCtx.ErrorDesc;

            return requestCtx.IsSuccess;
        }

        private void RequestImpl(CRequestCtx requestCtx)
        {
            // Starts as failed, so any result other than OK reports no success.
            requestCtx.IsSuccess = false;

            using (var form = new GuestVssCredentialsForm(requestCtx.Credentials, requestCtx.ErrorDesc, ECredsProcessingMode.Manual, false))
            {
                // The first open form of the application becomes the dialog's owner.
                Form owner = Application.OpenForms[0];

                var dlgResult = form.ShowDialog(owner);

                if (dlgResult == DialogResult.OK)
                {
                    requestCtx.Credentials = form.Credentials;
                    requestCtx.IsSuccess = true;
                }
            }
        }
    }
}
