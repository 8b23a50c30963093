using System;
using System.Runtime.InteropServices;

namespace App.Diagnostics
{
    internal sealed partial class BclForwarders
    {
        /// <summary>
        /// The head of Windows' IP_ADAPTER_INFO, up to the hardware address: only this much of the
        /// first record is read. A buffer of this size holds no whole record, so GetAdaptersInfo
        /// reports the size it needs and is asked again.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        internal struct AdapterInfoStruct
        {
            public IntPtr Next;
            public int ComboIndex;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string AdapterName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 132)]
            public string Description;
            public uint AddressLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Address;
        }

        internal enum StoragePropertyId
        {
            StorageDeviceProperty = 0
        }

        internal enum StorageQueryType
        {
            PropertyStandardQuery = 0
        }

        /// <summary>
        /// Windows' STORAGE_PROPERTY_QUERY.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct StoragePropertyQuery
        {
            public StoragePropertyId PropertyId;
            public StorageQueryType QueryType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] AdditionalParameters;
        }

        /// <summary>
        /// The head of Windows' STORAGE_DEVICE_DESCRIPTOR, up to the serial number's offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct DescriptorHeader
        {
            public uint Version;
            public uint Size;
            public byte DeviceType;
            public byte DeviceTypeModifier;
            public byte RemovableMedia;
            public byte CommandQueueing;
            public uint VendorIdOffset;
            public uint ProductIdOffset;
            public uint ProductRevisionOffset;
            public uint SerialNumberOffset;
        }
    }
}
