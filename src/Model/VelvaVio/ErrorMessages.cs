/*
 * Maps numeric error codes to fixed German and English texts. A single static table holds one
 * entry per code; the entry's index is the code, and the entry is a two-item list with the German
 * text first and the English text second. The two lookup methods share that table and differ only
 * in which position of the entry they read. Codes past the end of the table and unused codes with
 * empty strings both come back as an empty string. Callers therefore cannot tell an unknown code
 * from an unused one by the result alone.
 */
using System;
using System.Collections.Generic;

namespace OceanView.Model.VelvaVio
{
    /// <summary>
    /// The class has no instance and no setup call. The only state is the read-only table built
    /// during type initialization, so either lookup can be called directly at any time.
    /// </summary>
    public static class ErrorMessages
    {
        /// <summary>
        /// Position in the outer list is the error code, so entries must never be removed or
        /// reordered: inserting one in the middle shifts the meaning of every later code. The table
        /// runs from code 0 to code 102, which gives 103 entries. Codes 47 to 50, 87 to 91 and 96
        /// hold empty German and English texts. New codes belong at the end, and each needs both
        /// strings. The lookups index positions 0 and 1 directly, so a one-item entry would make
        /// the English lookup throw ArgumentOutOfRangeException.
        /// </summary>
        private static readonly List<List<string>> _ErrorMessageDictionary = new List<List<String>>()
        {
            new List<String>() {"Kein Fehler = OK"                                                                              , "OK" },                                               // [0]
            new List<String>() {"Device nicht definiert"                                                                        , "undefined device" },                                 // [1]
            new List<String>() {"Device/Channel Tabelle ist bereits definiert"                                                  , "Device/channel table already defined" },             // [2]
            new List<String>() {"Device Nummer ungültig"                                                                        , "Invald device number" },                             // [3]
            new List<String>() {"Kein Arbeitsspeicher mehr"                                                                     , "Memory overflow" },                                  // [4]
            new List<String>() {"Device/Channel Tabelle fehlt"                                                                  , "Missing Device/channel table" },                     // [5]
            new List<String>() {"Tabelle ist voll, es können keine weiteren Device/Channel installiert werden."                 , "Table overflow. No moew devices/channels addable" }, // [6]
            new List<String>() {"unbekanntes Device"                                                                            , "unknown device" },                                    // [7]
            new List<String>() {"Device SpecialConfig nicht definiert"                                                          , "undefined device special config" },                  // [8]
            new List<String>() {"Device Interface Config nicht definiert"                                                       , "undefined Interface config" },                       // [9]
            new List<String>() {"Fehler beim Öffnen der Schnittstelle"                                                          , "Error while opening interface" },                    // [10]
            new List<String>() {"Fehler beim Schließen der Schnittstelle"                                                       , "Error while closing interface" },                    // [11]
            new List<String>() {"Fehler beim Schreiben auf die Schnittstelle"                                                   , "Error while writing interface" },                    // [12]
            new List<String>() {"Fehler beim Lesen von der Schnittstelle"                                                       , "Error while reading interface" },                    // [13]
            new List<String>() {"Schnittstelle besetzt (Bus)"                                                                   , "interface occupied (bus)" },                         // [14]
            new List<String>() {"Message Buffer fehlt oder zu klein"                                                            , "Message buffer overflow" },                          // [15]
            new List<String>() {"Message Länge falsch oder zu groß"                                                             , "Message to long or faulty" },                        // [16]
            new List<String>() {"Fehler bei Erstellen einer neuen Liste"                                                        , "Error while creating new list" },                    // [17]
            new List<String>() {"Fehler beim Schreiben einer Liste"                                                             , "Error while writing list" },                         // [18]
            new List<String>() {"Fehler beim Lesen einer Liste"                                                                 , "Error while reading list" },                         // [19]
            new List<String>() {"Device-Timeout: kein Acknowledge"                                                              , "Device timeout: no acknowledgs" },                   // [20]
            new List<String>() {"Devive-Timeout: Send List"                                                                     , "Device timeout: Send List" },                        // [21]
            new List<String>() {"Device meldet sich wieder -> INSTALLED"                                                        , "device back in touch" },                             // [22]
            new List<String>() {"Informationstext Buffer fehlt oder zu klein"                                                   , "Information text buffer overflow" },                 // [23]
            new List<String>() {"Liste wird gerade bearbeitet"                                                                  , "List in use" },                                      // [24]
            new List<String>() {"Ein Device hat sich wieder gemeldet"                                                           , "one device back in touch" },                         // [25]
            new List<String>() {"Fehler in der Nachricht"                                                                       , "Message faulty" },                                   // [26]
            new List<String>() {"Nachrichten-Nummer unbekannt"                                                                  , "unknown message number" },                           // [27]
            new List<String>() {"Marke \"Start of Text\" (STX usw.) fehlt"                                                      , "Label \"Start of Text\" (STX etc.) missing" },       // [28]
            new List<String>() {"Marke \"End of Text\" (ETX, CrLf usw.) fehlt"                                                  , "Label \"End of Text\" (ETX etc.) missing" },         // [29]
            new List<String>() {"Marke \"Checksumme\" (z.B. NMEA: \"*\") fehlt"                                                 , "Label \"checksum\" (e.g. NMEA \"*\") missing" },     // [30]
            new List<String>() {"Checksumme falsch"                                                                             , "wrong checksum" },                                   // [31]
            new List<String>() {"Fehler beim Ausführen"                                                                         , "Excecution error" },                                 // [32]
            new List<String>() {"Id stimmt nicht"                                                                               , "wrong Id" },                                         // [33]
            new List<String>() {"Noch keine Daten, Device not ready, warten"                                                    , "No data, device not ready, wait" },                  // [34]
            new List<String>() {"Datei ist nicht die erwartete"                                                                 , "wrong file" },                                       // [35]
            new List<String>() {"Fehler beim Lesen"                                                                             , "Error while reading" },                              // [36]
            new List<String>() {"Das Token (Eintrag) ist nicht definiert"                                                       , "undefined token" },                                  // [37]
            new List<String>() {"Fehler beim Schreiben"                                                                         , "Error while writing" },                              // [38]
            new List<String>() {"Pfad fehlt/falsch"                                                                             , "missing/faulty path" },                              // [39]
            new List<String>() {"Datei nicht zu öffnen/fehlt"                                                                   , "unable to open file" },                              // [40]
            new List<String>() {"Datei wird gelöscht"                                                                           , "deleting file" },                                    // [41]
            new List<String>() {"Datei wird umbenannt"                                                                          , "renaming file" },                                    // [42]
            new List<String>() {"Auszuführende \"call-back\" Prozedur fehlt"                                                    , "missing callback procedure" },                       // [43]
            new List<String>() {"Nachrichtenprotokoll unzulässig"                                                               , "incorrect protocol" },                               // [44]
            new List<String>() {"Channel nicht definiert"                                                                       , "undefined channel" },                                // [45]
            new List<String>() {"Channel Nummer ungültig"                                                                       , "invalid channel number" },                           // [46]
            new List<String>() {""                                                                                              , "" },                                                 // [47]
            new List<String>() {""                                                                                              , "" },                                                 // [48]
            new List<String>() {""                                                                                              , "" },                                                 // [49]
            new List<String>() {""                                                                                              , "" },                                                 // [50]
            new List<String>() {"Speicher war nicht freigeben."                                                                 , "Memory not accessible" },                            // [51]
            new List<String>() {"Hier nicht möglich"                                                                            , "not allowed here" },                                 // [52]
            new List<String>() {"außerhalb erlaubten Bereichs"                                                                  , "out of scope" },                                     // [53]
            new List<String>() {"Programmstart: Option unbekannt"                                                               , "programstart - wrong option" },                      // [54]
            new List<String>() {"Max. Anzahl Listenelemente erreicht"                                                           , "maximum list capacity exceeded" },                   // [55]
            new List<String>() {"Test führt zu einer Device Statusänderung"                                                     , "Test leads to device state change" },                // [56]
            new List<String>() {"Device wird auf CONNECT gesetzt"                                                               , "Device set to CONNECT" },                            // [57]
            new List<String>() {"Device wird auf DISCONNECT gesetzt"                                                            , "Device set to DISCONNECT" },                         // [58]
            new List<String>() {"falsches Password angegeben"                                                                   , "wrong password" },                                   // [59]
            new List<String>() {"Fehler Sound Datei oder PC-Sound"                                                              , "missing sound file" },                               // [60]
            new List<String>() {"Module falsch, existiert nicht"                                                                , "wrong or missing module" },                          // [61]
            new List<String>() {"Dateiwert fehlerhaft"                                                                          , "File value faulty" },                                // [62]
            new List<String>() {"schon installiert/alloziiert."                                                                 , "already installed / allocated" },                    // [63]
            new List<String>() {"Device ist aktiv, Abbruch"                                                                     , "Device is live - ABORT" },                           // [64]
            new List<String>() {"Schnittstelle timeout (RTS/DTR)"                                                               , "interface timeout (RTS/DTR)" },                      // [65]
            new List<String>() {"Acq-Mode EXP, DBS usw.hier nicht zulässig"                                                     , " Acq-Mode EXP, DBS etc. not allowed here" },         // [66]
            new List<String>() {"Unbekannter Channel Input"                                                                     , "unknown channel input" },                            // [67]
            new List<String>() {"Allg. Fehler beim Messen"                                                                      , "generic measurement failure" },                      // [68]
            new List<String>() {"Fehler beim Senden der Daten"                                                                  , "Error while sending data" },                         // [69]
            new List<String>() {"Kanal ist gelinkt, darf nicht gelöscht werden -> andere Kanäle verwenden diesen als Eingang"   , "linked channel may erased -> used as input by other channels" }, // [70]
            new List<String>() {"Kanal ist aktiv, darf nicht gelöscht werden -> Messmodus aktiv"                                , "linked channel may erased -> measuring mode" },      // [71]
            new List<String>() {"Wert zu klein, auch Configfiles"                                                               , "Value to low (either config files)" },               // [72]
            new List<String>() {"Wert zu groß, auch Configfiles"                                                                , "Value to high (either config files)" },              // [73]
            new List<String>() {"Formel falsch"                                                                                 , "faulty formula" },                                   // [74]
            new List<String>() {"Carrier verloren, kein Connect"                                                                , "lost carrier - no connect" },                        // [75]
            new List<String>() {"Status: Zeile gelesen, Testausgabe"                                                            , "State: line read, debug output" },                   // [76]
            new List<String>() {"Datei nicht zu schließen"                                                                      , "can't close file" },                                 // [77]
            new List<String>() {"Antwort Länge falsch"                                                                                  , "wrong answer length" },                              // [78]
            new List<String>() {"Datei kopieren"                                                                                , "copy file" },                                        // [79]
            new List<String>() {"Platte ist voll"                                                                               , "harddrive limit exceeded" },                         // [80]
            new List<String>() {"Abbruch durch Anwender, CTRL-F9"                                                               , "Abort by user" },                                    // [81]
            new List<String>() {"Speicherplatz Limit der Platte erreicht. Ggf. werden Backup Dateien automatisch gelöscht."      , "harddrive limit exceeded - backups deletet if applicapble"}, // [82]
            new List<String>() {"Fehler bei der Komprimierung"                                                                  , "Error during compression" },                         // [83]
            new List<String>() {"Vorhandene Datei wird überschrieben"                                                           , "Existing file overwrite" },                          // [84]
            new List<String>() {"Falsches/fehlendes Modul (z.B. MBus)"                                                          , "wrong or missing module (e.g. MBus)" },              // [85]
            new List<String>() {"Status Pins (RTS, DTR) zeigen Problem/Busy"                                                    , "problems on RTS/DTR pins" },                         // [86]
            new List<String>() {""                                                                                              , "" },                                                 // [87]
            new List<String>() {""                                                                                              , "" },                                                 // [88]
            new List<String>() {""                                                                                              , "" },                                                 // [89]
            new List<String>() {""                                                                                              , "" },                                                 // [90]
            new List<String>() {""                                                                                              , "" },                                                 // [91]
            new List<String>() {"Real-Time-Graphic ließ sich nicht starten, evtl. fehlen Grafik BGI Treiber oder das Verzeichnis.", "Couldn't start realtime graphics possibly missing graphics driver or folder" }, // [92]
            new List<String>() {"Fehler/Status im Servicebetrieb eines Devices"                                                 , "Error / state during service" },                           // [93]
            new List<String>() {"Fehler/Status bei der Kalibrierung"                                                            , "Error / state during calibration" },                 // [94]
            new List<String>() {"Triggerbedingung erfüllt"                                                                      , "trigger condition complied" },                       // [95]
            new List<String>() {""                                                                                              , "" },                                                 // [96]
            new List<String>() {"Nicht installiert"                                                                             , "not installed" },                                    // [97]
            new List<String>() {"Leckage aufgetreten, z.B. bbe AOA"                                                             , "leakage occured" },                                  // [98]
            new List<String>() {"Luft in der Messzelle (SYSTEA)"                                                                , "Air in measuring cell (SYSTEA)" },                   // [99]
            new List<String>() {"Allg. oder unbekannter HW Fehler"                                                              , "Harware failure" },                                  // [100]
            new List<String>() {"Keine Dateien gefunden"                                                                        , "No files found" },                                    // [101]
            new List<String>() {"Power-Loss", "Power Loss" }                                                                                                                             // [102]
        };

        /// <summary>
        /// Returns the German text for code n, read from position 0 of the entry at index n. For n
        /// = 0 this gives the first entry's text, and for n = 103 or higher it gives an empty
        /// string.
        /// </summary>
        public static string getErrorText_german(int n)
        {
            // The empty string is the result for any code the bound check rejects, so callers
            // never get null back.
            string result = "";
            // Only the upper bound is checked. A negative n passes this test, because the count is
            // always greater than any negative number. The indexer then throws
            // ArgumentOutOfRangeException instead of returning an empty string.
            if (_ErrorMessageDictionary.Count > n)
            {
                // The index is n itself with no offset, and position 0 of each entry holds the
                // German text.
                result = _ErrorMessageDictionary[n][0];
            }
            return result;
        }

        /// <summary>
        /// Same lookup as the German one, with the same bound and empty-string result, but it reads
        /// position 1 of the entry. For example, n = 102 gives "Power Loss" and n = 47 gives an
        /// empty string.
        /// </summary>
        public static string getErrorText_english(int n)
        {
            string result = "";
            // As in the German lookup, a negative code passes this check and then throws in the
            // indexer.
            if (_ErrorMessageDictionary.Count > n)
            {
                // Position 1 of each entry holds the English text.
                result = _ErrorMessageDictionary[n][1];
            }
            return result;
        }
    }

}
