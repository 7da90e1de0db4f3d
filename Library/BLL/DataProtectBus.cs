/*
 * Backs up and restores the database by running the MariaDB command-line clients as child
 * processes. Both public methods go through Run, which takes the host, port, user, password and
 * database name from DbHelper's connection string. Run throws with the tool's error output when
 * the tool exits non-zero.
 */
using System;
using System.Diagnostics;
using System.IO;
using Library.Common;
using MySqlConnector;

namespace Library.BLL
{
    /// <summary>Backup and restore of the site's database with the MariaDB client tools (mysqldump, mysql).</summary>
    public class DataProtectBus
    {
        /// <summary>
        /// Returns 0 whenever it returns, because any other exit code throws instead. A null input
        /// leaves the child's standard input unredirected.
        /// </summary>
        static int Run(string tool, string arguments, Stream input)
        {
            MySqlConnectionStringBuilder db = new MySqlConnectionStringBuilder(DbHelper.ConnectionString);
            ProcessStartInfo start = new ProcessStartInfo(tool, string.Format("--host={0} --port={1} --user={2} {3} {4}", db.Server, db.Port, db.UserID, arguments, db.Database));
            // The password goes in through the environment so it does not appear on the command
            // line.
            start.EnvironmentVariables["MYSQL_PWD"] = db.Password;
            start.UseShellExecute = false;
            start.RedirectStandardInput = input != null;
            start.RedirectStandardError = true;
            using (Process process = Process.Start(start))
            {
                if (input != null)
                {
                    input.CopyTo(process.StandardInput.BaseStream);
                    process.StandardInput.Close();
                }
                // Error output is read to its end before waiting, so a child that fills the error
                // pipe is not left blocked.
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException(tool + ": " + error);
                return process.ExitCode;
            }
        }

        /// <summary>Dumps the database into a new file in the folder; filename gets its path.</summary>
        public void DataBackup(string folder, ref string filename)
        {
            // The timestamp is precise to the millisecond, which keeps each backup in its own
            // file; the ref parameter hands the full path back to the caller.
            filename = Path.Combine(folder, "canteen" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".sql");
            Run("mysqldump", "--single-transaction --no-tablespaces --default-character-set=utf8mb4 --result-file=\"" + filename + "\"", null);
        }

        /// <summary>Loads a dump made by DataBackup back into the database.</summary>
        public void DataRestore(string file)
        {
            using (FileStream input = File.OpenRead(file))
                Run("mysql", "--default-character-set=utf8mb4", input);
        }
    }
}
