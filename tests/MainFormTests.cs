using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Telbetor.Applications.PAT10Update.Enums;
using Telbetor.Applications.PAT10Update.Tools;
using Xunit;

namespace Telbetor.Applications.PAT10Update.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own temporary folder.
        /// </summary>
        private readonly string m_Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        /// <summary>One Intel HEX record line with its checksum.</summary>
        private static string Record(int address, int type, params byte[] data)
        {
            byte[] bytes = new[] { (byte) data.Length, (byte) (address >> 8), (byte) address, (byte) type }.Concat(data).ToArray();
            // The checksum is the two's complement of the byte sum: for Record(0x4000, 0, 1, 2, 3)
            // the sum is 0x49, so the checksum is 0xB7.
            int checksum = -bytes.Sum(b => b) & 0xFF;
            return ":" + BitConverter.ToString(bytes).Replace("-", "") + checksum.ToString("X2");
        }

        private string HexFile(params string[] lines)
        {
            string path = Path.Combine(m_Folder, Guid.NewGuid() + ".hex");
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>Runs the meter stand-in on the far end of the line (stubs/line.sh) and the update against it.</summary>
        private string UpdateAgainstMeter(MainForm form, string image, string mode)
        {
            string line = Environment.GetEnvironmentVariable("PAT10_METER_LINE");
            Assert.False(string.IsNullOrEmpty(line), "run the tests through stubs/line.sh");
            var info = new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MeterStandIn.exe")}\" \"{line}\" \"{image}\" {mode}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process meter = Process.Start(info))
            {
                try
                {
                    Assert.Contains("ready", meter.StandardOutput.ReadLine());
                    return form.RunUpdate(MeterType.pat10);
                }
                finally
                {
                    meter.Kill();
                }
            }
        }

        [Fact]
        public void UpdateProgramsTheFileIntoTheMeter()
        {
            byte[] first = Enumerable.Range(0, 100).Select(i => (byte) i).ToArray();
            byte[] second = Enumerable.Range(0, 20).Select(i => (byte) (200 + i)).ToArray();
            string hex = HexFile(Record(0x4000, 0, first), Record(0x4100, 0, second), Record(0, 1));
            // The data end at 0x100 + 20 = 0x114 = 276 bytes, which rounds up to five 64-byte
            // sectors; every untouched byte stays 0xFF.
            byte[] expected = Enumerable.Repeat((byte) 0xFF, 5 * 64).ToArray();
            first.CopyTo(expected, 0);
            second.CopyTo(expected, 0x100);
            string image = Path.Combine(m_Folder, "image.bin");

            using (var form = new MainForm("en"))
            {
                Assert.Null(form.ReadFirmware(hex));
                Assert.Equal("mSuccess_", UpdateAgainstMeter(form, image, ""));
            }

            Assert.Equal(expected, File.ReadAllBytes(image));
        }

        [Fact]
        public void EasipatBootloaderIsRefused()
        {
            using (var form = new MainForm("en"))
            {
                // The easipat version line differs in length from what pat10 expects, so the run
                // stops at the version check.
                Assert.Equal("mDevErr_", UpdateAgainstMeter(form, Path.Combine(m_Folder, "image.bin"), "easipat"));
            }
        }

        [Fact]
        public void DamagedOrOversizedHexFilesAreRefused()
        {
            string good = Record(0x4000, 0, 1, 2, 3);
            // Replacing the checksum 0xB7 with 00 breaks the sum to 256.
            string badChecksum = good.Substring(0, good.Length - 2) + "00";
            using (var form = new MainForm("en"))
            {
                Assert.Equal("mFileError_", form.ReadFirmware(HexFile(badChecksum, Record(0, 1))));
                // 0x0002 << 16 + 0x3000 is EndAdd, one past the flash.
                Assert.Equal("mTooMuch_", form.ReadFirmware(HexFile(good, Record(0, 4, 0, 2), Record(0x3000, 0, 1), Record(0, 1))));
            }
        }

        [Fact]
        public void CodingRc4GivesThePublishedKeystream()
        {
            var rc4 = new CodingRc4(new byte[] { (byte) 'K', (byte) 'e', (byte) 'y' });
            byte[] keystream = Enumerable.Range(0, 10).Select(i => (byte) rc4.Output()).ToArray();
            Assert.Equal("EB9F7781B734CA72A719", BitConverter.ToString(keystream).Replace("-", ""));
        }
    }
}
