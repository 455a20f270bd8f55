/*
 * Builds Swagger model objects for reporting asynchronous tasks, passing each constructor its own
 * class name as the type-name argument and leaving the other optional fields null. A task holds a
 * result and a progress, the progress holds a log record collection, and Reference produces the
 * relative path a result's data reference carries.
 */
using System.Collections.Generic;
using ExternalInfrastructureApi.Swagger.Model;

namespace ExternalInfrastructureApi.Swagger.Model
{
    public static class Factories
    {
        public static AsyncTask AsyncTask(string id, AsyncTask.StateEnum state, AsyncTaskResult result, AsyncTaskProgress progress)
        {
            // The id is set through the IdPublic initializer after construction, not as a
            // constructor argument.
            return new AsyncTask("AsyncTask", null, null, state, result, progress, null)
            {
                IdPublic = id,
            };
        }

        public static AsyncTaskResult AsyncTaskResult(bool isCanceled, AsyncTaskResult.ResultEnum result, string errorMessage, ModelObjectReference dataReference)
        {
            return new AsyncTaskResult("AsyncTaskResult", null, null, isCanceled, result, errorMessage, dataReference);
        }

        public static AsyncTaskProgress AsyncTaskProgress(int percentComplete, LogRecordCollection logRecordCollection)
        {
            return new AsyncTaskProgress("AsyncTaskProgress", null, null, percentComplete, logRecordCollection);
        }

        public static LogRecordCollection LogRecordCollection(List<LogRecord> members)
        {
            return new LogRecordCollection(members, "LogRecordCollection", null, null);
        }

        public static LogRecord LogRecord(string message, LogRecord.ResultEnum result)
        {
            // Named arguments let every unlisted constructor parameter keep its default.
            return new LogRecord("LogRecord", Message: message, Result: result);
        }

        // UriTemplate.BindByPosition needs absolute URI to get absolute path.
        // Actually we don't care here about absolute URI. ModelObjectReference requires URI relative to RestSvc.
        public static ModelObjectReference Reference(System.UriTemplate uriTemplate, params string[] parameters)
        {
            return new ModelObjectReference(uriTemplate.BindByPosition(new System.Uri("http://localhost"), parameters).AbsolutePath);
        }
    }
}
