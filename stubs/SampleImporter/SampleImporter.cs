// Stand-in for an importer plug-in of another maker: it imports nothing and only walks through
// its steps, reporting each one through the notification object it is given. It builds into the
// folder importers/ at the repository's root, which the example and the tests hand to
// ReadImporters.
namespace SampleImporter
{
    using RenbeZo.Helium.DB.Import;

    public class SampleImporter : IHMMImportInterface
    {
        private static readonly string[] Steps = { "Reading source", "Importing tracks", "Done" };

        public string ImporterName()
        {
            return "Sample importer";
        }

        public bool importData(IHMMImportNotification notificationObject)
        {
            for (int i = 0; i < Steps.Length; i++)
            {
                notificationObject.ImportNotification(i + 1, Steps[i]);
            }
            return true;
        }
    }
}
