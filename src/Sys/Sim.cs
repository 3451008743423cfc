/*
 * Wraps the platform's cellcore.dll SIM functions and sms.dll through P/Invoke. GetPhoneNumber
 * fills a pinned native buffer and parses an address type followed by a UTF-16 string.
 * GetServiceProvider opens a SIM handle, asks for the record's size and type, reads the record
 * into a buffer one byte longer than that size, keeps only bytes in the 0x14 to 0x7C range, and
 * returns them as ASCII. The handle is closed on each error path after it is opened and again
 * before returning. Failures are reported by throwing Exception.
 */
namespace LordaVel.Sys
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    public class Sim
    {
        /// <summary>
        /// Record address passed to both SimGetRecordInfo and SimReadRecord.
        /// </summary>
        private static long SERVICE_PROVIDER = 28486L;

        [DllImport("cellcore.dll")]
        private static extern IntPtr SimDeinitialize(IntPtr hSim);

        [DllImport("cellcore.dll")]
        private static extern IntPtr SimGetRecordInfo(IntPtr hSim, IntPtr dwAddress, ref SimRecord lpSimRecordInfo);

        [DllImport("cellcore.dll")]
        private static extern IntPtr SimInitialize(IntPtr dwFlags, IntPtr lpfnCallBack, IntPtr dwParam, out IntPtr lphSim);

        [DllImport("cellcore.dll")]
        private static extern IntPtr SimReadRecord(IntPtr hSim, IntPtr dwAddress, IntPtr dwRecordType, IntPtr dwIndex, byte[] lpData, IntPtr dwBufferSize, ref IntPtr lpdwBytesRead);
        /// <summary>
        /// Native calls here report success as a zero return. The buffer is pinned so sms.dll can
        /// write into it; its first bytes hold the address type and the rest holds a
        /// null-terminated UTF-16 string.
        /// </summary>
        public static unsafe PhoneAddress GetPhoneNumber()
        {
            PhoneAddress address = new PhoneAddress();
            fixed (byte* buffer = new byte[0x204])
            {
                if (SmsGetPhoneNumber((IntPtr) buffer) != IntPtr.Zero)
                {
                    throw new Exception("Could not get phone number from SIM");
                }
                byte* ptr = buffer;
                address.AddressType = (AddressType) Marshal.ReadInt32((IntPtr) ptr);
                ptr += sizeof(AddressType);
                address.Address = Marshal.PtrToStringUni((IntPtr) ptr);
            }
            return address;
        }
        public static string GetServiceProvider()
        {
            IntPtr hSim;
            IntPtr result = SimInitialize(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, out hSim);
            if (result != IntPtr.Zero)
            {
                throw new Exception("Could not initialize SIM");
            }
            SimRecord lpSimRecordInfo = new SimRecord();
            // The struct's size must be filled in before the call; with five IntPtr fields it is
            // 20 bytes on a 32-bit process.
            lpSimRecordInfo.cbSize = (IntPtr) Marshal.SizeOf(lpSimRecordInfo);
            result = SimGetRecordInfo(hSim, (IntPtr) SERVICE_PROVIDER, ref lpSimRecordInfo);
            if (result != IntPtr.Zero)
            {
                SimDeinitialize(hSim);
                throw new Exception("Could not read the service provider information from the SIM");
            }
            byte[] lpData = new byte[(int) lpSimRecordInfo.dwSize + 1];
            IntPtr bytesRead = IntPtr.Zero;
            // Reads the record at index zero into the whole buffer, and bytesRead receives the
            // count actually filled.
            result = SimReadRecord(hSim, (IntPtr) SERVICE_PROVIDER, lpSimRecordInfo.dwRecordType, IntPtr.Zero, lpData, (IntPtr) lpData.Length, ref bytesRead);
            if (result != IntPtr.Zero)
            {
                SimDeinitialize(hSim);
                throw new Exception("Could not read the service provider from the SIM");
            }
            byte[] name = new byte[(int) bytesRead];
            int index = 0;
            // Copies only the bytes from 0x14 to 0x7C, so padding and control bytes are dropped;
            // the name is its first index bytes.
            for (int i = 0; i < (int) bytesRead; i++)
            {
                if ((lpData[i] > 0x13) && (lpData[i] < 0x7d))
                {
                    name[index] = lpData[i];
                    index++;
                }
            }
            // The handle is released before decoding because the bytes are already copied into
            // managed memory.
            SimDeinitialize(hSim);
            return Encoding.ASCII.GetString(name, 0, index);
        }

        [DllImport("sms.dll")]
        private static extern IntPtr SmsGetPhoneNumber(IntPtr psmsaAddress);

        private struct SimRecord
        {
            public IntPtr cbSize;
            public IntPtr dwParams;
            public IntPtr dwRecordType;
            public IntPtr dwItemCount;
            public IntPtr dwSize;
        }
    }
}
