/*
 * Writes the program's saved objects to a temp file through Serializer, reads them back and
 * compares them field by field. It also checks where StringDataSetCollection.CopyTo places its
 * entries. Every file gets a GUID in its name and is deleted in finally, even when an assertion
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OceanView.Model;
using OceanView.Model.Data;
using OceanView.Model.Helpers;
using OceanView.Model.Helpers.SerializableClasses;
using OceanView.Model.VelvaVio;
using Xunit;

namespace OceanView.Tests
{
    /// <summary>
    /// The program's saved files, written and read back through Serializer.
    /// </summary>
    public class SerializationTests
    {
        [Fact]
        public void LoggerWindowFileReadsBackWithItsCurvesAndIdentifiers()
        {
            // The "N" format gives 32 hex digits without hyphens, so no two runs share a file.
            string path = Path.Combine(Path.GetTempPath(), "logger" + Guid.NewGuid().ToString("N") + ".xml");
            var identifier = new ValueIdentifier("SDI-1001", "DS2,1", 7);
            // Every field is set away from its default, so a field lost on the way shows up in the
            // assertions.
            var window = new SerLoggerWindowV2
            {
                Bounds = new Rectangle(10, 20, 640, 480),
                WindowState = FormWindowState.Maximized,
                VisibleTime = TimeSpan.FromMinutes(15).Ticks,
                Synchronized = true,
                Threshholds = new List<Threshhold> { new Threshhold("max", 12.5, Color.Red) },
                HasManualYAxisLimits = true,
                YAxisMax = "20",
                YAxisMin = "-5",
                TimeMultiplier = new TimeMultiplier("Minutes", 60, 1, 60),
                Title = "Temperature",
            };
            window.CurveConfigs.Add(new CurveConfiguration { SmartDiValue = identifier, Draw = true, Color = Color.Blue.ToArgb() });
            try
            {
                // Written as a list, the same type it is read back as.
                Serializer.Serialize(new List<SerLoggerWindowV2> { window }, path);
                var loaded = Serializer.Deserialize<List<SerLoggerWindowV2>>(path).Single();

                Assert.Equal(window.Bounds, loaded.Bounds);
                Assert.Equal(window.WindowState, loaded.WindowState);
                Assert.Equal(window.VisibleTime, loaded.VisibleTime);
                Assert.True(loaded.Synchronized);
                Assert.Equal(12.5, loaded.Threshholds.Single().Value);
                // Colors are compared as ARGB, because Color equality also compares how the color
                // was named, not only its value.
                Assert.Equal(Color.Red.ToArgb(), loaded.Threshholds.Single().GetColor().ToArgb());
                Assert.Equal(new[] { "20", "-5" }, new[] { loaded.YAxisMax, loaded.YAxisMin });
                Assert.Equal(window.TimeMultiplier, loaded.TimeMultiplier);
                Assert.Equal("Temperature", loaded.Title);
                var curve = loaded.CurveConfigs.Single();
                // Checks both identifier equality and the data identifier string, so a field
                // ignored by Equals is still covered.
                Assert.Equal(identifier, curve.SmartDiValue);
                Assert.Equal("DS2,1", curve.SmartDiValue.DataIdentifier);
                Assert.Equal(Color.Blue.ToArgb(), curve.Color);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void DescriptorReadBackWithoutItsSensorShowsItsName()
        {
            string path = Path.Combine(Path.GetTempPath(), "descriptor" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // No sensor is attached, so ToString must fall back to the Name "Temperature".
                Serializer.Serialize(new ValueDescriptor { DataIdentifier = "DS0,0", ValueIndex = 6, Name = "Temperature", Unit = "K" }, path);

                Assert.Equal("Temperature", Serializer.Deserialize<ValueDescriptor>(path).ToString());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SensorFileCollectionCopiesOnlyIntoItsOwnSlots()
        {
            var names = new StringDataSetCollection();
            names.Add(1, new SubFormatCollection<string>());
            var kept = new Element<SubFormatCollection<string>> { Key = 7 };
            var array = new[] { kept, null, null };

            // Copies the one entry, key 1, starting at index 1. Slot 0 keeps its element with key
            // 7, slot 1 gets key 1, and slot 2 stays null.
            names.CopyTo(array, 1);

            Assert.Same(kept, array[0]);
            Assert.Equal(1, array[1].Key);
            Assert.Null(array[2]);
        }
    }
}
