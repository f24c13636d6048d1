namespace RenbeZo.Helium.DB.Services
{
    using System;
    using System.Data.Common;

    public static class WSHelpers
    {
        /// <summary>
        /// The default user is the one with the lowest UserID.
        /// </summary>
        public static int GetDefaultUserID(DbConnection connection)
        {
            return Convert.ToInt32(DbHelper.Scalar(connection, "SELECT MIN(UserID) FROM Users"));
        }
    }
}
