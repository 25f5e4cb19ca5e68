/*
 * Groups the program's fixed numbers as enums: buffer sizes, a flash address window, UART reply
 * and line-end bytes, per-command receive and transmit lengths, and meter kinds; casting a member
 * yields its number.
 */
namespace Telbetor.Applications.PAT10Update
{
    namespace Enums
    {
        public enum BufferSizes : uint
        {
            UartTXBufferSize      = 600,
            UartRXBufferSize      = 20,
            /// <summary>
            /// Evaluates to 130000 bytes, which is more than Size (126976).
            /// </summary>
            FlashBufferSize       = 65 * 2000,
            CipherBufferSize = 256
        }            

        public enum FlashAdresses : uint
        {
            DefaultValue = 255,
            BeginAdd      = 8 * 2048,
            EndAdd        = 70 * 2048,
            /// <summary>
            /// Equals EndAdd minus BeginAdd: 70*2048 - 8*2048 = 62*2048 = 126976.
            /// </summary>
            Size          = 62 * 2048,
            SectorSize    = 64
        }        

        public enum UartConst : byte
        {
            ReplyOK          = 0x06,
            ReplyEraseOK     = 0x11,
            ReplyWrong       = 0x20,
            ReplyWrongCRC    = 0x21,
            LF               = 10,
            CR               = 13
        }                

        public enum CommandRXLength : uint
        {
            e    = 3,
            l    = 3,
            VPat = 16, // Wersja 2.01H, Bootloader Pat1 ver.6.07
            VEasiPat = 20, // wersja 2.01H, bootloader Easipat ver. 5.00 
            Z    = 3,
            b    = 3
        }

        public enum CommandTXLength : uint
        {
            e = 3,
            l = 64 + 3 + 3, // data + CRC + Cmd size
            V = 3,
            Z = 5,
            b = 3 + 16
        }

        public enum MeterType
        {
            // NOTE: Do not change the order because there is depending software for this file!
            none,
            pat1,
            pat2,
            pat2e,
            pat10,
            easipat2,
            easipat10,
        }
    }
}
