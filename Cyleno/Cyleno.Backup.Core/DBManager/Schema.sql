-- Product database schema (SQLite replacement of the database server).
-- Run once by CDBManager when the database file does not exist.

CREATE TABLE [ProductUpdates] (
    [id] TEXT NOT NULL PRIMARY KEY,
    [product_alias] TEXT NOT NULL,
    [version] TEXT NOT NULL,
    [is_upgrade] INTEGER NOT NULL DEFAULT 0,
    [url] TEXT,
    [state] INTEGER NOT NULL,
    [state_update_date] TEXT NOT NULL,
    [downloaded_path] TEXT
);

-- Jobs, their objects, repositories and credentials (endpoint job configuration).
CREATE TABLE [BackupJobs] (
    [id] TEXT NOT NULL PRIMARY KEY,
    [name] TEXT NOT NULL,
    [description] TEXT,
    [type] INTEGER NOT NULL,
    [options] TEXT NOT NULL,
    [schedule_options] TEXT NOT NULL,
    [target_repository_id] TEXT NOT NULL
);

CREATE TABLE [ObjectsInJob] (
    [id] TEXT NOT NULL PRIMARY KEY,
    [job_id] TEXT NOT NULL,
    [object_name] TEXT,
    [filter] TEXT NOT NULL
);

CREATE TABLE [BackupRepositories] (
    [id] TEXT NOT NULL PRIMARY KEY,
    [name] TEXT NOT NULL,
    [type] INTEGER NOT NULL,
    [path] TEXT,
    [drive_name] TEXT,
    [volume_id] TEXT,
    [credentials_id] TEXT,
    [server_name] TEXT,
    [server_port] INTEGER,
    [remote_repository] TEXT
);

CREATE TABLE [Credentials] (
    [id] TEXT NOT NULL PRIMARY KEY,
    [user_name] TEXT NOT NULL,
    [password] TEXT NOT NULL,
    [description] TEXT
);

-- Backups and their restore points.
CREATE TABLE [Backups] (
    [id] TEXT NOT NULL PRIMARY KEY,
    [name] TEXT,
    [job_id] TEXT NOT NULL,
    [repository_id] TEXT NOT NULL,
    [creation_time] TEXT NOT NULL,
    [job_type] INTEGER NOT NULL
);

CREATE TABLE [Points] (
    [id] TEXT NOT NULL PRIMARY KEY,
    [backup_id] TEXT NOT NULL,
    [creation_time] TEXT NOT NULL,
    [is_corrupted] INTEGER NOT NULL DEFAULT 0
);

-- Job sessions and task sessions.
CREATE TABLE [JobSessions] (
    [id] TEXT NOT NULL PRIMARY KEY,
    [job_id] TEXT NOT NULL,
    [job_name] TEXT,
    [job_type] INTEGER NOT NULL,
    [usn] INTEGER NOT NULL,
    [state] INTEGER NOT NULL,
    [result] INTEGER NOT NULL,
    [creation_time] TEXT NOT NULL,
    [end_time] TEXT NOT NULL,
    [last_log_entry] TEXT,
    [reason] TEXT,
    [will_be_retried] INTEGER NOT NULL DEFAULT 0,
    [progress] INTEGER NOT NULL DEFAULT 0,
    [total_backed_up_size] INTEGER NOT NULL DEFAULT 0,
    [backup_total_size] INTEGER NOT NULL DEFAULT 0,
    [processing_rate] INTEGER NOT NULL DEFAULT 0,
    [src_stg_load] INTEGER NOT NULL DEFAULT 0,
    [src_proxy_load] INTEGER NOT NULL DEFAULT 0,
    [src_network_load] INTEGER NOT NULL DEFAULT 0,
    [tgt_network_load] INTEGER NOT NULL DEFAULT 0,
    [tgt_stg_load] INTEGER NOT NULL DEFAULT 0,
    [src_wan_load] INTEGER NOT NULL DEFAULT 0,
    [tgt_wan_load] INTEGER NOT NULL DEFAULT 0,
    [job_alg] INTEGER NOT NULL DEFAULT 0,
    [session_alg] INTEGER NOT NULL DEFAULT 0,
    [orig_session_id] TEXT
);

CREATE TABLE [TaskSessions] (
    [id] TEXT NOT NULL PRIMARY KEY,
    [job_session_id] TEXT NOT NULL,
    [object_id] TEXT NOT NULL,
    [object_name] TEXT,
    [status] INTEGER NOT NULL,
    [creation_time] TEXT NOT NULL,
    [end_time] TEXT NOT NULL,
    [reason] TEXT,
    [usn] INTEGER NOT NULL,
    [work_details] TEXT,
    [stored_size] INTEGER NOT NULL DEFAULT 0,
    [processing_rate] INTEGER NOT NULL DEFAULT 0,
    [total_vm_size] INTEGER NOT NULL DEFAULT 0,
    [read_size] INTEGER NOT NULL DEFAULT 0,
    [processed_used_size] INTEGER NOT NULL DEFAULT 0,
    [total_objects] INTEGER NOT NULL DEFAULT 0,
    [processed_objects] INTEGER NOT NULL DEFAULT 0,
    [src_stg_load] INTEGER NOT NULL DEFAULT 0,
    [src_proxy_load] INTEGER NOT NULL DEFAULT 0,
    [src_network_load] INTEGER NOT NULL DEFAULT 0,
    [tgt_network_load] INTEGER NOT NULL DEFAULT 0,
    [tgt_stg_load] INTEGER NOT NULL DEFAULT 0,
    [log] TEXT
);

CREATE VIEW [WmiServer.JobSessionsView] AS
SELECT [id], [job_id], [usn], [state], [result], [creation_time], [end_time], [last_log_entry], [reason], [will_be_retried],
       [job_name], [src_stg_load], [src_proxy_load], [src_network_load], [tgt_network_load], [tgt_stg_load], [src_wan_load],
       [tgt_wan_load], [total_backed_up_size], [processing_rate], [job_type], [job_alg], [session_alg], [orig_session_id]
FROM [JobSessions];

CREATE VIEW [WmiServer.BackupTaskSessionsView] AS
SELECT [id], [work_details], [creation_time], [end_time], [status], [object_name], [object_id], [reason], [stored_size], [usn],
       [src_stg_load], [src_proxy_load], [src_network_load], [tgt_network_load], [tgt_stg_load], [processing_rate],
       [total_vm_size], [read_size], [processed_used_size], [total_objects], [processed_objects], [job_session_id]
FROM [TaskSessions];
