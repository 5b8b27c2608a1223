using System;
using System.IO;
using System.Linq;
using OceanView.Control;
using OceanView.Dialog;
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
            File.Delete(_file + ".other");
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

        [Fact]
        public void NotepadForAnotherFileUsesThatFile()
        {
            var context = new ApplicationContext();
            var other = new NoteManager(_file + ".other");
            other.AddNote(new Note { Title = "Elsewhere" });
            context.AddService(other);
            using (var notepad = new FrmNotepad(_file) { Context = context })
            {
                notepad.Show();
                Assert.Equal(_file, context.GetService<NoteManager>().Filename);
            }
        }
    }
}
