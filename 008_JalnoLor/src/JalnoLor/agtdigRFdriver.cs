/*
 * Gathers driver helpers: converting a month count to and from a packed year*100+month ushort,
 * checking the build date against an expiry, reversing the bits of a byte, removing a substring in
 * place from a C string, and forming 8-bit I2C address bytes. I2CCommManager.DoSetupSequence
 * programs the device at 7-bit address 92 with a fixed list of DevI2CWrite calls, and a few values
 * depend on clockMode. It can then commit to EEPROM, and it ends by cycling location (0, 24) with
 * pauses through Sleep, which forwards to Module1.Sleep.
 */
namespace JalnoLor
{    
    partial class Module1
    {
        internal static int I2CRegRead(byte i2cCh, byte devAdr, int addr)
        {
            return -1;
        }

        /// <summary>
        /// Packs a month count into year*100 + month, plus 1400. A count divisible by 12 is treated
        /// as month 12 of the year before. For example, 25 gives year 2, month 1, so 1601, while 24
        /// gives month 0, which becomes year 1, month 12, so 1512. EXPmonths must be at least 1,
        /// because at 0 the ushort year would step below zero.
        /// </summary>
        internal static ushort MonthsToDate(ushort EXPmonths)
        {
            ushort year = (ushort)(EXPmonths / 12);
            ushort month = (ushort)(EXPmonths % 12);
            if (month == 0)
            {
                year--;
                month = 12;
            }
            return (ushort)(year * 100 + 1400 + month);
        }

        /// <summary>
        /// Reverses MonthsToDate. 1512 gives month 12 and year 15 - 14 = 1, so 24 months, and 1601
        /// gives 25. date / 100 must be at least 14, or the subtraction goes negative before the
        /// ushort cast.
        /// </summary>
        internal static ushort DateToMonths(ushort date)
        {
            ushort month = (ushort)(date % 100);
            ushort year = (ushort)(date / 100 - 14);
            return (ushort)(month + year * 12);
        }

        /// <summary>
        /// If both values use the year*100 + month form, a later month always gives a larger
        /// number, so numeric &lt;= works as a date comparison. An expiry equal to the build date
        /// still counts as valid.
        /// </summary>
        internal static bool IsSUSValid(ushort CurrentSUSExpiryDate)
        {
            return GetBuildDate() <= CurrentSUSExpiryDate;
        }

        /// <summary>
        /// Each match is removed by moving the rest of the string down over it, with the + 1
        /// bringing the terminator along. The search resumes at the cut, so text joined across the
        /// cut is not rescanned from earlier: "aabb" minus "ab" leaves "ab". toremove must be
        /// non-empty, because an empty pattern matches at s with nothing to move and the loop would
        /// not end.
        /// </summary>
        internal static unsafe void RemoveSubstring(sbyte* s, sbyte* toremove)
        {
            while ((s = strstr(s, toremove)) != null)
            {
                memmove(s, s + strlen(toremove), strlen(s + strlen(toremove)) + 1);
            }
        }

        /// <summary>
        /// Eight times, shifts result left and appends the low bit of value, so bit 0 ends up in
        /// bit 7. For example, 6 (00000110) becomes 96 (01100000).
        /// </summary>
        internal static byte ReverseBits(byte value)
        {
            byte result = 0;
            for (int i = 0; i < 8; i++)
            {
                result = (byte)((result << 1) + (value & 1));
                value = (byte)(value >> 1);
            }
            return result;
        }
    }

    unsafe struct KtM9460Wrapper
    {
        public int I2CRegRead(int addr)
        {
            return -1;
        }

        public void I2CRegWrite(int addr, int data)
        {
        }
    }

    unsafe partial struct I2CCommManager
    {

        public uint GetI2CWait()
        {
            return 32;
        }

        /// <summary>
        /// Forms the I2C address byte by moving the 7-bit address up one bit. Bit 0 is 0 here for
        /// write and 1 in GetRead for read, so 92 gives 184 and 185.
        /// </summary>
        static public uint GetWrite(byte sevenBitAddress)
        {
            return ((uint)(sevenBitAddress << 1));
        }

        static public uint GetRead(byte sevenBitAddress)
        {
            return ((uint)(((sevenBitAddress << 1) | 1)));
        }

        public bool DoSetupSequence(int portHandle,
                                      byte sevenBitAddress,
                                      byte write2EEPROM,
                                      byte clockMode)
        {
            bool status = false;

            // Only address 92 is programmed. Any other address skips every write and still reaches
            // status = true, which nothing ever sets to false.
            if (sevenBitAddress == 92)
            {
                //
                // RESET
                //
                DevI2CWrite(portHandle, sevenBitAddress, 0, 0, 0);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 4, 1);

                //
                // Freq plan
                //
                DevI2CWrite(portHandle, sevenBitAddress, 0, 5, 8);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 6, 21);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 16, 124);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 17, 5);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 18, 0);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 19, 0);
                // clockMode picks the values written at (0, 20), (1, 144), (1, 147) and (1, 224).
                // Any mode other than 0 or 1 leaves those four unwritten, while the remaining
                // writes still go out.
                if (clockMode == 0)
                {
                    DevI2CWrite(portHandle, sevenBitAddress, 0, 20, 42);
                }
                else if (clockMode == 1)
                {
                    // Clock out at 320M, for 204.8M sample rate
                    DevI2CWrite(portHandle, sevenBitAddress, 0, 20, 48);
                }
                DevI2CWrite(portHandle, sevenBitAddress, 0, 21, 0);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 22, 4);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 23, 132);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 24, 7);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 25, 0);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 26, 0);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 27, 0);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 28, 2);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 29, 0);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 30, 0);

                // OUT PORT DIVIDERS
                DevI2CWrite(portHandle, sevenBitAddress, 0, 240, 98);   // NONE OF THESE ARE USED))
                DevI2CWrite(portHandle, sevenBitAddress, 0, 241, 98);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 242, 99);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 243, 98);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 244, 98);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 245, 99);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 246, 99);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 247, 99);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 248, 99);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 249, 99);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 250, 99);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 251, 99);

                DevI2CWrite(portHandle, sevenBitAddress, 0, 252, 0);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 253, 0);

                if (clockMode == 0)
                {
                    DevI2CWrite(portHandle, sevenBitAddress, 1, 144, 33);   // INDPENDENT SRC 1
                }
                else if (clockMode == 1)
                {
                    DevI2CWrite(portHandle, sevenBitAddress, 1, 144, 17);   // INDPENDENT SRC 1
                }

                DevI2CWrite(portHandle, sevenBitAddress, 1, 145, 0);
                DevI2CWrite(portHandle, sevenBitAddress, 1, 146, 0);
                if (clockMode == 0)
                {
                    DevI2CWrite(portHandle, sevenBitAddress, 1, 147, 33);  // INDPENDENT SRC 2
                }
                else if (clockMode == 1)
                {
                    DevI2CWrite(portHandle, sevenBitAddress, 1, 147, 17);  // INDPENDENT SRC 2
                }
                DevI2CWrite(portHandle, sevenBitAddress, 1, 148, 0);
                DevI2CWrite(portHandle, sevenBitAddress, 1, 149, 0);
                DevI2CWrite(portHandle, sevenBitAddress, 1, 150, 33);   // INDPENDENT SRC 3
                DevI2CWrite(portHandle, sevenBitAddress, 1, 151, 0);
                DevI2CWrite(portHandle, sevenBitAddress, 1, 152, 4);    // SRC3 = IN5
                DevI2CWrite(portHandle, sevenBitAddress, 1, 153, 33);   // INDPENDENT SRC 4
                DevI2CWrite(portHandle, sevenBitAddress, 1, 154, 0);
                DevI2CWrite(portHandle, sevenBitAddress, 1, 155, 4);    // SRC4 = IN5
                if (clockMode == 0)
                {
                    DevI2CWrite(portHandle, sevenBitAddress, 1, 224, 1);    // dual loop enabled - Enables DSPLL Clock DAC
                }
                else if (clockMode == 1)
                {
                    DevI2CWrite(portHandle, sevenBitAddress, 1, 224, 3);    // dual loop enabled - Enables DSPLL Clock DAC
                }
                DevI2CWrite(portHandle, sevenBitAddress, 1, 225, 2);    // PDL2[1] - Disables DSPLL A?


                ////
                ////  Write NVM mode
                ////
                DevI2CWrite(portHandle, sevenBitAddress, 2, 48, 0);     // SET to GENERIC mode without this - PIn control active, else 0x7b register write,

                //
                // WRITE TO EEPROM
                //
                if (write2EEPROM == 1)
                {
                    // Only a value of exactly 1 commits to EEPROM; other nonzero values skip this
                    // step. The unlock comes before the initiate write, and each is followed by
                    // Sleep(100).
                    DevI2CWrite(portHandle, sevenBitAddress, 11, 2, 1);     // write EEPROM Unlock
                    Sleep(100);
                    DevI2CWrite(portHandle, sevenBitAddress, 11, 3, 1);     // EEPROM Write initiate
                    Sleep(100);
                }

                //
                // Reset Devices
                //
                DevI2CWrite(portHandle, sevenBitAddress, 2, 50, 1);     // ICS setting
                Sleep(100);

                // (0, 24) holds 7 from the frequency plan. Setting it to 6 and then back to 7,
                // each time followed by the (2, 50, 1) write, performs the off/on cycle, so these
                // steps keep this order.
                DevI2CWrite(portHandle, sevenBitAddress, 0, 24, 6);      // Without always calibrate the initial state is off/tristate, turning on and off causese cal
                DevI2CWrite(portHandle, sevenBitAddress, 2, 50, 1);     // ICS setting
                Sleep(100);
                DevI2CWrite(portHandle, sevenBitAddress, 0, 24, 7);
                DevI2CWrite(portHandle, sevenBitAddress, 2, 50, 1);     // ICS setting
            }

            status = true;

            return (status);
        }

        private void Delay(uint nSlot)
        {

        }

        void Sleep(uint nUsec)
        {
            Module1.Sleep(nUsec);
        }
    }
}
