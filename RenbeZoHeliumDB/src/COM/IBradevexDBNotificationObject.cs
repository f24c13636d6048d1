/*
 * Declares a COM interface a client implements to receive notifications as a numeric code with a
 * string value.
 */
using System;

namespace RenbeZo.Helium.DB.COM
{
    [System.Runtime.InteropServices.Guid("FEAFACD1-DF99-43f4-ACD1-2F626F628D5D")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IBradevexDBNotificationObject
    {
        [System.Runtime.InteropServices.DispId(1)]
        void NotifyClient(int NotifyCode, string StringValue);
    }
}
