namespace RenbeZo.Helium.DB
{
    /// <summary>
    /// The kind of database a Manager connects to. The values are part of the COM contract.
    /// </summary>
    public enum DatabaseType
    {
        SQLCompact,
        MSSQL,
        MySQL
    }
}
