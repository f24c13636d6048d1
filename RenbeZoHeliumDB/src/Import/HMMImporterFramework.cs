using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using RenbeZo.Helium.DB.COM;

namespace RenbeZo.Helium.DB.Import
{
    /// <summary>
    /// An importer found in a plug-in dll, with the instance that runs it.
    /// </summary>
    public class HMMImporter : BradevexDBImporter
    {
        public IHMMImportInterface Instance { get; set; }
    }

    /// <summary>
    /// Loads the importer plug-ins of a folder and runs them, handing their progress to the
    /// listener.
    /// </summary>
    public class HMMImporterFramework
    {
        private readonly List<HMMImporter> importers = new List<HMMImporter>();
        private IHMMImportNotification listener;

        public void setListener(IHMMImportNotification listener)
        {
            this.listener = listener;
        }

        /// <summary>
        /// Keeps one importer for each public class in the folder's dlls that implements
        /// IHMMImportInterface. A dll that cannot be loaded as an assembly is passed over.
        /// </summary>
        public void loadAvailableImporters(string path)
        {
            importers.Clear();
            foreach (string file in Directory.GetFiles(path, "*.dll"))
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetExportedTypes();
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                foreach (Type type in types)
                {
                    if (!type.IsClass || type.IsAbstract || !typeof(IHMMImportInterface).IsAssignableFrom(type))
                        continue;
                    IHMMImportInterface instance = (IHMMImportInterface)Activator.CreateInstance(type);
                    importers.Add(new HMMImporter { Instance = instance, ImporterName = instance.ImporterName(), Filename = Path.GetFileName(file) });
                }
            }
        }

        public int importerCount()
        {
            return importers.Count;
        }

        public HMMImporter getImporter(int index)
        {
            return importers[index];
        }

        public bool ImportData(int index)
        {
            if (index < 0 || index >= importers.Count)
                return false;
            return importers[index].Instance.importData(listener);
        }

        public bool ImportDataByFilename(string filename)
        {
            HMMImporter importer = importers.Find(i => string.Equals(i.Filename, filename, StringComparison.OrdinalIgnoreCase));
            return importer != null && importer.Instance.importData(listener);
        }
    }
}
