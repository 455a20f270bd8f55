/*
 * Acts as a REST client over a CExternalApiHttpClient: each method fills a CExternalApiUrls
 * template with the client's base address and its arguments in position order, makes one GET, POST
 * or DELETE call, and returns the typed response. Most methods log any exception and rethrow it
 * unchanged; the three file methods at the end neither catch nor log. Mount work goes through task
 * objects: StartMountAppliance returns an AsyncTask, RefreshTask reads it again, GetTaskResult
 * fetches its result, GetSnapshotMountPoint follows the result's data reference, and
 * StartUnmountAppliance and DeleteTask clean up. Hierarchy browsing likewise follows OData
 * references from views to root objects to children.
 */
using System;
using System.Collections.Generic;
using System.Security.Authentication;
using System.ServiceModel;
using ExternalInfrastructureApi.Swagger.Model;
using Cyleno.Backup.Common;
using Cyleno.Backup.Logging;

namespace Cyleno.Backup.Interaction.InfrastructureServer
{
    public class CExternalApiClient : IDisposable
    {
        /// <summary>
        /// Owns the HTTP client, so disposing the list, in Dispose or after a failed constructor,
        /// disposes the client with it.
        /// </summary>
        private readonly CDisposableList _disposableList = new CDisposableList();
        private readonly CExternalApiHttpClient _client;

        /// <summary>
        /// apiUri, username and password go only to the HTTP client; every URL below is built from
        /// that client's BaseAddress.
        /// </summary>
        public CExternalApiClient(string apiUri, string username, string password)
        {
            try
            {
                // Add returns the instance it registers, which lets the field be assigned and
                // registered in one step.
                _client = _disposableList.Add(new CExternalApiHttpClient(apiUri, username, password));
            }
            catch (Exception)
            {
                // If creating the HTTP client throws, the list is disposed before the exception is
                // rethrown, so anything already registered is released.
                _disposableList.Dispose();
                throw;
            }
        }

        private static void InitializeLog()
        {
            LogFactory.InitializeArchivedComponentLog("ExternalAPI", "Cyleno.ExternalApiClient");
        }

        public void Test()
        {
        }

        public void Test2()
        {
        }



        #region Cyleno.Venice API v2.5

        public DtoUser WhoAmI()
        {
            try
            {
                var url = CExternalApiUrls.WhoAmI.BindByPosition(_client.BaseAddress);
                var dtoUser = _client.Get<DtoUser>(url);
                return dtoUser;
            }
            catch (Exception exception)
            {
                // throw; rather than throw exception keeps the original stack trace after logging;
                // every catch block in this class follows the same pattern.
                Log.Exception(exception);
                throw;
            }
        }

        /// <summary>
        /// Backup Server proxy registration REST API method. This method allows Web UI and Cyleno Backup Server to 
        /// implicitly register in Venice all infrastructures known to Web UI and Cyleno Backup Server.
        /// </summary>
        /// <param name="ipOrDnsName"></param>
        /// <param name="port"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool AddInfrastructureProxy(string ipOrDnsName, int port, string user, string password)
        {
            try
            {
                var proxySpec = new RegisterInfrastructureSpec(ipOrDnsName, port, user, password, "string", null, null, null);
                // Posts to the same Infrastructures URL that GetInfrastructures reads with GET.
                var url = CExternalApiUrls.Infrastructures.BindByPosition(_client.BaseAddress);
                _client.Post(url, proxySpec);
                // Returns true whenever Post completes; a failure shows up only as the logged and
                // rethrown exception, never as false.
                return true;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        /// <summary>
        /// This method allows to get a summary of all infrastructures registered in Venice and managed by Cyleno Backup Server.
        /// </summary>
        /// <returns></returns>
        public InfrastructureCollection GetInfrastructures()
        {
            try
            {
                var url = CExternalApiUrls.Infrastructures.BindByPosition(_client.BaseAddress);
                var infrastructures = _client.Get<InfrastructureCollection>(url);
                return infrastructures;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        /// <summary>
        /// This method allows to get a single infrastructure registered in Venice by its identifier.
        /// </summary>
        /// <returns></returns>
        public Infrastructure GetInfrastructure(string infrastructureUid)
        {
            try
            {
                var url = CExternalApiUrls.Infrastructure.BindByPosition(_client.BaseAddress, infrastructureUid);
                var infrastructure = _client.Get<Infrastructure>(url);
                return infrastructure;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        public VirtualMachineCollection GetVirtualMachines(string infrastructureUid)
        {
            try
            {
                var url = CExternalApiUrls.VirtualMachines.BindByPosition(_client.BaseAddress, infrastructureUid);
                var virtualMachines = _client.Get<VirtualMachineCollection>(url);
                return virtualMachines;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        public VirtualMachine GetVirtualMachine(string infrastructureUid, string objectUid)
        {
            try
            {
                // Both uids are bound by position, infrastructure first, so swapping the arguments
                // gives a different URL rather than an error here.
                var url = CExternalApiUrls.VirtualMachine.BindByPosition(_client.BaseAddress, infrastructureUid, objectUid);
                var virtualMachine = _client.Get<VirtualMachine>(url);
                return virtualMachine;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        /// <summary>
        /// This method allows to locate VM by name or BIOS id.
        /// If VM is unreachable level is pass HTTP 404 value.
        /// </summary>
        /// <param name="infrastructureUid"></param>
        /// <param name="objectUid"></param>
        /// <returns></returns>
        public VirtualMachine FindVirtualMachine(string infrastructureUid, string objectUid)
        {
            try
            {
                var url = CExternalApiUrls.VirtualMachine.BindByPosition(_client.BaseAddress, infrastructureUid, objectUid);
                // Uses the same URL as GetVirtualMachine; the two differ only in calling Find
                // instead of Get on the HTTP client.
                var virtualMachine = _client.Find<VirtualMachine>(url);
                return virtualMachine;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        public VmRestorePointCollection GetVirtualMachineRestorePoints(string infrastructureUid, string objectUid)
        {
            try
            {
                var url = CExternalApiUrls.VirtualMachineRestorePoints.BindByPosition(_client.BaseAddress, infrastructureUid, objectUid);
                var vmRestorePointCollection = _client.Get<VmRestorePointCollection>(url);
                return vmRestorePointCollection;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        /// <summary>
        /// This method allows to get a summary of all VMware VM snapshot known to Backup Server and registered in Venice.
        /// Virtual SAN and vVol snapshots are not supported
        /// </summary>
        /// <param name="infrastructureUid"></param>
        /// <param name="objectUid"></param>
        /// <returns></returns>
        public SnapshotCollection GetVirtualMachineSnapshots(string infrastructureUid, string objectUid)
        {
            try
            {
                var url = CExternalApiUrls.VirtualMachineSnapshots.BindByPosition(_client.BaseAddress, infrastructureUid, objectUid);
                var snapshots = _client.Get<SnapshotCollection>(url);
                return snapshots;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        public InfrastructureHierarchyViewCollection GetInfrastructureHierarchyViews(string infrastructureUid)
        {
            try
            {
                var url = CExternalApiUrls.HierarchyViews.BindByPosition(_client.BaseAddress, infrastructureUid);
                var views = _client.Get<InfrastructureHierarchyViewCollection>(url);
                return views;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        public InfrastructureViewObjectCollection GetInfrastructureHierarchyViewObjects(string infrastructureUid, string viewName)
        {
            try
            {
                // The hierarchy-view URLs take their values in the order infrastructure uid, view
                // name, object uid, the same order as these methods' parameters.
                var url = CExternalApiUrls.HierarchyViewObjects.BindByPosition(_client.BaseAddress, infrastructureUid, viewName);
                var viewObjects = _client.Get<InfrastructureViewObjectCollection>(url);
                return viewObjects;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        public InfrastructureViewObject GetInfrastructureHierarchyViewObject(string infrastructureUid, string viewName, string objectUid)
        {
            try
            {
                var url = CExternalApiUrls.HierarchyViewObject.BindByPosition(_client.BaseAddress, infrastructureUid, viewName, objectUid);
                var viewObject = _client.Get<InfrastructureViewObject>(url);
                return viewObject;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        public InfrastructureViewObjectCollection GetInfrastructureHierarchyViewChildrenObjects(
            string infrastructureUid, string viewName, string objectUid)
        {
            try
            {
                var url = CExternalApiUrls.HierarchyViewChildrenObjects.BindByPosition(_client.BaseAddress, infrastructureUid, viewName, objectUid);
                var viewObjects = _client.Get<InfrastructureViewObjectCollection>(url);
                return viewObjects;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }
        #endregion

        #region Cyleno.Backup.Venice API v3

        public SnapshotCollection GetSnapshots()
        {
            try
            {
                // No uid is passed, so the Snapshots URL is bound to the base address alone,
                // unlike GetVirtualMachineSnapshots, which binds an infrastructure uid and an
                // object uid.
                var url = CExternalApiUrls.Snapshots.BindByPosition(_client.BaseAddress);
                var activeSnapshots = _client.Get<SnapshotCollection>(url);
                return activeSnapshots;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        public Snapshot GetSnapshot(string snapshotUid)
        {
            try
            {
                var url = CExternalApiUrls.Snapshot.BindByPosition(_client.BaseAddress, snapshotUid);
                var snapshot = _client.Get<Snapshot>(url);
                return snapshot;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        public AsyncTask StartMountAppliance(string snapshotId)
        {
            try
            {
                var url = CExternalApiUrls.StartMountAppliance.BindByPosition(_client.BaseAddress, snapshotId);
                // Posts a null body typed as object; the returned AsyncTask is the handle that
                // RefreshTask, GetTaskResult and DeleteTask take.
                var task = _client.Post<object, AsyncTask>(url, null);
                return task;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        public AsyncTask StartUnmountAppliance(string mountId, string snapshotId)
        {
            try
            {
                // The method takes mountId first, but the MountPoint template is filled by
                // position with snapshotId first and mountId second, so the arguments are
                // reordered here.
                var url = CExternalApiUrls.MountPoint.BindByPosition(_client.BaseAddress, snapshotId, mountId);
                var task = _client.Delete<AsyncTask>(url);
                return task;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        private static AsyncTask _task;
        private static AsyncTaskResult _taskResult;

        /// <summary>
        /// Reads the task again by its Id and returns a new copy; the task passed in is not
        /// modified, so a caller polling for completion has to use the returned object.
        /// </summary>
        public AsyncTask RefreshTask(AsyncTask task)
        {
            try
            {
                var url = CExternalApiUrls.Task.BindByPosition(_client.BaseAddress, task.Id);
                var refreshedtask = _client.Get<AsyncTask>(url);
                return refreshedtask;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        public AsyncTaskResult GetTaskResult(AsyncTask task, out bool isFailed, out string errorMessage)
        {
            try
            {
                // TaskResult is a separate template from Task, bound to the same task Id.
                var url = CExternalApiUrls.TaskResult.BindByPosition(_client.BaseAddress, task.Id);
                // isFailed and errorMessage come straight from TryGet; if TryGet throws instead,
                // the exception is logged and rethrown and no result is returned.
                var taskResult = _client.TryGet<AsyncTaskResult>(url, out isFailed, out errorMessage);
                return taskResult;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        public void DeleteTask(AsyncTask task)
        {
            try
            {
                // Uses the same Task URL as RefreshTask, but with DELETE.
                var url = CExternalApiUrls.Task.BindByPosition(_client.BaseAddress, task.Id);
                _client.Delete(url);
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        public MountPoint GetSnapshotMountPoint(AsyncTaskResult mountResult)
        {
            try
            {
                // Needs a result whose DataReference is set; a null one throws
                // NullReferenceException, which is logged and rethrown. The OData id is resolved
                // against BaseAddress by Uri rules: a rooted id replaces the base's whole path, a
                // relative one is appended after the base's last slash, and an absolute one
                // ignores the base.
                var url = new Uri(_client.BaseAddress, mountResult.DataReference.OdataId);
                var mountPoint = _client.Get<MountPoint>(url);
                return mountPoint;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        public InfrastructureHierarchyViewCollection GetHierarchyViews(Infrastructure infrastructure)
        {
            try
            {
                // Builds the same request as GetInfrastructureHierarchyViews called with
                // infrastructure.Id.
                var url = CExternalApiUrls.HierarchyViews.BindByPosition(_client.BaseAddress, infrastructure.Id);
                var views = _client.Get<InfrastructureHierarchyViewCollection>(url);
                return views;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        public InfrastructureViewObject[] GetHierarchyViewObjects(InfrastructureHierarchyView hierarchyView)
        {
            try
            {
                var objs = new List<InfrastructureViewObject>();

                // Makes one GET for each root, in the order of Roots, and returns the objects in
                // that order; with no roots the result is an empty array. If any request fails,
                // the objects already fetched are discarded and the exception is logged and
                // rethrown.
                foreach (ModelObjectReference root in hierarchyView.Roots)
                {
                    // Each root's OData id is resolved against BaseAddress, so an id that carries
                    // its own absolute address bypasses the base.
                    var weburl = new Uri(_client.BaseAddress, root.OdataId);
                    var viewObject = _client.Get<InfrastructureViewObject>(weburl);
                    objs.Add(viewObject);
                }

                return objs.ToArray();

            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }

        public InfrastructureViewObjectCollection GetHierarchyViewObjectChildren(InfrastructureViewObject viewObject)
        {
            try
            {
                // Follows the Children reference resolved against BaseAddress, the same way
                // GetSnapshotMountPoint follows a data reference.
                var url = new Uri(_client.BaseAddress, viewObject.Children.OdataId);
                var viewObjectsChildren = _client.Get<InfrastructureViewObjectCollection>(url);
                return viewObjectsChildren;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                throw;
            }
        }
        #endregion

        #region Cyleno.Venice API v3.5

        /// <summary>
        /// Uploads a file to appliance
        /// </summary>
        /// <param name="proxyId">UUID (Identifier) of Infrastructure Proxy object </param>
        /// <param name="filePath">Path to local file that should be uploaded</param>
        /// <param name="fileRelativePathAtServer">Target upload path at server relative iside proxy</param>
        public void UploadFile(string proxyId, string filePath, string fileRelativePathAtServer)
        {
            var url = CExternalApiUrls.UploadFile.BindByPosition(_client.BaseAddress, proxyId);
            // Only proxyId goes into the URL; fileRelativePathAtServer is passed to PostFile
            // together with the local path.
            _client.PostFile(url, filePath, fileRelativePathAtServer);
        }

        /// <summary>
        /// Gets the details of a file(that was previously uploaded with POST request) by its relative path
        /// </summary>
        /// <param name="proxyId">UUID (Identifier) of Infrastructure Proxy object</param>
        /// <param name="fileRelativePath">Relative path to uploaded and target file</param>
        /// <returns></returns>
        public FileDetails GetFileDetails(string proxyId, string fileRelativePath)
        {
            // GetFileDetails and DeleteFile share this File template, with the relative path bound
            // as the second value after proxyId; they differ only in GET versus DELETE.
            var url = CExternalApiUrls.File.BindByPosition(_client.BaseAddress, proxyId, fileRelativePath);
            var fileDetails = _client.Get<FileDetails>(url);
            return fileDetails;
        }

        /// <summary>
        /// Deletes uploaded file
        /// </summary>
        /// <param name="proxyId">UUID (Identifier) of Infrastructure Proxy object</param>
        /// <param name="fileRelativePath">Relative path to uploaded file(binary)</param>
        public void DeleteFile(string proxyId, string fileRelativePath)
        {
            var url = CExternalApiUrls.File.BindByPosition(_client.BaseAddress, proxyId, fileRelativePath);
            _client.Delete(url);
        }

        #endregion

        public void Dispose()
        {
            // Disposes the HTTP client through the list that owns it.
            _disposableList.Dispose();
        }
    }
}
