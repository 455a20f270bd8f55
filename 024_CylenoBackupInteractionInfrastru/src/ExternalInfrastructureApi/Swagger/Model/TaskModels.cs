using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ExternalInfrastructureApi.Swagger.Model
{
    /// <summary>
    /// OData reference to another resource, a path relative to the API root.
    /// </summary>
    public class ModelObjectReference
    {
        [JsonProperty("@odata.id")]
        public string OdataId { get; set; }

        public ModelObjectReference(string OdataId)
        {
            this.OdataId = OdataId;
        }
    }

    /// <summary>
    /// Server-side asynchronous operation (mount, unmount).
    /// </summary>
    public class AsyncTask
    {
        /// <summary>
        /// States travel as names, such as "Finished", not as 2. Renaming a member changes the wire
        /// value.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum StateEnum
        {
            /// <summary>
            /// No member is 0, so default(StateEnum) matches no named state.
            /// </summary>
            Running = 1,
            Finished = 2
        }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("@odata.id")]
        public string OdataId { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// The private setter is still filled by Json.NET because of JsonProperty, and Id is
        /// written on serialization.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; private set; }

        /// <summary>
        /// Id is read-only in the API; the server side sets it through this.
        /// </summary>
        [JsonIgnore]
        public string IdPublic { set { Id = value; } }

        [JsonProperty("state")]
        public StateEnum State { get; set; }

        [JsonProperty("result")]
        public AsyncTaskResult Result { get; set; }

        [JsonProperty("progress")]
        public AsyncTaskProgress Progress { get; set; }

        /// <summary>
        /// Nullable: a missing creationTime stays null instead of DateTime.MinValue.
        /// </summary>
        [JsonProperty("creationTime")]
        public DateTime? CreationTime { get; set; }

        /// <summary>
        /// Id is not a parameter. It comes from the JSON or through IdPublic.
        /// </summary>
        public AsyncTask(string Type, string OdataId, string Description, StateEnum State, AsyncTaskResult Result,
                         AsyncTaskProgress Progress, DateTime? CreationTime)
        {
            this.Type = Type;
            this.OdataId = OdataId;
            this.Description = Description;
            this.State = State;
            this.Result = Result;
            this.Progress = Progress;
            this.CreationTime = CreationTime;
        }
    }

    public class AsyncTaskResult
    {
        /// <summary>
        /// Written as names like "Warning". No member is 0, so an unset result matches none of
        /// them.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ResultEnum
        {
            Success = 1,
            Warning = 2,
            Error = 3
        }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("@odata.id")]
        public string OdataId { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// A missing isCanceled reads as false.
        /// </summary>
        [JsonProperty("isCanceled")]
        public bool IsCanceled { get; set; }

        [JsonProperty("result")]
        public ResultEnum Result { get; set; }

        [JsonProperty("errorMessage")]
        public string ErrorMessage { get; set; }

        [JsonProperty("dataReference")]
        public ModelObjectReference DataReference { get; set; }

        public AsyncTaskResult(string Type, string OdataId, string Description, bool IsCanceled, ResultEnum Result,
                               string ErrorMessage, ModelObjectReference DataReference)
        {
            this.Type = Type;
            this.OdataId = OdataId;
            this.Description = Description;
            this.IsCanceled = IsCanceled;
            this.Result = Result;
            this.ErrorMessage = ErrorMessage;
            this.DataReference = DataReference;
        }
    }

    public class AsyncTaskProgress
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("@odata.id")]
        public string OdataId { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// A missing percentComplete reads as 0.
        /// </summary>
        [JsonProperty("percentComplete")]
        public int PercentComplete { get; set; }

        [JsonProperty("logRecords")]
        public LogRecordCollection LogRecords { get; set; }

        public AsyncTaskProgress(string Type, string OdataId, string Description, int PercentComplete, LogRecordCollection LogRecords)
        {
            this.Type = Type;
            this.OdataId = OdataId;
            this.Description = Description;
            this.PercentComplete = PercentComplete;
            this.LogRecords = LogRecords;
        }
    }

    public class LogRecordCollection
    {
        [JsonProperty("members")]
        public List<LogRecord> Members { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("@odata.id")]
        public string OdataId { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        public LogRecordCollection(List<LogRecord> Members, string Type, string OdataId, string Description)
        {
            this.Members = Members;
            this.Type = Type;
            this.OdataId = OdataId;
            this.Description = Description;
        }
    }

    public class LogRecord
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ResultEnum
        {
            /// <summary>
            /// None is the default for both the field and the constructor, so an unset result is
            /// still a named value.
            /// </summary>
            None = 0,
            Success = 1,
            Warning = 2,
            Error = 3
        }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("result")]
        public ResultEnum Result { get; set; }

        /// <summary>
        /// All parameters are optional, so new LogRecord() gives an empty record with Result None.
        /// </summary>
        public LogRecord(string Type = null, string Message = null, ResultEnum Result = ResultEnum.None)
        {
            this.Type = Type;
            this.Message = Message;
            this.Result = Result;
        }
    }
}
