/*
 * Reads and writes individual device settings held at fixed register addresses, passing the
 * caller's CIO connection and CmdDebug record to ModFun's integer or long read and write helpers.
 * Every method first sets p's command type and name, then returns the helper's status unchanged;
 * the getters treat zero as success. Four of the five getters copy the read word into the caller's
 * ref variable and pass formatted text to io through UpdateDescr under the command name. Each
 * getter and setter pair for the same setting uses the same address.
 */
using System;

namespace LANNOTRA
{
    public static class tSLProtocol
    {
        /// <summary>
        /// 取得 DI 過濾設定
        /// </summary>
        /// <param name="p"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static Int16 GetStackLightDI_Filter(CIO io, ref CmdDebug p, ref Int16 filter)
        {
            Int16 ACK = 0;

            p.cmdType = 10;
            p.cmdName = "DI_FILTER";

            UInt16 FC = 3;
            UInt16 ADDR = 201;
            String buff = String.Empty;

            UInt16 iValue = 0;
            // The value is read into a local first, so a failed read leaves filter untouched.
            ACK = ModFun.modReadInt(io, ref p, FC, ADDR, ref iValue);
            if (ACK == 0)
            {
                filter = (Int16)iValue;
            }

            // This runs even when the read fails, so the description then shows the caller's
            // previous filter value. For example, a read of 20 displays "20ms".
            String str = filter.ToString() + "ms";
            io.UpdateDescr(ref io, p.cmdName, str);

            return ACK;
        }
        /// <summary>
        /// 設定 DI過濾設定
        /// </summary>
        /// <param name="p"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static Int16 SetStackLightDI_Filter(CIO io, ref CmdDebug p, Int16 filter)
        {
            Int16 ACK = 0;

            p.cmdType = 11;
            p.cmdName = "DI_FILTER";

            UInt16 FC = 6;
            UInt16 ADDR = 201;
            String buff = String.Empty;

            // The address matches the getter's, so this writes the register that
            // GetStackLightDI_Filter reads.
            ACK = ModFun.modWriteInt(io, ref p, ADDR, filter);

            return ACK;
        }

        /// <summary>
        /// 取得 DI ChangeInterval 設定
        /// </summary>
        /// <param name="p"></param>
        /// <param name="interval"></param>
        /// <returns></returns>
        public static Int16 GetStackLightDI_ChangeInterval(CIO io, ref CmdDebug p, ref Int16 interval)
        {
            Int16 ACK = 0, ACK2 = 0;

            p.cmdType = 10;
            p.cmdName = "CHANGE_INTERVAL";

            UInt16 FC = 3;
            UInt16 ADDR = 288;

            String buff = String.Empty;
            UInt16 iValue = 0;

            // Unlike the filter getter, the description below is updated only when this read
            // succeeds, so a failed read leaves both interval and the displayed text as they were.
            ACK2 = ModFun.modReadInt(io, ref p, FC, ADDR, ref iValue);
            if (ACK2 == 0)
            {
                interval = (Int16)iValue;
                String str = interval.ToString() + "ms";

                io.UpdateDescr(ref io, p.cmdName, str);
            }
            return ACK2;
        }
        /// <summary>
        /// 設定 DI ChangeInterval 設定
        /// </summary>
        /// <param name="p"></param>
        /// <param name="interval"></param>
        /// <returns></returns>
        public static Int16 SetStackLightDI_ChangeInterval(CIO io, ref CmdDebug p, Int16 interval)
        {
            Int16 ACK = 0;

            p.cmdType = 11;
            p.cmdName = "CHANGE_INTERVAL";

            UInt16 FC = 6;
            UInt16 ADDR = 288;
            String buff = String.Empty;

            ACK = ModFun.modWriteInt(io, ref p, ADDR, interval);

            return ACK;
        }

        /// <summary>
        /// 取得 DI ChangCount 設定
        /// </summary>
        /// <param name="p"></param>
        /// <param name="cnt"></param>
        /// <returns></returns>
        public static Int16 GetStackLightDI_ChangeCount(CIO io, ref CmdDebug p, ref Int32 cnt)
        {
            Int16 ACK = 0;

            p.cmdType = 10;
            p.cmdName = "CHANGE_COUNT";

            UInt16 FC = 3;
            UInt16 ADDR = 289;
            String buff = String.Empty;

            UInt16 iValue = 0;
            ACK = ModFun.modReadInt(io, ref p, FC, ADDR, ref iValue);
            if (ACK == 0)
            {
                // The unsigned word widens into Int32 without a sign change, so cnt ranges from 0
                // to 65535.
                cnt = iValue;
            }

            // As with the filter, the text is refreshed even when the read failed, showing
            // whatever cnt held before.
            String str = cnt.ToString();
            io.UpdateDescr(ref io, p.cmdName, str);

            return ACK;
        }
        /// <summary>
        /// 設定 DI ChangCount 設定
        /// </summary>
        /// <param name="p"></param>
        /// <param name="cnt"></param>
        /// <returns></returns>
        public static Int16 SetStackLightDI_ChangeCount(CIO io, ref CmdDebug p, Int32 cnt)
        {
            Int16 ACK = 0;

            p.cmdType = 11;
            p.cmdName = "CHANGE_COUNT";

            UInt16 FC = 6;
            UInt16 ADDR = 289;
            String buff = String.Empty;

            // The cast keeps only the low 16 bits: 40000 is passed as -25536, which has the same
            // bit pattern as the unsigned word.
            ACK = ModFun.modWriteInt(io, ref p, ADDR, (Int16)cnt);

            return ACK;
        }
        
        /// <summary>
        /// 取得 組合碼
        /// </summary>
        /// <param name="p"></param>
        /// <param name="itemIndex"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static Int16 GetStackLight_CombinatorialCode(CIO io, ref CmdDebug p, Int16 itemIndex, ref UInt16 code)
        {
            Int16 ACK = 0, ACK2 = 0;

            p.cmdType = 10;
            p.cmdName = "COMBINATORIAL";

            UInt16 FC = 4;
            // Each item has one word, starting at 290: itemIndex 3 reads address 293.
            UInt16 ADDR = (UInt16)(itemIndex + 290);

            String buff = String.Empty;
            UInt16 iValue = 0;

            ACK2 = ModFun.modReadInt(io, ref p, FC, ADDR, ref iValue);
            if (ACK2 == 0)
            {
                code = iValue;
            }

            // X4 pads to four hex digits, so 255 displays as "00FFh". On a failed read, the
            // caller's earlier code is shown.
            String str = code.ToString("X4") + "h";
            io.UpdateDescr(ref io, p.cmdName, str);

            return ACK2;
        }
        /// <summary>
        /// 取得 組合時間
        /// </summary>
        /// <param name="p"></param>
        /// <param name="itemIndex"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public static Int16 GetStackLight_CombinatorialTime(CIO io, ref CmdDebug p, Int16 itemIndex, ref UInt32 time)
        {
            Int16 ACK = 0, ACK2 = 0;

            p.cmdType = -1;
            p.cmdName = "COMBINATORIALTIME";

            UInt16 FC = 4;
            UInt16 ADDR;

            String buff = String.Empty;
            UInt16[] iValue = new UInt16[2];

            // Each item takes two consecutive words, and the base depends on the module's DI
            // channel count. For example, itemIndex 1 reads from address 8 when diCh is 4 and from
            // address 10 otherwise.
            if (io.module.diCh == 4)
            {
                ADDR = (UInt16)(itemIndex * 2 + 6);
            }
            else
            {
                ADDR = (UInt16)(itemIndex * 2 + 8);
            }

            // modReadLong fills time directly through the ref, and this getter does not update the
            // description.
            ACK = ModFun.modReadLong(io, ref p, FC, ADDR, ref time, false);

            return ACK;
        }

        /// <summary>
        /// 設定 組合碼
        /// </summary>
        /// <param name="p"></param>
        /// <param name="itemIndex"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static Int16 SetStackLight_CombinatorialCode(CIO io, ref CmdDebug p, Int16 itemIndex, UInt16 code)
        {
            Int16 ACK = 0, ACK2 = 0;

            p.cmdType = 11;
            p.cmdName = "CHANGE_COUNT";

            UInt16 FC = 6;
            // Uses the same per-item address as the code getter, so itemIndex 3 writes address
            // 293.
            UInt16 ADDR = (UInt16)(itemIndex + 290);

            String buff = String.Empty;

            // The cast preserves the bits, so 0xFFFF is passed as -1.
            ACK = ModFun.modWriteInt(io, ref p, ADDR, (Int16)code);

            return ACK;
        }
        
    }
}
