// Stand-in for the PARIS information server, which can't be had: it speaks the PARIS protocol of
// DESIGN.md on 127.0.0.1 (one command per connection) and keeps its data in an SQLite file.
// Start: mono ParisServer.exe [port] [database file]   (defaults 5100 and paris.db)
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Mono.Data.Sqlite;

namespace ParisServer
{
    public class Server
    {
        private readonly TcpListener listener;
        private readonly SqliteConnection db;

        /// <summary>Opens the database and starts listening; port 0 takes a free port.</summary>
        public Server(int port, string databaseFile)
        {
            db = new SqliteConnection("Data Source=" + databaseFile);
            db.Open();
            Execute("CREATE TABLE IF NOT EXISTS PATIENT (PatientID INTEGER PRIMARY KEY AUTOINCREMENT, LastName TEXT, FirstName TEXT, DateOfBirth TEXT, Gender TEXT, Street TEXT, Phone TEXT, Email TEXT, Zip TEXT, PatientExtID TEXT)");
            Execute("CREATE TABLE IF NOT EXISTS NEWIDS (TableName TEXT PRIMARY KEY, LastID INTEGER)");
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public static void Main(string[] args)
        {
            Server server = new Server(args.Length > 0 ? int.Parse(args[0]) : 5100, args.Length > 1 ? args[1] : "paris.db");
            Console.WriteLine("PARIS stand-in listening on 127.0.0.1:" + server.Port);
            server.Run();
        }

        /// <summary>Answers one connection after another, for good.</summary>
        public void Run()
        {
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    MemoryStream received = new MemoryStream();
                    byte[] buffer = new byte[4096];
                    string request = string.Empty;
                    int count;
                    while (!request.EndsWith("/CMD") && (count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        received.Write(buffer, 0, count);
                        request = Encoding.Default.GetString(received.ToArray());
                    }
                    byte[] reply = Encoding.Default.GetBytes("CMDRET|" + Answer(request) + "|END/CMD");
                    stream.Write(reply, 0, reply.Length);
                }
            }
        }

        // request: "CMD" + NAME + "|" + ARGUMENT + "/CMD"
        private string Answer(string request)
        {
            try
            {
                int bar = request.IndexOf('|');
                string name = request.Substring(3, bar - 3);
                string argument = request.Substring(bar + 1, request.Length - bar - 5);
                switch (name)
                {
                    case "EXE_ME":
                    case "EXE_PROC":
                        return Execute(argument);
                    case "NEWID":
                        return NewId(argument);
                    case "AUTO_INS":
                        Execute(argument.Substring(1, argument.Length - 2).Replace("''", "'"));
                        return Execute("SELECT last_insert_rowid()").TrimEnd();
                    case "ADDPAF":
                        return AddPatient(argument.Split('|'));
                }
                return "ERROR: unknown command " + name;
            }
            catch (Exception e)
            {
                return "ERROR: " + e.Message;
            }
        }

        /// <summary>
        /// Runs a statement: its rows (fields joined by '|', each row ended by NewLine, NULL as an
        /// empty field, true and false as 1 and 0), or for a statement without rows the count of rows changed.
        /// </summary>
        private string Execute(string sql, params object[] values)
        {
            using (SqliteCommand command = new SqliteCommand(sql, db))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    if (reader.FieldCount == 0)
                        return reader.RecordsAffected.ToString();
                    StringBuilder rows = new StringBuilder();
                    while (reader.Read())
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            object value = reader.GetValue(i);
                            rows.Append(i == 0 ? "" : "|");
                            if (value is DateTime)
                                value = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
                            else if (value is bool)
                                value = (bool)value ? 1 : 0;
                            rows.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
                        }
                        rows.Append(Environment.NewLine);
                    }
                    return rows.ToString();
                }
            }
        }

        /// <summary>An ID above the table's highest key and above every ID handed out for it before.</summary>
        private string NewId(string table)
        {
            string key = Execute("SELECT name FROM pragma_table_info(@p0) WHERE pk = 1", table).TrimEnd();
            long highest = Convert.ToInt64(Execute("SELECT IFNULL(MAX(" + (key == "" ? "rowid" : Quote(key)) + "), 0) FROM " + Quote(table)).TrimEnd());
            string last = Execute("SELECT LastID FROM NEWIDS WHERE TableName = @p0", table).TrimEnd();
            long id = Math.Max(highest, last == "" ? 0 : Convert.ToInt64(last)) + 1;
            Execute("INSERT OR REPLACE INTO NEWIDS (TableName, LastID) VALUES (@p0, @p1)", table, id);
            return id.ToString();
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Fields as clsParis.SaveObject writes them: 0 last name, 1 first name, 3 birth date,
        /// 4 gender, 7 street, 16 phone, 17 e-mail, 18 zip, 19 patient ID (0: new), 20 external ID.
        /// </summary>
        private string AddPatient(string[] f)
        {
            object[] values = { f[0], f[1], f[3], f[4], f[7], f[16], f[17], f[18], f[20], f[19] };
            if (f[19] == "0")
            {
                Execute("INSERT INTO PATIENT (LastName, FirstName, DateOfBirth, Gender, Street, Phone, Email, Zip, PatientExtID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)", values);
                return Execute("SELECT last_insert_rowid()").TrimEnd();
            }
            if (Execute("UPDATE PATIENT SET LastName = @p0, FirstName = @p1, DateOfBirth = @p2, Gender = @p3, Street = @p4, Phone = @p5, Email = @p6, Zip = @p7, PatientExtID = @p8 WHERE PatientID = @p9", values) == "0")
                return "ERROR: no patient " + f[19];
            return f[19];
        }
    }
}
