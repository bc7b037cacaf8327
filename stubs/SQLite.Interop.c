/* Stand-in for System.Data.SQLite's native SQLite.Interop library, which is served for x64 Linux only.
   Each *_interop entry point that the site reaches hands the call on to Debian's libsqlite3;
   the plain sqlite3_* ones resolve from libsqlite3 itself. Built by OROTA.csproj into bin/. */
#include <sqlite3.h>
#include <string.h>

static const char *with_length(const char *s, int *len)
{
    *len = s ? (int)strlen(s) : 0;
    return s;
}

/* last_rows_affected(): read by System.Data.SQLite.EF6 after an insert or update */
static void last_rows_affected(sqlite3_context *context, int argc, sqlite3_value **argv)
{
    sqlite3_result_int(context, sqlite3_changes(sqlite3_context_db_handle(context)));
}

int sqlite3_open_interop(const char *filename, const char *vfs, int flags, int extFuncs, sqlite3 **db)
{
    int rc = sqlite3_open_v2(filename, db, flags, vfs);
    if (rc == SQLITE_OK)
        sqlite3_create_function(*db, "last_rows_affected", 0, SQLITE_UTF8, 0, last_rows_affected, 0, 0);
    return rc;
}

int sqlite3_close_interop(sqlite3 *db) { return sqlite3_close_v2(db); }

int sqlite3_prepare_interop(sqlite3 *db, const char *sql, int bytes, sqlite3_stmt **stmt, const char **tail, int *tailLength)
{
    int rc = sqlite3_prepare_v2(db, sql, bytes, stmt, tail);
    with_length(*tail, tailLength);
    return rc;
}

int sqlite3_finalize_interop(sqlite3_stmt *stmt) { return sqlite3_finalize(stmt); }

int sqlite3_reset_interop(sqlite3_stmt *stmt) { return sqlite3_reset(stmt); }

int sqlite3_changes_interop(sqlite3 *db) { return sqlite3_changes(db); }

const char *sqlite3_errmsg_interop(sqlite3 *db, int *len) { return with_length(sqlite3_errmsg(db), len); }

const char *sqlite3_column_name_interop(sqlite3_stmt *stmt, int i, int *len) { return with_length(sqlite3_column_name(stmt, i), len); }

const char *sqlite3_column_decltype_interop(sqlite3_stmt *stmt, int i, int *len) { return with_length(sqlite3_column_decltype(stmt, i), len); }

const char *sqlite3_bind_parameter_name_interop(sqlite3_stmt *stmt, int i, int *len) { return with_length(sqlite3_bind_parameter_name(stmt, i), len); }

const unsigned char *sqlite3_column_text_interop(sqlite3_stmt *stmt, int i, int *len)
{
    const unsigned char *text = sqlite3_column_text(stmt, i);
    *len = sqlite3_column_bytes(stmt, i);
    return text;
}
