/*
 * Keeps a list of notes that is loaded from one file and written back whole after each add or
 * remove.
 */
using System.Collections.Generic;
using OceanView.Model.Data;
using OceanView.Model.Helpers;

namespace OceanView.Control
{
    public class NoteManager
    {
        private readonly string _filename;
        private readonly List<Note> _notes = new List<Note>();

        public NoteManager(string filename)
        {
            _filename = filename;
            // When deserializing gives null, the manager starts with an empty list.
            _notes = Serializer.Deserialize<List<Note>>(_filename) ?? new List<Note>();
        }

        public void AddNote(Note note)
        {
            _notes.Add(note);
            UpdateSaveFile();
        }

        public void RemoveNoteAt(int index)
        {
            // An index past the end does nothing and leaves the file unwritten.
            if(index + 1 <= _notes.Count)
            {
                _notes.RemoveAt(index);
                UpdateSaveFile();
            }
        }

        public Note GetNote(int index)
        {
            // Null for an index past the end.
            return _notes.Count > index ? _notes[index] : null;
        }

        public List<Note> GetNotes()
        {
            // The returned list is the live instance. Changes made through it are written only at
            // the next add or remove.
            return _notes;
        }

        private void UpdateSaveFile()
        {
            Serializer.Serialize(_notes, _filename);
        }

    }
}
