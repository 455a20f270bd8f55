/*
 * Reorders one wizard's page collection for each restore scenario by moving the six pages it was
 * given in and out of the list, never creating pages. Every Insert and Remove is guarded by
 * Contains, so running an Arrange method on a list that already has its target layout leaves the
 * list unchanged. The methods that insert take their positions from the reason page's index, read
 * before any change is made. The SetStartPage methods look up their page's current index, so they
 * must run after the matching Arrange call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyleno.Backup.Common.Wizard;

namespace Cyleno.Backup.FileRestore
{
    internal class LinFlrWizardArranger
    {
        private readonly WizardPage _wpVirtualMachines;
        private readonly WizardPage _wpRestorePoint;
        private readonly WizardPage _wpReason;
        private readonly WizardPage _wpApplienceConfig;
        private readonly WizardPage _wpLog;
        private readonly WizardPage _wpReadyToApply;

        public LinFlrWizardArranger(WizardPage wpVirtualMachines, WizardPage wpRestorePoint, WizardPage wpReason, WizardPage wpApplienceConfig, WizardPage wpLog, WizardPage wpReadyToApply)
        {
            _wpVirtualMachines = wpVirtualMachines;
            _wpRestorePoint = wpRestorePoint;
            _wpReason = wpReason;
            _wpApplienceConfig = wpApplienceConfig;
            _wpLog = wpLog;
            _wpReadyToApply = wpReadyToApply;
        }

        /// <summary>
        /// idx is read before any removal, so Ready and Log, when absent, are inserted just after
        /// the reason page. From the designer order this leaves Reason, Ready, Log.
        /// </summary>
        public void ArrangeForHPSnapshot(WizardPageCollection pageCollection)
        {
            int idx = pageCollection.IndexOf(_wpReason);
            if (!pageCollection.Contains(_wpReadyToApply))
                pageCollection.Insert(idx + 1, _wpReadyToApply);
            if (!pageCollection.Contains(_wpLog))
                pageCollection.Insert(idx + 2, _wpLog);
            if (pageCollection.Contains(_wpVirtualMachines))
                pageCollection.Remove(_wpVirtualMachines);
            if (pageCollection.Contains(_wpRestorePoint))
                pageCollection.Remove(_wpRestorePoint);
            if (pageCollection.Contains(_wpApplienceConfig))
                pageCollection.Remove(_wpApplienceConfig);
        }

        /// <summary>
        /// Index is read after arranging; with Reason, Ready, Log it is 1.
        /// </summary>
        public void SetStartPageForSnapshot(WizardCtrl wizard)
        {
            int idx = wizard.WizardPages.IndexOf(_wpReadyToApply);
            wizard.TryChangePage(idx);
        }

        public void ArrangeForSanVM(WizardPageCollection pageCollection)
        {
            // idx is read before the VM page is removed; because that page sat before Reason, idx
            // then points just past Reason. Example: from RP, Reason with VM first, idx is 2, and
            // after removal Ready goes in at 2 and Log at 3, giving RP, Reason, Ready, Log.
            int idx = pageCollection.IndexOf(_wpReason);
            if (pageCollection.Contains(_wpVirtualMachines))
                pageCollection.Remove(_wpVirtualMachines);
            if (pageCollection.Contains(_wpApplienceConfig))
                pageCollection.Remove(_wpApplienceConfig);
            if (!pageCollection.Contains(_wpReadyToApply))
                pageCollection.Insert(idx, _wpReadyToApply);
            if (!pageCollection.Contains(_wpLog))
                pageCollection.Insert(idx + 1, _wpLog);
        }

        /// <summary>
        /// After either VM layout the VM page is gone, so Restore Point is index 0.
        /// </summary>
        public void SetStartPageForVM(WizardCtrl wizard)
        {
            int idx = wizard.WizardPages.IndexOf(_wpRestorePoint);
            wizard.TryChangePage(idx);
        }

        /// <summary>
        /// Restore Point, Reason and Helper Appliance stay in designer order.
        /// </summary>
        public void ArrangeForVM(WizardPageCollection pageCollection)
        {
            if (pageCollection.Contains(_wpReadyToApply))
                pageCollection.Remove(_wpReadyToApply);
            if (pageCollection.Contains(_wpLog))
                pageCollection.Remove(_wpLog);
            if (pageCollection.Contains(_wpVirtualMachines))
                pageCollection.Remove(_wpVirtualMachines);
        }

        /// <summary>
        /// Keeps VM, Restore Point, Reason and Helper Appliance, so the user starts by choosing a
        /// VM.
        /// </summary>
        public void ArrangeCommon(WizardPageCollection pageCollection)
        {
            if (pageCollection.Contains(_wpReadyToApply)) pageCollection.Remove(_wpReadyToApply);
            if (pageCollection.Contains(_wpLog)) pageCollection.Remove(_wpLog);
        }

        public void ArrangeForBackupSelection(WizardPageCollection pageCollection, bool isSan)
        {
            if (isSan)
            {
                // From VM, RP, Reason, Appliance: idx is 2, Ready goes to 3, Log to 4, and
                // removing Appliance leaves VM, RP, Reason, Ready, Log.
                int idx = pageCollection.IndexOf(_wpReason);
                if (!pageCollection.Contains(_wpReadyToApply)) pageCollection.Insert(idx + 1, _wpReadyToApply);
                if (!pageCollection.Contains(_wpLog)) pageCollection.Insert(idx + 2, _wpLog);
                if (pageCollection.Contains(_wpApplienceConfig)) pageCollection.Remove(_wpApplienceConfig);
            }
            else
            {
                // From VM, RP, Reason, Ready, Log: idx is 2, Ready and Log are removed, and
                // Appliance is inserted at 2, before Reason.
                int idx = pageCollection.IndexOf(_wpReason);
                if (pageCollection.Contains(_wpReadyToApply)) pageCollection.Remove(_wpReadyToApply);
                if (pageCollection.Contains(_wpLog)) pageCollection.Remove(_wpLog);
                if (!pageCollection.Contains(_wpApplienceConfig)) pageCollection.Insert(idx, _wpApplienceConfig);
            }
        }
    }
}
