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
