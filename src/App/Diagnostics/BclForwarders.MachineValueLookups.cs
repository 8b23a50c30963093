/*
 * Reads machine values through WMI and caches each one in a static field, guarded by a flag that
 * is set before the lookup starts, so each lookup runs at most once. GetFirstValue and
 * GetSecondValue enumerate every instance of a WMI class and take a property from the first
 * instance that survives a set of rejection checks. They then keep only the text after its last
 * backslash. GetAdapterValue returns the first usable value from one query; failing that, it
 * collects keys and uses them to search a second query's results. GetTextValue wraps
 * InvokeFirstHelper with a fallback string, and all class names, property names and compared
 * values come from StringResources.StringLookup.
 */
using System;
using System.Collections;
using System.Management;

namespace App.Diagnostics
{
    internal sealed partial class BclForwarders
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetFirstValue()
        {
            // Once the flag is set, later calls return the cached field without querying WMI
            // again, even when the first attempt failed and stored an empty string.
            if (cachedValue1Loaded)
                return (string)cachedFirstValue;
            // The flag is set before the query, so a lookup that throws is not retried; the outer
            // catch leaves an empty string as the cached result.
            cachedValue1Loaded = true;
            try
            {
                // Holds the candidate value; empty means no instance has been accepted yet.
                string text = string.Empty;
                using (ManagementClass managementClass = new ManagementClass(StringResources.StringLookup.GetString(0x00006CBE)))
                {
                    // The enumerator, collection and class are each disposed when their using
                    // block ends.
                    using (ManagementObjectCollection managementObjectCollection = managementClass.GetInstances())
                    {
                        using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = managementObjectCollection.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                ManagementObject managementObject = (ManagementObject)enumerator.Current;
                                // The per-instance try swallows any error, so one bad instance
                                // does not abort the scan. If an error occurs after text has
                                // received a non-empty value, the guard below stays false for all
                                // later instances and that value is kept.
                                try
                                {
                                    if (text == string.Empty)
                                    {
                                        // Instances that lack the property or hold a null value
                                        // are skipped before the candidate is read.
                                        if (managementObject.Properties[StringResources.StringLookup.GetString(0x00006CE0)] == null)
                                            continue;
                                        if (managementObject.Properties[StringResources.StringLookup.GetString(0x00006CFA)].Value == null)
                                            continue;
                                        // The candidate is the property's string form; each check
                                        // that follows can clear it back to empty.
                                        text = managementObject.Properties[StringResources.StringLookup.GetString(0x00006D14)].Value.ToString();
                                        // Rejects the candidate when it contains a looked-up
                                        // substring.
                                        if (text.Length > 0 && text.IndexOf(StringResources.StringLookup.GetString(0x00006D2E)) >= 0)
                                            text = "";
                                        // Second rejection: a further property's value is
                                        // upper-cased before the substring test, so that match
                                        // ignores case on the property side.
                                        if (managementObject.Properties[StringResources.StringLookup.GetString(0x00006D40)] != null
                                            && managementObject.Properties[StringResources.StringLookup.GetString(0x00006D56)].Value != null
                                            && managementObject.Properties[StringResources.StringLookup.GetString(0x00006D6C)].Value.ToString().ToUpper().IndexOf(StringResources.StringLookup.GetString(0x00006D82)) >= 0)
                                        {
                                            text = "";
                                        }
                                        // Third rejection: if a further property has a value equal
                                        // to either of two looked-up strings, the candidate is
                                        // cleared.
                                        if (managementObject.Properties[StringResources.StringLookup.GetString(0x00006D98)] != null
                                            && managementObject.Properties[StringResources.StringLookup.GetString(0x00006DB6)].Value != null)
                                        {
                                            if (managementObject.Properties[StringResources.StringLookup.GetString(0x00006DD4)].Value.ToString() == StringResources.StringLookup.GetString(0x00006DF2))
                                                text = "";
                                            if (managementObject.Properties[StringResources.StringLookup.GetString(0x00006DFC)].Value.ToString() == StringResources.StringLookup.GetString(0x00006E1A))
                                                text = "";
                                        }
                                        // A candidate that survived every check ends the scan;
                                        // otherwise the loop moves on to the next instance.
                                        if (text.Length != 0)
                                            break;
                                        text = string.Empty;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                if (text == string.Empty)
                    text = "";
                // The full text is cached before trimming, so the field already holds it if the
                // split below were to fail.
                cachedFirstValue = text;
                if (((string)cachedFirstValue).Length > 0)
                {
                    string text3 = (string)cachedFirstValue;
                    char[] array = new char[1]
                    {
                        '\\'
                    };
                    // Keeps only the part after the last backslash. For example, "A\B\C" splits
                    // into three parts and "C" is stored; a value with no backslash is kept whole.
                    string[] array2 = text3.Split(array);
                    cachedFirstValue = array2[array2.Length - 1];
                }
            }
            catch
            {
                cachedFirstValue = "";
            }
            return (string)cachedFirstValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetSecondValue()
        {
            // Same cache-and-flag pattern as GetFirstValue, with its own flag and field.
            if (cachedValue2Loaded)
                return (string)cachedSecondValue;
            cachedValue2Loaded = true;
            try
            {
                string text = string.Empty;
                // Follows the same scan as GetFirstValue over another WMI class, but without the
                // upper-cased check: only the substring test and the two exact-match tests can
                // reject a candidate.
                using (ManagementClass managementClass = new ManagementClass(StringResources.StringLookup.GetString(0x00006E26)))
                {
                    using (ManagementObjectCollection managementObjectCollection = managementClass.GetInstances())
                    {
                        using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = managementObjectCollection.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                ManagementObject managementObject = (ManagementObject)enumerator.Current;
                                // As in GetFirstValue, a swallowed error after a non-empty
                                // assignment keeps that value and stops later instances from being
                                // examined.
                                try
                                {
                                    if (text == string.Empty)
                                    {
                                        if (managementObject.Properties[StringResources.StringLookup.GetString(0x00006E48)] == null)
                                            continue;
                                        if (managementObject.Properties[StringResources.StringLookup.GetString(0x00006E62)].Value == null)
                                            continue;
                                        text = managementObject.Properties[StringResources.StringLookup.GetString(0x00006E7C)].Value.ToString();
                                        if (text.Length > 0 && text.IndexOf(StringResources.StringLookup.GetString(0x00006E96)) >= 0)
                                            text = "";
                                        if (managementObject.Properties[StringResources.StringLookup.GetString(0x00006EA8)] != null
                                            && managementObject.Properties[StringResources.StringLookup.GetString(0x00006EC6)].Value != null)
                                        {
                                            if (managementObject.Properties[StringResources.StringLookup.GetString(0x00006EE4)].Value.ToString() == StringResources.StringLookup.GetString(0x00006F02))
                                                text = "";
                                            if (managementObject.Properties[StringResources.StringLookup.GetString(0x00006F0C)].Value.ToString() == StringResources.StringLookup.GetString(0x00006F2A))
                                                text = "";
                                        }
                                        if (text.Length != 0)
                                            break;
                                        text = string.Empty;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                if (text == string.Empty)
                    text = "";
                // Same backslash trimming as GetFirstValue: only the last segment is cached.
                cachedSecondValue = text;
                if (((string)cachedSecondValue).Length > 0)
                {
                    string text3 = (string)cachedSecondValue;
                    char[] array = new char[1]
                    {
                        '\\'
                    };
                    string[] array2 = text3.Split(array);
                    cachedSecondValue = array2[array2.Length - 1];
                }
            }
            catch
            {
                cachedSecondValue = "";
            }
            return (string)cachedSecondValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetAdapterValue()
        {
            // Same cache-and-flag pattern; the flag is set before any query runs.
            if (adapterValueLoaded)
                return (string)cachedAdapterValue;
            adapterValueLoaded = true;
            try
            {
                // Collects keys from first-query results that passed the filters but had no usable
                // direct value; these keys drive the second query.
                ArrayList arrayList = new ArrayList();
                using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(StringResources.StringLookup.GetString(0x00006F36)))
                {
                    using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = managementObjectSearcher.Get().GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            ManagementObject managementObject = (ManagementObject)enumerator.Current;
                            // Results lacking either of two properties are skipped, so the
                            // comparisons below can call ToString on them.
                            if (managementObject[StringResources.StringLookup.GetString(0x00006F74)] == null
                                || managementObject[StringResources.StringLookup.GetString(0x00006F88)] == null)
                                continue;
                            // Skipped when either property equals its looked-up string exactly.
                            if (managementObject[StringResources.StringLookup.GetString(0x00006FA6)].ToString() == StringResources.StringLookup.GetString(0x00006FC4)
                                || managementObject[StringResources.StringLookup.GetString(0x00006FCE)].ToString() == StringResources.StringLookup.GetString(0x00006FEC))
                                continue;
                            // Also skipped when an optional property is present and equals another
                            // looked-up string.
                            if (managementObject[StringResources.StringLookup.GetString(0x00006FF8)] != null
                                && managementObject[StringResources.StringLookup.GetString(0x0000700E)].ToString() == StringResources.StringLookup.GetString(0x00007024))
                                continue;
                            // Direct path: a value that is non-blank after trimming and whose
                            // untrimmed first character differs from IntToChar(31) is returned at
                            // once, trimmed, and the second query never runs.
                            if (managementObject[StringResources.StringLookup.GetString(0x00007046)] != null)
                            {
                                object obj = managementObject[StringResources.StringLookup.GetString(0x00007062)];
                                if (obj != null
                                    && obj.ToString().Trim() != string.Empty
                                    && obj.ToString()[0] != IntToChar(31))
                                {
                                    cachedAdapterValue = obj.ToString().Trim();
                                    return (string)cachedAdapterValue;
                                }
                            }
                            // Otherwise the result's key property is recorded for the second pass,
                            // in query order.
                            arrayList.Add(managementObject[StringResources.StringLookup.GetString(0x0000707E)].ToString());
                        }
                    }
                }
                // The second query runs once, and each recorded key rescans its whole result set.
                using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(StringResources.StringLookup.GetString(0x00007092)))
                {
                    ManagementObjectCollection instances = managementObjectSearcher.Get();
                    foreach (string text4 in arrayList)
                    {
                        // A fresh enumerator per key, so every key sees all instances from the
                        // start.
                        using (ManagementObjectCollection.ManagementObjectEnumerator enumerator3 = instances.GetEnumerator())
                        {
                            while (enumerator3.MoveNext())
                            {
                                ManagementObject managementObject2 = (ManagementObject)enumerator3.Current;
                                if (managementObject2[StringResources.StringLookup.GetString(0x000070D8)] == null)
                                    continue;
                                string text5 = managementObject2[StringResources.StringLookup.GetString(0x000070E2)].ToString();
                                // Only instances whose key property text equals the recorded key
                                // are considered.
                                if (!(text5 == text4))
                                    continue;
                                if (managementObject2[StringResources.StringLookup.GetString(0x000070EC)] == null)
                                    continue;
                                object obj2 = managementObject2[StringResources.StringLookup.GetString(0x00007108)];
                                // A matching instance with a null or empty value, or one starting
                                // with IntToChar(31), ends the search for this key and moves to
                                // the next key instead of checking further matches.
                                if (obj2 == null
                                    || obj2.ToString() == string.Empty
                                    || obj2.ToString()[0] == IntToChar(31))
                                    break;
                                // The value is trimmed, then every occurrence of a looked-up
                                // substring is removed before it is cached and returned.
                                cachedAdapterValue = obj2.ToString().Trim().Replace(StringResources.StringLookup.GetString(0x00007124), "");
                                return (string)cachedAdapterValue;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any query failure caches an empty string.
                cachedAdapterValue = "";
            }
            // Reached when neither pass produced a value, or after a caught error; this path
            // returns an empty string directly rather than the cached field.
            return "";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetTextValue()
        {
            // Same cache-and-flag pattern as the other lookups.
            if (cachedValue4Loaded)
                return (string)cachedTextValue;
            cachedValue4Loaded = true;
            try
            {
                // The value comes entirely from InvokeFirstHelper. Any exception it throws is
                // replaced by a looked-up fallback string, which is then cached like a normal
                // result.
                cachedTextValue = InvokeFirstHelper();
            }
            catch
            {
                cachedTextValue = StringResources.StringLookup.GetString(0x0000712A);
            }
            return (string)cachedTextValue;
        }
    }
}
