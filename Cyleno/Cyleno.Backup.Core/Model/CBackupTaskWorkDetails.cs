using Cyleno.Backup.Common;

namespace Cyleno.Backup.Model
{
    /// <summary>Work details of a task session, stored serialized in its [work_details] column.</summary>
    public sealed class CBackupTaskWorkDetails
    {
        private const string RootTag = "WorkDetails";

        public bool CannotUseCBT;
        public ETaskAlgorithm TaskAlgorithm;
        /// <summary>Details of the platform the task runs on (for an endpoint: CEpBackupTaskWorkDetails).</summary>
        public string PlatformSpecificInfo = string.Empty;

        public string Serial()
        {
            // Unserial expects this same root tag.
            var data = new CInputXmlData(RootTag);
            data.SetBool("CannotUseCBT", CannotUseCBT);
            data.SetInt32("TaskAlgorithm", (int)TaskAlgorithm);
            data.SetString("PlatformSpecificInfo", PlatformSpecificInfo);
            return data.Serial();
        }

        public static CBackupTaskWorkDetails Unserial(string text)
        {
            var details = new CBackupTaskWorkDetails();
            // Null or empty text gives defaults: CBT allowed, algorithm 0, empty platform info.
            if (string.IsNullOrEmpty(text))
                return details;
            var data = new COutputXmlData(RootTag, text);
            details.CannotUseCBT = data.FindBool("CannotUseCBT", false).Value;
            // A missing value becomes 0. The stored integer is cast without checking it is a
            // defined member.
            details.TaskAlgorithm = (ETaskAlgorithm)data.FindInt32("TaskAlgorithm", 0).Value;
            details.PlatformSpecificInfo = data.FindString("PlatformSpecificInfo", string.Empty);
            return details;
        }
    }
}
