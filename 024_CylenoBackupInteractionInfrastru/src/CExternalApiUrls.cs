/*
 * Holds the API's route templates as shared static UriTemplate values, grouped by resource. The
 * groups are account login and identity; infrastructures with their VMs, restore points, snapshots
 * and hierarchy views; snapshots with their mount points; tasks and their results; and proxy file
 * storage. Names in braces are placeholders, filled when a template is bound against the client's
 * BaseAddress, as the client constructor does with Login.
 */
using System;
using System.Threading.Tasks;

namespace Cyleno.Backup.Interaction.InfrastructureServer
{
    public static class CExternalApiUrls
    {
        /// <summary>
        /// The only template with no placeholders. The client constructor binds it with no values,
        /// before any token exists.
        /// </summary>
        public static UriTemplate Login = new UriTemplate("api/v2/account/login");

        public static UriTemplate WhoAmI = new UriTemplate("/api/v2/account/whoami");

        public static UriTemplate Infrastructures = new UriTemplate("/api/v2/infrastructures");

        public static UriTemplate Infrastructure = new UriTemplate("/api/v2/infrastructures/{infrastructureUid}");

        public static UriTemplate VirtualMachines = new UriTemplate("/api/v2/infrastructures/{infrastructureUid}/vms");

        public static UriTemplate VirtualMachine = new UriTemplate("/api/v2/infrastructures/{infrastructureUid}/vms/{objectUid}");

        public static UriTemplate VirtualMachineRestorePoints = new UriTemplate("/api/v2/infrastructures/{infrastructureUid}/vms/{objectUid}/restorePoints");

        public static UriTemplate VirtualMachineSnapshots = new UriTemplate("/api/v2/infrastructures/{infrastructureUid}/vms/{objectUid}/snapshots");

        public static UriTemplate HierarchyViews = new UriTemplate("/api/v2/infrastructures/{infrastructureUid}/hierarchyViews");

        /// <summary>
        /// {viewName} selects a hierarchy view by name rather than by uid. Single objects and their
        /// children are nested below it.
        /// </summary>
        public static UriTemplate HierarchyViewObjects = new UriTemplate("/api/v2/infrastructures/{infrastructureUid}/hierarchyViews/{viewName}/objects");

        public static UriTemplate HierarchyViewObject = new UriTemplate("/api/v2/infrastructures/{infrastructureUid}/hierarchyViews/{viewName}/objects/{objectUid}");

        public static UriTemplate HierarchyViewChildrenObjects = new UriTemplate("/api/v2/infrastructures/{infrastructureUid}/hierarchyViews/{viewName}/objects/{objectUid}/children");

        public static UriTemplate Snapshots = new UriTemplate("/api/v2/snapshots");

        public static UriTemplate Snapshot = new UriTemplate("/api/v2/snapshots/{snapshotUid}");

        /// <summary>
        /// Addresses the mountPoints collection of one snapshot. MountPoint adds {mountPointUid} to
        /// address a single entry.
        /// </summary>
        public static UriTemplate StartMountAppliance = new UriTemplate("/api/v2/snapshots/{snapshotUid}/mountPoints");

        public static UriTemplate MountPoint = new UriTemplate("/api/v2/snapshots/{snapshotUid}/mountPoints/{mountPointUid}");

        public static UriTemplate Task = new UriTemplate("/api/v2/tasks/{taskUid}");

        /// <summary>
        /// A task's result lives at its own route, apart from the task entity at Task.
        /// </summary>
        public static UriTemplate TaskResult = new UriTemplate("/api/v2/tasks/{taskUid}/result");

        public static UriTemplate File = new UriTemplate("/api/v2/proxies/{proxyUid}/files/{rel_file_path}");

        /// <summary>
        /// The proxy's file collection, with no file path. File adds {rel_file_path} to address a
        /// single file.
        /// </summary>
        public static UriTemplate UploadFile = new UriTemplate("/api/v2/proxies/{proxyUid}/files");
    }
}
