/*
 * Checks that NoteManager keeps its notes in the file given to its constructor. Three notes are
 * added and the one at index 1 is removed. A second NoteManager on the same file must then list
 * First and Third, in that order. Each instance uses its own temp file and deletes it in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using OceanView.Control;
using OceanView.Model.Data;
using Xunit;

namespace OceanView.Tests
{
    /// <summary>
    /// The notepad's notes in a notes file in a temp folder.
    /// </summary>
    public class NotepadTests : IDisposable
    {
        private readonly string _file = Path.Combine(Path.GetTempPath(), "h14notes" + Guid.NewGuid().ToString("N") + ".xml");

        public void Dispose()
        {
            File.Delete(_file);
        }

        [Fact]
        public void NoteManagerKeepsNotesAcrossAReload()
        {
            var notes = new NoteManager(_file);
            notes.AddNote(new Note { Title = "First", Text = "alpha" });
            notes.AddNote(new Note { Title = "Second", Text = "beta" });
            notes.AddNote(new Note { Title = "Third", Text = "gamma" });
            notes.RemoveNoteAt(1);

            var reloaded = new NoteManager(_file);
            Assert.Equal(new[] { "First:alpha", "Third:gamma" }, reloaded.GetNotes().Select(n => n.Title + ":" + n.Text));
        }
    }
}
