/*
 * Resolves a domain and a prefixed form of it through DNS, returning both first addresses, or
 * their error messages, joined in one string.
 */
using System;
using System.Net;

namespace 备案批量查询
{
    class ClassCheckIP
    {
        public static string CheckIP(object sDomain)
        {
            string text;
            // These casts run outside the try blocks, so a null or non-string argument throws
            // instead of giving a message.
            sDomain = ((string)sDomain).Replace(StringResources.StringLookup.GetString(25460), "");
            sDomain = ((string)sDomain).Replace(StringResources.StringLookup.GetString(25466), "");
            try
            {
                text = Dns.GetHostEntry((string)sDomain).AddressList[0].ToString();
            }
            catch (Exception ex)
            {
                // An empty address list also lands here, and the second lookup still runs.
                text = ex.Message;
            }
            try
            {
                text = text + StringResources.StringLookup.GetString(25484) + Dns.GetHostEntry(StringResources.StringLookup.GetString(25472) + sDomain).AddressList[0];
            }
            catch (Exception ex)
            {
                text = text + StringResources.StringLookup.GetString(25494) + ex.Message;
            }
            return text;
        }
    }
}
