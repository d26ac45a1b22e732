/*
 * Converts between a 20-character license key and ten packed bytes: a three-byte ID, a 16-bit CRC
 * of the company name, an attribute byte, and a 32-bit expiry in seconds since the Unix epoch.
 * Setting licenseKey upper-cases the key, strips separators, decodes each byte from two characters
 * through tableHigh and tableLow, then validates the company CRC for retail keys and the expiry
 * for time-limited ones. Reading licenseKey reverses this and recomputes the CRC from companyName.
 * The constructor builds the CRC table that both directions use. Set companyName before either
 * direction runs, because both encode it.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Correlate.NET
{
    public class CKLicense
    {
        public struct UID {
            public byte b1;
            public byte b2;
            public byte b3;

            public UID(byte b1, byte b2, byte b3) {
                this.b1 = b1;
                this.b2 = b2;
                this.b3 = b3;
            }

            public UID(UInt32 ui) {
                // Keeps only the low 24 bits. For example, 0x12345678 gives b1=0x34, b2=0x56 and
                // b3=0x78.
                b1 = (byte)((ui & 0xff0000) >> 16);
                b2 = (byte)((ui & 0x00ff00) >> 8);
                b3 = (byte)(ui & 0x0000ff);
            }

            UInt32 UInt24 {
                get {
                    return (UInt32)b1 << 16 | (UInt32)b2 << 8 | (UInt32)b3;
                }
                set {
                    b1 = (byte)((value & 0xff0000) >> 16);
                    b2 = (byte)((value & 0x00ff00) >> 8);
                    b3 = (byte) (value & 0x0000ff);
                }
            }
        }        

        // lo = low order byte, hi = high order byte
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        struct LO_HI
        {
            public Byte lo;
            public Byte hi;

            public ushort word
            {
                get
                {
                    // Little-endian pairing: lo=0x34 and hi=0x12 give 0x1234.
                    return (ushort)((hi << 8) | lo);
                }
                set
                {
                    hi = (byte)(value >> 8);
                    lo = (byte)(value & 0x00ff);
                }
            }
        }  

        UID _ID;
        UInt16 uCompany;
        /// <summary>
        /// Flag bits are 0x01 timeLimited, 0x02 viewer and 0x08 retail. Other bits are carried
        /// unchanged from a decoded key into an encoded one.
        /// </summary>
        Byte bAttributes;
        DateTime tTime;
        String _companyName;
        UInt16[] CrcTable;

        /// <summary>
        /// Each table has 16 distinct characters, and a nibble's value is its index. High nibbles
        /// use tableHigh and low nibbles use tableLow.
        /// </summary>
        static char[] tableHigh = new char[] { '7', 'Z', 'O', 'P', 'D', 'G', '2', 'L',   '4', '1', 'M', 'Q', 'A', 'V', '6', 'K' };
        static char[] tableLow = new char[] {  'P', 'A', 'H', 'E', '9', '6', 'B', 'X',   'D', 'G', '2', 'L', '4', '0', 'Z', 'J' };

        public CKLicense()
        {
            CrcTable = new UInt16[256];
            GenCrcTable(CrcTable);
        }

        public String companyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }

        public UID ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }

        public DateTime validTo
        {
            get
            {
                return tTime;
            }
            set
            {
                tTime = value;
            }
        }

        public Boolean timeLimited
        {
            get { return ((bAttributes & 0x01) != 0); }
            set
            {
                if (value)
                    bAttributes |= 0x01;
                else
                    bAttributes = (byte)(bAttributes & ~(0x01));
            }
        }

        public Boolean retail
        {
            get { return ((bAttributes & 0x08) != 0); }
            set
            {
                if (value)
                    bAttributes |= 0x08;
                else
                    bAttributes = (byte)(bAttributes & ~(0x08));
            }
        }

        public Boolean viewer
        {
            get { return ((bAttributes & 0x02) != 0); }
            set
            {
                if (value)
                    bAttributes |= 0x02;
                else
                    bAttributes = (byte)(bAttributes & ~(0x02));
            }
        }

        public String licenseKey {
            set { SetLicence(value); }
            get {
                return GetLicense();                               
            }
        }

        void SetLicence(String licencekey) {
            // Upper-casing first lets lower-case input match the tables. CanonizeKey then removes
            // dashes and spaces so DecodeKey sees exactly 20 characters.
            byte[] bl = DecodeKey(CanonizeKey(licencekey.ToUpper()));
            _ID.b1 = bl[0];
            _ID.b2 = bl[1];
            _ID.b3 = bl[2];
            // The CRC is stored low byte first: bl[3]=0x34 and bl[4]=0x12 give 0x1234.
            uCompany = (ushort)((bl[4] << 8) | bl[3]);
            bAttributes = bl[5];
            // Bytes 6 to 9 are read little-endian as a signed int. A key with the top bit of bl[9]
            // set therefore yields a date before the epoch.
            tTime = __time32_t2DateTime((int)(bl[9] << 24 | bl[8] << 16 | bl[7] << 8 | bl[6]));

            // The ID, CRC, attributes and time are already overwritten at this point. If a check
            // below throws, those decoded values stay in the object.
            byte[] b = Encoding.Unicode.GetBytes(_companyName);
            if (retail && (uCompany != CalcCRC(b))) {
                throw new CKLicenceException("Licence does not matc company name!");
            }

            // The expiry is compared with midnight today, so an expiry at any time today still
            // passes.
            if (timeLimited && (tTime < DateTime.Today))
            {
                throw new CKLicenceException("Licence is expired!");
            }
        }

        String GetLicense() {
            byte[] key = new byte[10];
            key[0] = _ID.b1;
            key[1] = _ID.b2;
            key[2] = _ID.b3;
            byte[] b = Encoding.Unicode.GetBytes(_companyName);
            // The CRC is recomputed from the current companyName, so the emitted key always
            // matches that name rather than any previously decoded value.
            uCompany = CalcCRC(b);
            key[3] = (byte)(uCompany & 0xff);
            key[4] = (byte)(uCompany >> 8);
            key[5] = bAttributes;
            uint tu = DateTime2__time32_t(tTime);
            key[6] = (byte)(tu & 0xff);
            key[7] = (byte)((tu & 0xff00) >> 8);
            key[8] = (byte)((tu & 0xff0000) >> 16);
            key[9] = (byte)((tu & 0xff000000) >> 24);

            return EncodeFormatKey(key);            
        }

        /// <summary>
        /// Char.IsLetterOrDigit also accepts non-ASCII letters. Those pass through here and then
        /// fail in DecodeHalfByte.
        /// </summary>
        String CanonizeKey(String key) {
            StringBuilder sb = new StringBuilder(30);
            int len = key.Length;
            for (int i = 0; i < len; i++) {
                char c = key[i];
                if (Char.IsLetterOrDigit(c))
                    sb.Append(c);
                // ignore '-' and whitespace
            }
            return sb.ToString();
        }
        byte[] DecodeKey(String key) {
            byte[] bytes = new byte[10];
            // The length is checked after canonizing, so separators never count toward the 20
            // characters.
            if (key.Length != 20)   // 10 bytes encoded in 2 chars each must be 20 charaters long
                throw new CKLicenceException("Key has wrong lenght!");

            for (int i = 0; i < 10; i++)
            {
                bytes[i] = DecodeByte(key[i * 2], key[i * 2 + 1]);
            }

            return bytes;
        }
        String EncodeFormatKey(byte[] bytes) {
            StringBuilder sb = new StringBuilder(30);
            for (int i = 0; i < 10; i++)
            {
                sb.Append(EncodeByteHigh(bytes[i]));
                // The resulting shape is four groups of five characters: b0,b1,b2-high;
                // b2-low,b3,b4; b5,b6,b7-high; b7-low,b8,b9. That makes 23 characters including
                // dashes.
                if ((i == 2) || (i == 7)) sb.Append('-');   // insert '-' between the two characters of the third and eigth byte
                sb.Append(EncodeByteLow(bytes[i]));
                if (i == 4) sb.Append('-');   // insert '-' after fith byte
            }
            return sb.ToString();
        }
        byte DecodeByte(char high, char low) {
            // For example, a high character at index 3 of tableHigh and a low character at index
            // 10 of tableLow give 0x3A.
            return (byte)(DecodeHalfByte(high, tableHigh) << 4 | DecodeHalfByte(low, tableLow));
        }
        byte DecodeHalfByte(char c, char[] table) {
            for (byte i = 0; i < 16; i++)
            {
                if (c == table[i]) return i;
            }

            // Any character absent from its own table throws, including characters that appear
            // only in the other table.
            throw new CKLicenceException("Decode failed, Invalid character");
        }
        char EncodeByteHigh(byte b)
        {
            byte high = (byte)(b >> 4);
            return tableHigh[high];
        }
        char EncodeByteLow(byte b) {
            byte low = (byte)(b & 0x0f);
            return tableLow[low];
        }

        private DateTime __time32_t2DateTime(int t) {
            DateTime epoch =new DateTime(1970,1,1,0, 0, 0);
            return epoch.AddSeconds(t);            
        }

        private uint DateTime2__time32_t(DateTime time) {
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0);
            TimeSpan span = time - epoch;
            // Casts the total seconds to uint, which drops the fractional part of the span.
            return (uint)span.TotalSeconds;           
        }

        UInt16 CalcCRC(byte[] data) {
            // This is a table-driven CRC starting from zero. Each step uses the register's high
            // byte as the table index. The new high byte is the table entry's high byte XOR the
            // old low byte, and the new low byte is the table entry's low byte XOR the data byte.
            // Empty data returns 0, and a UTF-16 name contributes two bytes per character.
            LO_HI now;
            now.lo = 0;                    
            now.hi = 0;         

            UInt32 length = (uint)data.Length;
            for (UInt32 i = 0; i < length; i++) {
                LO_HI tmp;
                tmp.lo = 0;
                tmp.hi = 0;
                tmp.word = CrcTable[now.hi];
                now.hi = (byte) (tmp.hi ^ now.lo);
                now.lo = (byte) (tmp.lo ^ data[i]);                
            }

            return now.word;
        }

        void GenCrcTable(UInt16[] CrcTable) {
            UInt16 polynomial = 
                (1 << 12) |             // x^12
                (1 << 5)  |             // x^5
                1;                      // x^0
            // mask 0x11021

            for (uint octet = 0; octet < 256; octet++)
            {
                UInt16 i, t, temp;

                // Each entry is the register after eight shift steps of octet<<8 from zero. For
                // octet 1 the set bit reaches 0x8000 on the eighth step, so t becomes 0x1021 and
                // CrcTable[1]=0x1021. Entry 0 stays 0.
                temp = (UInt16)(octet << 8); // shl by 8
                t = 0;
                for (i = 0; i < 8; i++)
                {
                    if (((t ^ temp) & 0x8000) != 0)
                    {
                        t = (UInt16)(t << 1 ^ (int)polynomial);
                    }
                    else
                    {
                        t <<= 1; // shl by 1
                    }
                    temp <<= 1; // shl by 1
                }
                CrcTable[octet] = t;
            }
        }
    }
}
