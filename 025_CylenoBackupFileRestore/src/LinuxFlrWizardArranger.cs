using System.Collections.Generic;
using Cyleno.Controls;

namespace Cyleno.Backup.FileRestore
{
    /// <summary>
    /// Page layouts of the older FileRestoreWizard: a SAN backup restores through Ready and
    /// Mount log, any other backup ends on the appliance (End) page.
    /// </summary>
    internal class LinuxFlrWizardArranger
    {
        private readonly WizardPage _wpBegin;
        private readonly WizardPage _wpBrowseBackups;
        private readonly WizardPage _wpBrowseRestorePoints;
        private readonly WizardPage _wpReason;
        private readonly WizardPage _wpReadyToApply;
        private readonly WizardPage _wpMountLog;
        private readonly WizardPage _wpEnd;

        public LinuxFlrWizardArranger(WizardPage wpBegin, WizardPage wpBrowseBackups, WizardPage wpBrowseRestorePoints, WizardPage wpReason,
            WizardPage wpReadyToApply, WizardPage wpMountLog, WizardPage wpEnd)
        {
            _wpBegin = wpBegin;
            _wpBrowseBackups = wpBrowseBackups;
            _wpBrowseRestorePoints = wpBrowseRestorePoints;
            _wpReason = wpReason;
            _wpReadyToApply = wpReadyToApply;
            _wpMountLog = wpMountLog;
            _wpEnd = wpEnd;
        }

        public void Arrange(List<WizardPage> pages, bool isHpSan)
        {
            int idx = pages.IndexOf(_wpReason) + 1;
            if (isHpSan)
            {
                pages.Remove(_wpEnd);
                if (!pages.Contains(_wpReadyToApply))
                    pages.Insert(idx++, _wpReadyToApply);
                if (!pages.Contains(_wpMountLog))
                    pages.Insert(idx, _wpMountLog);
            }
            else
            {
                pages.Remove(_wpReadyToApply);
                pages.Remove(_wpMountLog);
                if (!pages.Contains(_wpEnd))
                    pages.Add(_wpEnd);
            }
        }

        /// <summary>Drops the pages before the restore point one (and that one too when asked).</summary>
        public void RemoveFirstPages(bool withRestorePoints, List<WizardPage> pages)
        {
            pages.Remove(_wpBegin);
            pages.Remove(_wpBrowseBackups);
            if (withRestorePoints)
                pages.Remove(_wpBrowseRestorePoints);
        }
    }
}
