// Stand-in for the CodeMeter .NET API (the dongle runtime interface), which no package registry
// serves. It holds only the members that CodeMeterTools calls. It models a runtime on a machine
// with no dongle: the runtime itself can be opened, it lists no box, and every access to a box or
// a licence fails with an error code and text. Nothing in it can be set to grant a licence.
using System;
using System.Runtime.InteropServices;

namespace CodeMeter
{
    [Flags]
    public enum CmAccessOption : uint
    {
        CmAccess2_NoUserDialog = 0x1,
        CmAccessLanOnly = 0x2,
        TRY_WITH_CONNECT = 0x4,
        NO_AUTOOPEN = 0x8
    }

    public enum CmGetInfoOption
    {
        BoxContentsList2,
        CmGetInfoOptionBoxContent,
        PiBoxInfo,
        PiEntryInfo,
        PiInternalEntryInfo,
        BOX,
        CONTAINER,
        CONTROL,
        ENTRY_INFO,
        INTERNAL_ENTRIES
    }

    [Flags]
    public enum CmGetBoxContentsOption : uint
    {
        CmGetBoxContent = 0x1,
        CmGetBoxContent2 = 0x2,
        CmGetBoxContentExtral = 0x4,
        BASE = 0x8,
        PRODUCTION = 0x10
    }

    public enum CmGetBoxesOption
    {
        AllPorts,
        ALL
    }

    public enum CmGetContextFileOption : uint
    {
        CmContextNoSignature = 0x0
    }

    [Flags]
    public enum CmCreateProductItemOptionOption : uint
    {
        CmOptionProductCode = 0x1,
        CmOptionUserData = 0x2,
        STRUCT = 0x4,
        SECRET = 0x8,
        FORCE = 0x10
    }

    public enum GlobalProgrammingOption
    {
        CmProgrammingFirmCode,
        FORCE,
        BOX_CONTROL
    }

    public enum ErrorCodes2
    {
        CmDlgSuccess = 0,
        SUCCESS = 0,
        NoBoxFound = 200,
        NoServerFound = 201,
        NoHandle = 202
    }

    public enum CmEntryType : uint
    {
        UserSoftwareString = 0x200,
        UserString = 0x400,
        UserBinary = 0x800
    }

    /// <summary>
    /// Handle to an opened access.
    /// </summary>
    public class HCMSysEntry
    {
        internal bool IsOpen = true;
    }

    public class CmAccess
    {
        [Flags]
        public enum Option : uint
        {
            CmAccess1_Default = 0x0,
            AccessLevel = 0x1,
            LocalOnly = 0x2,
            NoUserLimit = 0x4,
            SubSystem = 0x8,
            Bit19_ProductItemOptions = 0x80000
        }

        public Option Ctrl;
        public uint FirmCode;
        public uint ProductCode;
        public ushort ProductItemReference;
        public uint FeatureCode;
        public ushort BoxMask;
        public uint SerialNumber;
        public string Servername;
    }

    public class CmAccess2 : CmAccess
    {
    }

    public class CmBoxInfo
    {
        public ushort BoxMask;
        public uint SerialNumber;
        public byte MajorVersion;
        public byte MinorVersion;
    }

    public class CmTime
    {
        private DateTime mTime;

        /// <summary>
        /// Nothing in this stub sets mTime, so every CmTime gives default(DateTime), where the real
        /// runtime fills it with the time read from the box.
        /// </summary>
        public DateTime GetDateTime()
        {
            return mTime;
        }
    }

    public class CmBoxEntry2
    {
        public uint FirmCode;
        public uint ProductCode;
        public ushort ProductItemRef;
        public uint FeatureMap;
        public uint UnitCounter;
        public uint LicenseQuantity;
        public CmTime ActivationTime = new CmTime();
        public CmTime ExpirationTime = new CmTime();
        public CmTime MaintenancePeriodStart = new CmTime();
        public CmTime MaintenancePeriodEnd = new CmTime();
    }

    public class CmEntryData
    {
        public enum Options : uint
        {
            UserData = 0x200,
            Text = 0x400,
            Secret = 0x800
        }

        public uint Ctrl;
        public byte[] Data;
        public ushort DataLen;
    }

    public class CmInternalEntryInfo
    {
        public ushort ProductItemReference;
        public uint FirmItemReference;
        public uint FirmItemType;
        public uint FirmUpdateCounter;
    }

    public class CmCreatePioText
    {
        public string Text;
    }

    public class CmCreatePioUserData
    {
        public byte[] Data;
        public ushort DataLen;
    }

    public class CmCreatePioProductCode
    {
        public enum Option
        {
            None,
            CheckCreate
        }

        public Option TvbCtrl;
        public uint FirmItemReference;
        public ushort ProductItemReference;
        public uint ProductCode;
    }

    public class CmCreatePioProtectedData
    {
    }

    public class CmCreatePioExtendedProtectedData
    {
    }

    public class CmCreatePioSecretData
    {
    }

    public class CmCreatePioHiddenData
    {
    }

    public class CmProgramUpdateProductItem
    {
        public uint FirmItemReference;
        public ushort ProductItemReference;
    }

    public class CmCreateItem
    {
        public uint FirmCode;
        public uint FirmItemType;
        public uint FirmUpdateCounter;
        public CmBoxInfo BoxInfoUser;
        public uint ProductCode;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class CmBoxControl
    {
        public ushort IndicatorFlags;

        public uint GetSize()
        {
            return (uint)Marshal.SizeOf(this);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public class CmProgramBoxControl
    {
        public enum Option : uint
        {
            LedActivity = 0x1
        }

        public Option Ctrl;
        public ushort IndicatorFlags;
        public ushort Reserve;
    }

    /// <summary>
    /// The runtime on this machine: it can be opened, and it has no box.
    /// </summary>
    public class Api
    {
        private ErrorCodes2 mLastError = ErrorCodes2.SUCCESS;

        public HCMSysEntry CmAccess2(CmAccessOption option, CmAccess2 access)
        {
            // Only the local runtime itself (no server, box or firm code named) can be opened.
            if (!string.IsNullOrEmpty(access.Servername) || (option & CmAccessOption.CmAccessLanOnly) != 0)
                return Fail(ErrorCodes2.NoServerFound);
            if (access.BoxMask != 0 || access.SerialNumber != 0 || access.FirmCode != 0)
                return Fail(ErrorCodes2.NoBoxFound);
            mLastError = ErrorCodes2.SUCCESS;
            return new HCMSysEntry();
        }

        public bool CmRelease(HCMSysEntry entry)
        {
            if (!IsOpen(entry))
                return false;
            entry.IsOpen = false;
            return true;
        }

        /// <summary>
        /// An open handle always gets an empty array here, where the real runtime lists the
        /// connected CmContainers; a null or released handle gets null and sets NoHandle.
        /// </summary>
        public CmBoxInfo[] CmGetBoxes(HCMSysEntry entry, CmGetBoxesOption option)
        {
            if (!IsOpen(entry))
                return null;
            return new CmBoxInfo[0];
        }

        /// <summary>
        /// Always null here, where the real runtime returns the requested information.
        /// </summary>
        public object CmGetInfo(HCMSysEntry entry, CmGetInfoOption option)
        {
            OnBox(entry);
            return null;
        }

        public CmBoxEntry2[] CmGetBoxContents2(HCMSysEntry entry, CmGetBoxContentsOption option, uint firmCode, CmBoxInfo box)
        {
            OnBox(entry);
            return new CmBoxEntry2[0];
        }

        public bool CmGetRemoteContextBuffer(HCMSysEntry entry, CmGetContextFileOption option, uint[] firmCodes, out string contextBuffer)
        {
            contextBuffer = null;
            return OnBox(entry);
        }

        public bool CmSetRemoteUpdateBuffer(HCMSysEntry entry, byte[] updateBuffer)
        {
            return OnBox(entry);
        }

        public bool CmCreateProductItemOption(HCMSysEntry entry, CmCreateProductItemOptionOption option, object productItemOption)
        {
            return OnBox(entry);
        }

        public byte[] CmCreateSequence(HCMSysEntry entry, GlobalProgrammingOption option, ref CmCreateItem item, CmProgramUpdateProductItem updateItem)
        {
            OnBox(entry);
            return null;
        }

        public bool CmProgram(HCMSysEntry entry, GlobalProgrammingOption option, byte[] sequence)
        {
            return OnBox(entry);
        }

        public bool CmSetCertifiedTimeUpdate(HCMSysEntry entry, string timeServer)
        {
            return OnBox(entry);
        }

        public string CmGetLastErrorText()
        {
            // The real runtime has a text for each of its error codes; here only three codes have
            // one, and any other, NoHandle included, gives "Invalid handle."
            switch (mLastError)
            {
                case ErrorCodes2.SUCCESS:
                    return "No error.";
                case ErrorCodes2.NoBoxFound:
                    return "No CmContainer found.";
                case ErrorCodes2.NoServerFound:
                    return "No CodeMeter network server found.";
                default:
                    return "Invalid handle.";
            }
        }

        public ErrorCodes2 CmGetLastErrorCode2()
        {
            return mLastError;
        }

        private HCMSysEntry Fail(ErrorCodes2 error)
        {
            mLastError = error;
            return null;
        }

        private bool IsOpen(HCMSysEntry entry)
        {
            if (entry != null && entry.IsOpen)
                return true;
            Fail(ErrorCodes2.NoHandle);
            return false;
        }

        /// <summary>
        /// Box operations through a handle of the runtime need a box, and there is none.
        /// </summary>
        private bool OnBox(HCMSysEntry entry)
        {
            // Unlike the real runtime, which carries these operations out on a connected box,
            // every one of them fails here: an open handle sets NoBoxFound, a null or released one
            // NoHandle, and the caller gets false, null or an empty array.
            if (IsOpen(entry))
                Fail(ErrorCodes2.NoBoxFound);
            return false;
        }
    }
}

namespace CodeMeter.Managing
{
    public static class Serializer
    {
        /// <summary>
        /// The bytes of a sequential-layout object as the runtime reads them.
        /// </summary>
        public static byte[] ToByteArray(object value)
        {
            int size = System.Runtime.InteropServices.Marshal.SizeOf(value);
            byte[] bytes = new byte[size];
            IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            try
            {
                System.Runtime.InteropServices.Marshal.StructureToPtr(value, buffer, false);
                System.Runtime.InteropServices.Marshal.Copy(buffer, bytes, 0, size);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
            }
            return bytes;
        }
    }
}
