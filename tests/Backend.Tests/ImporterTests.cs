/*
 * Checks that the library loads importer assemblies from a folder and runs them. ReadImporters
 * must come first. ImportersCount, GetImporter and the ImportUsingImporter calls then work on the
 * importers it found, and each importer's progress messages reach the client passed to
 * SetNotificationObject.
 */
namespace Backend.Tests
{
    using RenbeZo.Helium.DB.COM;
    using System;
    using System.IO;
    using Xunit;

    public class ImporterTests
    {
        /// <summary>
        /// A folder with the stand-in importer, a dll that holds no importer and a file that is
        /// no assembly at all.
        /// </summary>
        private static string ImporterFolder()
        {
            // A GUID-named folder keeps each call's files apart from those of other runs and
            // tests.
            string folder = Path.Combine(Path.GetTempPath(), "importers-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The importer is copied from a build output path that is found relative to the
            // templates folder.
            string built = Path.GetFullPath(Path.Combine(TestDb.Templates, "../../../../../importers/SampleImporter.dll"));
            File.Copy(built, Path.Combine(folder, "SampleImporter.dll"));
            // This adds a real assembly with no importer in it and a text file with a dll name.
            // ReadImporters must skip both, so the count below is 1.
            File.Copy(Path.Combine(TestDb.Templates, "xunit.assert.dll"), Path.Combine(folder, "xunit.assert.dll"));
            File.WriteAllText(Path.Combine(folder, "native.dll"), "not an assembly");
            return folder;
        }

        [Fact]
        public void ReadImporters_ListsTheImportersOfAFolder()
        {
            BradevexDBLibrary db = new BradevexDBLibrary();
            db.ReadImporters(ImporterFolder());
            Assert.Equal(1, db.ImportersCount());
            IBradevexDBImporter importer = db.GetImporter(0);
            Assert.Equal("Sample importer", importer.ImporterName);
            Assert.Equal("SampleImporter.dll", importer.Filename);
        }

        [Fact]
        public void ImportUsingImporter_RunsIt_AndItsNotificationsReachTheClient()
        {
            BradevexDBLibrary db = new BradevexDBLibrary();
            RecordingNotification client = new RecordingNotification();
            db.SetNotificationObject(client);
            db.ReadImporters(ImporterFolder());
            Assert.True(db.ImportUsingImporter(0));
            // Each run adds its three notifications in order, so the run by filename brings the
            // total to six.
            Assert.Equal(new[] { "1:Reading source", "2:Importing tracks", "3:Done" }, client.Calls);
            Assert.True(db.ImportUsingImporterByFilename("SampleImporter.dll"));
            Assert.Equal(6, client.Calls.Count);
            // Index 1 is past the only importer, -1 is below zero, and an unknown filename matches
            // nothing, so each call returns false.
            Assert.False(db.ImportUsingImporter(1));
            Assert.False(db.ImportUsingImporter(-1));
            Assert.False(db.ImportUsingImporterByFilename("missing.dll"));
        }
    }
}
