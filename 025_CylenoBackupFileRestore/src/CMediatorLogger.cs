/*
 * Logger adapter that reports every progress update to the restore job mediator as well as the
 * wrapped XML logger.
 */
using System;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Restore.Linux;

namespace Cyleno.Backup.FileRestore
{
    internal class CMediatorLogger : XmlLoggerAdapter
    {
        private readonly CFlrJobMediator _mediator;
        public CMediatorLogger(CFlrJobMediator mediator, IXmlLogger logger) : base(logger)
        {
            _mediator = mediator;
        }
        public override ulong SetInProgress(string cookie, string title, params object[] args)
        {
            // The mediator gets the title already formatted with its arguments, while the base
            // logger receives the raw title and arguments and does its own formatting.
            _mediator.OnFLRInitProgress(title.FormatSafeObjects(args));
            return base.SetInProgress(cookie, title, args);
        }
        public override ulong SetInProgress(string cookie, DateTime time, string title, params object[] args)
        {
            _mediator.OnFLRInitProgress(title.FormatSafeObjects(args));
            return base.SetInProgress(cookie, time, title, args);
        }
    }
}
