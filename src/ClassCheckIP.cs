using System;
using System.Net;

namespace 备案批量查询
{
    class ClassCheckIP
    {
        /// <summary>
        /// Takes object so it can be passed as a thread start parameter; it must hold a string or
        /// the cast throws before any lookup. The result is the bare-domain result plus the
        /// prefixed-domain result, each either an address or an exception message.
        /// </summary>
        public static string CheckIP(object sDomain)
        {
            string text;
            sDomain = ((string)sDomain).Replace(StringResources.StringLookup.GetString(25460), "");
            sDomain = ((string)sDomain).Replace(StringResources.StringLookup.GetString(25466), "");
            text = "";
            try
            {
                // Only the first returned address is kept; an empty list throws here and its
                // message becomes the first part.
                IPHostEntry iPHostEntry = Dns.GetHostEntry((string)sDomain);
                IPAddress[] array = iPHostEntry.AddressList;
                text = array[0].ToString();
            }
            catch (Exception ex2)
            {
                string message2 = ex2.Message;
                text = message2;
            }
            try
            {
                // Runs even when the first lookup failed, so both parts are always present.
                IPHostEntry hostEntry = Dns.GetHostEntry(StringResources.StringLookup.GetString(25472) + sDomain);
                IPAddress[] array2 = hostEntry.AddressList;
                text = text + StringResources.StringLookup.GetString(25484) + array2[0].ToString();
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                text = text + StringResources.StringLookup.GetString(25494) + message;
            }
            return text;
        }
    }
}
