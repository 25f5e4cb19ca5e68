// Stand-in for the meter's bootloader, run with mono on the other end of the virtual serial line:
//   mono MeterStandIn.exe PORT IMAGEFILE [easipat]
// It answers the update protocol for real: V with its version, b keeps the key and starts its own
// RC4 stream, e erases its image to 0xFF, l checks the sum and stores the decrypted sector at the
// next place, Z checks the sector count and writes the image it received to IMAGEFILE.

using System;
using System.IO;
using System.IO.Ports;
using Telbetor.Applications.PAT10Update.Tools;

namespace Telbetor.Applications.PAT10Update.Stubs
{
    static class Program
    {
        const byte ReplyOK = 0x06;
        const byte ReplyEraseOK = 0x11;
        const byte ReplyWrong = 0x20;
        const byte ReplyWrongCRC = 0x21;
        const int SectorSize = 64;
        const int FlashSize = 62 * 2048;

        static SerialPort s_Port;

        static void Main(string[] args)
        {
            string version = args.Length > 2 && args[2] == "easipat" ? "2.01H EASIPAT 5.00" : "2.01H PAT 6.07";
            var image = new byte[FlashSize];
            int stored = 0;
            CodingRc4 rc4 = null;

            s_Port = new SerialPort(args[0], 115200, Parity.None, 8, StopBits.One);
            s_Port.Open();
            Console.WriteLine("meter stand-in (" + version + ") ready on " + args[0]);

            while (true)
            {
                int command = s_Port.ReadByte();
                if (command == 'V')
                {
                    Read(2);
                    s_Port.Write(version + "\r\n");
                }
                else if (command == 'b')
                {
                    var key = new byte[16];
                    Array.Copy(Read(key.Length + 2), key, key.Length);
                    rc4 = new CodingRc4(key);
                    Reply(ReplyOK);
                }
                else if (command == 'e')
                {
                    Read(2);
                    for (int i = 0; i < image.Length; i++)
                    {
                        image[i] = 0xFF;
                    }
                    stored = 0;
                    Reply(ReplyEraseOK);
                }
                else if (command == 'l')
                {
                    byte[] frame = Read(SectorSize + 3 + 2);
                    int sum = 0;
                    for (int i = 0; i < SectorSize; i++)
                    {
                        sum += frame[i];
                    }
                    if (rc4 == null || (stored + 1) * SectorSize > image.Length)
                    {
                        Reply(ReplyWrong);
                    }
                    else if (sum != (frame[SectorSize] << 16 | frame[SectorSize + 1] << 8 | frame[SectorSize + 2]))
                    {
                        Reply(ReplyWrongCRC);
                    }
                    else
                    {
                        for (int i = 0; i < SectorSize; i++)
                        {
                            image[stored * SectorSize + i] = (byte) (frame[i] ^ rc4.Output());
                        }
                        stored++;
                        Reply(ReplyOK);
                    }
                }
                else if (command == 'Z')
                {
                    byte[] frame = Read(4);
                    if ((frame[0] << 8 | frame[1]) == stored)
                    {
                        var received = new byte[stored * SectorSize];
                        Array.Copy(image, received, received.Length);
                        File.WriteAllBytes(args[1], received);
                        Console.WriteLine("received " + stored + " sectors, written to " + args[1]);
                        Reply(ReplyOK);
                    }
                    else
                    {
                        Reply(ReplyWrong);
                    }
                }
                else
                {
                    while (command != '\n')
                    {
                        command = s_Port.ReadByte();
                    }
                    Reply(ReplyWrong);
                }
            }
        }

        static byte[] Read(int count)
        {
            var data = new byte[count];
            for (int done = 0; done < count;)
            {
                done += s_Port.Read(data, done, count - done);
            }
            return data;
        }

        static void Reply(byte code)
        {
            s_Port.Write(new byte[] { code, 13, 10 }, 0, 3);
        }
    }
}
