namespace RenbeZo.Helium.DB
{
    using System;

    public partial class Manager
    {
        public bool UseSortOrder { get; set; }
    }
}
