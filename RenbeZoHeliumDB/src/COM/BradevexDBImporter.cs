using System;

namespace RenbeZo.Helium.DB.COM
{
    /// <summary>
    /// The name and file of one importer, as handed to COM clients.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class BradevexDBImporter : IBradevexDBImporter
    {
        public string ImporterName { get; set; }
        public string Filename { get; set; }
    }
}
