/*
 * Exercises the JalteTor layer against a PARIS server. It creates the NOTE table if missing and
 * saves one Note twice, the second time with Done set. It then reloads the note into a second
 * object by key, lists all notes through a PARISCollection, and calls Delete on it twice, printing
 * what each call returns.
 */
using System;
using System.Net;
using JalteTor.DBConnectionLayer;

namespace Example
{
    [DBTableName("NOTE")]
    public class Note : DBBaseObject
    {
        [DBKey(true), DBFieldName("NoteID")]
        public int NoteID { get; set; }
        [DBFieldName("Text")]
        public string Text { get; set; }
        [DBFieldName("Due")]
        public DateTime Due { get; set; }
        [DBFieldName("Done")]
        public bool Done { get; set; }
    }

    /// <summary>
    /// Saves, reloads, lists and deletes a note on a PARIS server: Example.exe [server] [port]
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            PARISConnector connector = new PARISConnector(IPAddress.Parse(args.Length > 0 ? args[0] : "127.0.0.1"), args.Length > 1 ? int.Parse(args[1]) : 5100);
            connector.ExecuteCommend("EXE_ME", "CREATE TABLE IF NOT EXISTS NOTE (NoteID INTEGER PRIMARY KEY AUTOINCREMENT, Text TEXT, Due DATETIME, Done INTEGER)");

            Note note = new Note { Text = "Call the referrer", Due = DateTime.Today.AddDays(1) };
            Console.WriteLine("saved, key: " + note.Save(connector));
            note.Done = true;
            Console.WriteLine("saved again, key: " + note.Save(connector));

            // Only the key is copied, so Text, Due and Done start as null, DateTime.MinValue and
            // false until Reload runs.
            Note reloaded = new Note { NoteID = note.NoteID };
            reloaded.Reload(connector);
            Console.WriteLine("reloaded: {0} '{1}' due {2:d} done {3}", reloaded.NoteID, reloaded.Text, reloaded.Due, reloaded.Done);

            PARISCollection<Note> notes = new PARISCollection<Note>(connector, "SELECT NoteID, Text, Due, Done FROM NOTE ORDER BY NoteID");
            notes.Load();
            Console.WriteLine("listed: " + notes.Count + " note(s)");
            foreach (Note n in notes)
                Console.WriteLine("  {0} '{1}' due {2:d} done {3}", n.NoteID, n.Text, n.Due, n.Done);

            Console.WriteLine("deleted: " + note.Delete(connector));
            Console.WriteLine("deleted again: " + note.Delete(connector));
        }
    }
}
