/*
 * Declares a COM interface through which a client sets and reads an importer name and a file name.
 */
using System;

namespace RenbeZo.Helium.DB.COM
{
    /// <summary>
    /// As a dispatch-only interface, COM callers reach these properties by the DispId numbers
    /// below, not by vtable slot.
    /// </summary>
    [System.Runtime.InteropServices.Guid("9A0F4A37-0BA6-42ae-B665-B6002EF9A419")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IBradevexDBImporter
    {
        [System.Runtime.InteropServices.DispId(1)]
        string ImporterName { get; set; }
        [System.Runtime.InteropServices.DispId(2)]
        string Filename { get; set; }
    }
}
