// Stand-in for the infrastructure API server (REST API v2) that
// Cyleno.Backup.Interaction.InfrastructureServer.CExternalApiClient calls. It serves every call of the
// client over HttpListener on 127.0.0.1 from an in-memory inventory loaded from a JSON file
// (InfrastructureApiServer.json beside the program): users, infrastructures with their VMs, restore
// points, snapshots and hierarchy views. Tokens, mount points, tasks and uploaded files live in memory.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Cyleno.Backup.Interaction.InfrastructureServer;
using ExternalInfrastructureApi.Swagger.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace InfrastructureApiServer
{
    public class CApiError : Exception
    {
        public int Status { get; private set; }
        public string Detail { get; private set; }

        public CApiError(int status, string message, string detail = null)
            : base(message)
        {
            Status = status;
            Detail = detail;
        }
    }

    public class CApiServer : IDisposable
    {
        private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

        private readonly JObject _inventory;
        private readonly HttpListener _listener = new HttpListener();
        private readonly object _lock = new object();
        private readonly Dictionary<string, string> _tokens = new Dictionary<string, string>();
        private readonly Dictionary<string, AsyncTask> _tasks = new Dictionary<string, AsyncTask>();
        private readonly Dictionary<string, JObject> _mountPoints = new Dictionary<string, JObject>();
        private readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();

        public Uri BaseAddress { get; private set; }

        /// <summary>
        /// How long a mount or unmount task runs before it finishes.
        /// </summary>
        public int TaskMilliseconds { get; set; }

        public CApiServer(string dataFile)
        {
            _inventory = JObject.Parse(File.ReadAllText(dataFile));
            TaskMilliseconds = 500;
        }

        public void Start(int port)
        {
            BaseAddress = new Uri("http://127.0.0.1:" + port + "/");
            _listener.Prefixes.Add(BaseAddress.ToString());
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            int status = 200;
            string text;
            try
            {
                lock (_lock)
                {
                    text = JsonConvert.SerializeObject(Dispatch(context.Request));
                }
            }
            catch (CApiError e)
            {
                status = e.Status;
                // A refused login answers with an empty body.
                text = e.Message == "" ? "" : JsonConvert.SerializeObject(new JObject { { "message", e.Message }, { "detailed_message", e.Detail } });
            }
            catch (Exception e)
            {
                status = 500;
                text = JsonConvert.SerializeObject(new JObject { { "message", e.Message }, { "detailed_message", e.ToString() } });
            }
            Console.WriteLine("{0} {1} -> {2}", context.Request.HttpMethod, context.Request.Url.AbsolutePath, status);
            var body = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private bool Is(HttpListenerRequest request, string method, UriTemplate template, out NameValueCollection values)
        {
            var match = request.HttpMethod == method ? template.Match(BaseAddress, request.Url) : null;
            values = match == null ? null : match.BoundVariables;
            return match != null;
        }

        private object Dispatch(HttpListenerRequest request)
        {
            NameValueCollection v;
            if (Is(request, "POST", CExternalApiUrls.Login, out v))
                return Login(ReadJson(request));

            string user;
            var token = request.Headers["Authorization"];
            if (token == null || !_tokens.TryGetValue(token, out user))
                throw new CApiError(401, "Not authorized", "Log in first and send the token as Authorization.");

            // A relative file path may hold slashes, so the file routes are matched by prefix.
            var path = request.Url.AbsolutePath;
            var filesAt = path.IndexOf("/files/", StringComparison.Ordinal);
            if (path.StartsWith("/api/v2/proxies/") && filesAt > 0)
                return FileCall(request.HttpMethod, path.Substring(16, filesAt - 16), Uri.UnescapeDataString(path.Substring(filesAt + 7)));

            if (Is(request, "GET", CExternalApiUrls.WhoAmI, out v))
                return new JObject { { "name", user } };
            if (Is(request, "GET", CExternalApiUrls.Infrastructures, out v))
                return Members(_inventory["infrastructures"], Summary);
            if (Is(request, "POST", CExternalApiUrls.Infrastructures, out v))
                return Register(ReadJson(request));
            if (Is(request, "GET", CExternalApiUrls.Infrastructure, out v))
                return Summary(Infrastructure(v["infrastructureUid"]));
            if (Is(request, "GET", CExternalApiUrls.VirtualMachines, out v))
                return Members(Infrastructure(v["infrastructureUid"])["vms"], Summary);
            if (Is(request, "GET", CExternalApiUrls.VirtualMachine, out v))
                return Summary(Vm(v, 410));
            if (Is(request, "GET", CExternalApiUrls.VirtualMachineRestorePoints, out v))
                return Members(Vm(v, 404)["restorePoints"], o => o);
            if (Is(request, "GET", CExternalApiUrls.VirtualMachineSnapshots, out v))
                return Members(Vm(v, 404)["snapshots"], o => o);
            if (Is(request, "GET", CExternalApiUrls.HierarchyViews, out v))
                return Members(Infrastructure(v["infrastructureUid"])["hierarchyViews"], view => new JObject
                {
                    { "name", view["name"] },
                    { "roots", new JArray(view["roots"].Select(id => Reference(CExternalApiUrls.HierarchyViewObject, v["infrastructureUid"], (string)view["name"], (string)id))) }
                });
            if (Is(request, "GET", CExternalApiUrls.HierarchyViewObjects, out v))
                return Members(View(v)["objects"], o => ViewObject(v, o));
            if (Is(request, "GET", CExternalApiUrls.HierarchyViewObject, out v))
                return ViewObject(v, ViewObject(v));
            if (Is(request, "GET", CExternalApiUrls.HierarchyViewChildrenObjects, out v))
            {
                var children = ViewObject(v)["children"].Select(id => View(v)["objects"].First(o => (string)o["id"] == (string)id));
                return Members(children, o => ViewObject(v, o));
            }
            if (Is(request, "GET", CExternalApiUrls.Snapshots, out v))
                return Members(AllSnapshots(), o => o);
            if (Is(request, "GET", CExternalApiUrls.Snapshot, out v))
                return Snapshot(v["snapshotUid"]);
            if (Is(request, "POST", CExternalApiUrls.StartMountAppliance, out v))
                return Mount((string)Snapshot(v["snapshotUid"])["id"]);
            if (Is(request, "GET", CExternalApiUrls.MountPoint, out v))
                return MountPoint(v);
            if (Is(request, "DELETE", CExternalApiUrls.MountPoint, out v))
            {
                var mountPointId = (string)MountPoint(v)["id"];
                return StartTask("Unmount of " + mountPointId, () =>
                {
                    _mountPoints.Remove(mountPointId);
                    return null;
                });
            }
            if (Is(request, "GET", CExternalApiUrls.Task, out v))
                return Task(v);
            if (Is(request, "DELETE", CExternalApiUrls.Task, out v))
            {
                _tasks.Remove(Task(v).Id);
                return new JObject();
            }
            if (Is(request, "GET", CExternalApiUrls.TaskResult, out v))
            {
                var task = Task(v);
                if (task.State == AsyncTask.StateEnum.Running)
                    throw new CApiError(409, "Task " + task.Id + " is still running", "Poll the task until it is finished.");
                return task.Result;
            }
            if (Is(request, "POST", CExternalApiUrls.UploadFile, out v))
                return Upload(v["proxyUid"], request);
            throw new CApiError(404, "No such resource", request.HttpMethod + " " + path);
        }

        private object Login(JObject login)
        {
            var known = _inventory["users"].Any(u => (string)u["name"] == (string)login["username"] && (string)u["password"] == (string)login["password"]);
            if (!known)
                throw new CApiError(401, "");
            var token = "Bearer " + Guid.NewGuid().ToString("N");
            _tokens[token] = (string)login["username"];
            return new JObject { { "token", token } };
        }

        private object Register(JObject spec)
        {
            var infrastructure = new JObject
            {
                { "id", Guid.NewGuid().ToString() },
                { "name", spec["hostName"] },
                { "vms", new JArray() },
                { "hierarchyViews", new JArray() }
            };
            ((JArray)_inventory["infrastructures"]).Add(infrastructure);
            return Summary(infrastructure);
        }

        private object Mount(string snapshotId)
        {
            return StartTask("Mount of snapshot " + snapshotId, () =>
            {
                var mountPointId = Guid.NewGuid().ToString();
                _mountPoints[mountPointId] = new JObject
                {
                    { "id", mountPointId },
                    { "path", "/mnt/" + snapshotId + "/" + mountPointId },
                    { "snapshotId", snapshotId }
                };
                return Factories.Reference(CExternalApiUrls.MountPoint, snapshotId, mountPointId);
            });
        }

        /// <summary>
        /// Starts an asynchronous task; after TaskMilliseconds it runs the work and records the result
        /// with a reference to what the work produced.
        /// </summary>
        private AsyncTask StartTask(string description, Func<ModelObjectReference> work)
        {
            var id = Guid.NewGuid().ToString();
            var log = new List<LogRecord> { Factories.LogRecord(description + " started", LogRecord.ResultEnum.None) };
            var task = Factories.AsyncTask(id, AsyncTask.StateEnum.Running, null, Factories.AsyncTaskProgress(0, Factories.LogRecordCollection(log)));
            _tasks[id] = task;
            System.Threading.Tasks.Task.Delay(TaskMilliseconds).ContinueWith(_ =>
            {
                lock (_lock)
                {
                    var reference = work();
                    log.Add(Factories.LogRecord(description + " finished", LogRecord.ResultEnum.Success));
                    task.Progress.PercentComplete = 100;
                    task.Result = Factories.AsyncTaskResult(false, AsyncTaskResult.ResultEnum.Success, null, reference);
                    task.State = AsyncTask.StateEnum.Finished;
                }
            });
            return task;
        }

        private object FileCall(string method, string proxyId, string relativePath)
        {
            Infrastructure(proxyId);
            byte[] content;
            if (!_files.TryGetValue(proxyId + "/" + relativePath, out content))
                throw new CApiError(404, "File not found: " + relativePath);
            if (method == "DELETE")
            {
                _files.Remove(proxyId + "/" + relativePath);
                return new JObject();
            }
            if (method != "GET")
                throw new CApiError(405, "Method not allowed");
            return new FileDetails { Path = relativePath, Size = content.Length };
        }

        /// <summary>
        /// Reads the single file part of a multipart/form-data body; its file name is the relative path.
        /// </summary>
        private object Upload(string proxyId, HttpListenerRequest request)
        {
            Infrastructure(proxyId);
            var boundary = "--" + Regex.Match(request.ContentType ?? "", "boundary=\"?([^\";]+)").Groups[1].Value;
            var body = new MemoryStream();
            request.InputStream.CopyTo(body);
            var text = Latin1.GetString(body.ToArray());
            var partAt = text.IndexOf(boundary, StringComparison.Ordinal);
            var headersEnd = partAt < 0 ? -1 : text.IndexOf("\r\n\r\n", partAt, StringComparison.Ordinal);
            var dataEnd = headersEnd < 0 ? -1 : text.IndexOf("\r\n" + boundary, headersEnd, StringComparison.Ordinal);
            var name = headersEnd < 0 ? "" : Regex.Match(text.Substring(partAt, headersEnd - partAt), "filename=\"?([^\";\r\n]+)").Groups[1].Value;
            if (dataEnd < 0 || name == "")
                throw new CApiError(400, "Expected one multipart/form-data file part with a file name");
            var content = Latin1.GetBytes(text.Substring(headersEnd + 4, dataEnd - headersEnd - 4));
            _files[proxyId + "/" + name] = content;
            return new FileDetails { Path = name, Size = content.Length };
        }

        private JObject ReadJson(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                return JObject.Parse(reader.ReadToEnd());
        }

        private static JObject Members(IEnumerable<JToken> items, Func<JToken, JToken> select)
        {
            return new JObject { { "members", new JArray(items.Select(select)) } };
        }

        private static JToken Summary(JToken item)
        {
            return new JObject { { "id", item["id"] }, { "name", item["name"] } };
        }

        private static JToken Find(IEnumerable<JToken> items, string id, int status, string what, string key = "id")
        {
            var found = items.FirstOrDefault(i => (string)i[key] == id);
            if (found == null)
                throw new CApiError(status, what + " not found: " + id);
            return found;
        }

        private JToken Infrastructure(string id)
        {
            return Find(_inventory["infrastructures"], id, 404, "Infrastructure");
        }

        private JToken Vm(NameValueCollection v, int statusIfMissing)
        {
            return Find(Infrastructure(v["infrastructureUid"])["vms"], v["objectUid"], statusIfMissing, "VM");
        }

        private JToken View(NameValueCollection v)
        {
            return Find(Infrastructure(v["infrastructureUid"])["hierarchyViews"], v["viewName"], 404, "View", "name");
        }

        private JToken ViewObject(NameValueCollection v)
        {
            return Find(View(v)["objects"], v["objectUid"], 404, "Object");
        }

        private JToken ViewObject(NameValueCollection v, JToken o)
        {
            return new JObject
            {
                { "id", o["id"] },
                { "name", o["name"] },
                { "children", Reference(CExternalApiUrls.HierarchyViewChildrenObjects, v["infrastructureUid"], v["viewName"], (string)o["id"]) }
            };
        }

        private static JToken Reference(UriTemplate template, params string[] values)
        {
            return JObject.FromObject(Factories.Reference(template, values));
        }

        private IEnumerable<JToken> AllSnapshots()
        {
            return _inventory["infrastructures"].SelectMany(i => i["vms"]).SelectMany(vm => vm["snapshots"]);
        }

        private JToken Snapshot(string id)
        {
            return Find(AllSnapshots(), id, 404, "Snapshot");
        }

        private JToken MountPoint(NameValueCollection v)
        {
            JObject mountPoint;
            if (!_mountPoints.TryGetValue(v["mountPointUid"], out mountPoint) || (string)mountPoint["snapshotId"] != v["snapshotUid"])
                throw new CApiError(404, "Mount point not found: " + v["mountPointUid"]);
            return new JObject { { "id", mountPoint["id"] }, { "path", mountPoint["path"] } };
        }

        private AsyncTask Task(NameValueCollection v)
        {
            AsyncTask task;
            if (!_tasks.TryGetValue(v["taskUid"], out task))
                throw new CApiError(404, "Task not found: " + v["taskUid"]);
            return task;
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: InfrastructureApiServer.exe <port> [inventory.json]");
                Environment.Exit(2);
            }
            var dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InfrastructureApiServer.json");
            var server = new CApiServer(dataFile);
            server.Start(int.Parse(args[0]));
            Console.WriteLine("Infrastructure API stand-in listening on {0} (inventory {1})", server.BaseAddress, dataFile);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
