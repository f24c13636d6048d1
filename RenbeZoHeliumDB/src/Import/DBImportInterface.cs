/*
 * An importer reports its name and runs importData, passing code-and-string notifications to a
 * supplied callback object.
 */
using System;

namespace RenbeZo.Helium.DB.Import
{
    public interface IHMMImportInterface
    {
        string ImporterName();
        Boolean importData(IHMMImportNotification notificationObject);
    }

    public interface IHMMImportNotification
    {
        void ImportNotification(int NotifyCode, string StringValue);
    }
}
