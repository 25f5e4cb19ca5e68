/*
 * Updates a meter's firmware over a serial line. The Start button decodes an Intel HEX file into a
 * flash image on the UI thread, then a BackgroundWorker probes the serial ports for the meter,
 * checks its version answer and sends the image sector by sector. ReadFirmware must succeed first,
 * because it fills m_FlashBuffer and m_SectorCount, which Flash reads on the worker. The worker
 * reaches the UI only through ReportProgress, with either a message text or a bare percentage. It
 * returns the name of a resource message, which RunWorkerCompleted shows.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Telbetor.Applications.PAT10Update.Enums;
using Telbetor.Applications.PAT10Update.Properties;
using Telbetor.Applications.PAT10Update.Tools;

#endregion

namespace Telbetor.Applications.PAT10Update
{
    public class MainForm : Form
    {
        #region Fields

        private const int BaudRate = 115200;
        /// <summary>
        /// VersionTimeout is spent on each port in turn while probing, and EraseTimeout covers only
        /// the reply to the e frame. ReplyTimeout covers the handshake, each sector and the closing
        /// frame.
        /// </summary>
        private const int VersionTimeout = 500;
        private const int EraseTimeout = 10000;
        private const int ReplyTimeout = 2000;
        private const int MaxResends = 3;
        /// <summary>
        /// Length of the random session key, which the b frame carries at offsets 1 to 16.
        /// </summary>
        private const int KeyLength = 16;

        private PictureBox m_PictureBoxLogo;
        private PictureBox m_PictureBoxMeter;
        private TextBox m_TextBoxMessages;
        private ProgressBar m_ProgressBar;
        private Button m_ButtonStart;
        private Button m_ButtonExit;
        private BackgroundWorker m_Worker;

        private readonly string m_Language;
        /// <summary>
        /// Set together with m_SectorCount only by a successful ReadFirmware; a failed read leaves
        /// the previous pair in place.
        /// </summary>
        private byte[] m_FlashBuffer;
        private int m_SectorCount;

        #endregion

        #region Constructors

        public MainForm(string language)
        {
            m_Language = language;
            // InitializeComponent creates the buttons and text box that the next lines fill, so it
            // must come first; m_Language is set before it so every lookup uses that language.
            InitializeComponent();
            m_ButtonStart.Text = ResourceGetString("bStart_");
            m_ButtonExit.Text = ResourceGetString("bExit_");
            AddMessage(ResourceGetString("mBeforeStart_"));
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Decodes an Intel HEX file into the flash buffer. Returns null on success, else the name
        /// of the message that tells what is wrong.
        /// </summary>
        internal string ReadFirmware(string path)
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(path);
            }
            catch (Exception)
            {
                return "mFileOpenErr_";
            }

            var buffer = new byte[(int) BufferSizes.FlashBufferSize];
            // Bytes that no record writes keep FlashAdresses.DefaultValue, so gaps between records
            // and the tail of the last sector are sent as that value.
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = (byte) FlashAdresses.DefaultValue;
            }

            // baseAddress is the upper address part from the last type 2 or 4 record and is added
            // to every later data record; end is one past the highest buffer index written.
            uint baseAddress = 0;
            int end = 0;
            foreach (string text in lines)
            {
                string line = text.Trim();
                // Skipping blank lines matters because ParseRecord reads line[0] before it checks
                // the length.
                if (line.Length == 0)
                {
                    continue;
                }

                byte[] record = ParseRecord(line);
                if (record == null)
                {
                    return "mFileError_";
                }

                // A parsed record is count, address high, address low, type, data, checksum, so
                // the type is record[3] and the data start at record[4].
                int type = record[3];
                // An end-of-file record stops reading; any later lines are ignored, even damaged
                // ones.
                if (type == 1)
                {
                    break;
                }

                if (type == 2 || type == 4)
                {
                    if (record[0] != 2)
                    {
                        return "mFileError_";
                    }

                    // Type 2 shifts the 16-bit value by 4 and type 4 by 16, so data 12 34 give
                    // 0x12340 or 0x12340000.
                    baseAddress = (uint) ((record[4] << 8) | record[5]) << (type == 2 ? 4 : 16);
                    continue;
                }

                // Other types, such as start-address records, are skipped.
                if (type != 0)
                {
                    continue;
                }

                uint address = baseAddress + (uint) ((record[1] << 8) | record[2]);
                for (int i = 0; i < record[0]; i++, address++)
                {
                    // Each byte is checked on its own, so a record that starts inside the range
                    // but runs past EndAdd is refused too.
                    if (address < (uint) FlashAdresses.BeginAdd || address >= (uint) FlashAdresses.EndAdd)
                    {
                        return "mTooMuch_";
                    }

                    int index = (int) (address - (uint) FlashAdresses.BeginAdd);
                    buffer[index] = record[4 + i];
                    end = Math.Max(end, index + 1);
                }
            }

            // A file with no data bytes at all, such as one holding only an end record, is
            // refused.
            if (end == 0)
            {
                return "mFileError_";
            }

            m_FlashBuffer = buffer;
            // Rounds the used length up to whole sectors: with sector size S, end = S gives one
            // sector and end = S + 1 gives two.
            m_SectorCount = (end + (int) FlashAdresses.SectorSize - 1) / (int) FlashAdresses.SectorSize;
            return null;
        }

        /// <summary>
        /// Finds the meter on the serial ports and programs the flash buffer into it. Runs on the
        /// worker; returns the name of the closing message.
        /// </summary>
        internal string RunUpdate(MeterType meterType)
        {
            // Report hands the text to ReportProgress, so these lines reach the text box on the UI
            // thread while this runs on the worker.
            Report("mSearching_");
            string[] portNames = SerialPort.GetPortNames();
            if (portNames.Length == 0)
            {
                return "mNotFound_";
            }

            // mDongleOK_ only means some port exists; no meter has answered yet.
            Report("mDongleOK_");
            Report("mWaitingForDevice_");
            Report("mSwitch_");

            string version;
            // FindMeter blocks until a port answers or a break-off is asked for. The port it
            // returns is open, and the finally below closes it.
            SerialPort port = FindMeter(portNames, out version);
            if (port == null)
            {
                return "mBreak_";
            }

            try
            {
                // The enum's order is fixed: every type from easipat2 on has the longer answer.
                var versionLength = meterType >= MeterType.easipat2 ? CommandRXLength.VEasiPat : CommandRXLength.VPat;
                // The version text still holds the line end that ReadVersion stopped at. Its whole
                // length must match the answer length of the selected meter family, so the other
                // family gives mDevErr_.
                if (version.Length != (int) versionLength)
                {
                    return "mDevErr_";
                }

                Report("mFound_", version.TrimEnd((char) UartConst.CR, (char) UartConst.LF));
                return Flash(port);
            }
            catch (OperationCanceledException)
            {
                return "mBreak_";
            }
            catch (TimeoutException)
            {
                // TimeoutException comes from a serial read that waited longer than the port's
                // ReadTimeout.
                return "mNoResponse_";
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidOperationException || ex is UnauthorizedAccessException)
            {
                return "mCommErr_";
            }
            finally
            {
                port.Close();
            }
        }

        #endregion

        #region Event Handler

        private void ButtonStart_Click(object sender, EventArgs e)
        {
            // mMeterType is parsed without regard to case; a name that is not a MeterType member
            // makes Enum.Parse throw.
            var meterType = (MeterType) Enum.Parse(typeof (MeterType), Resources.mMeterType, true);
            string fileName = MeterFileNames.GetName(meterType);
            if (fileName.Length == 0)
            {
                ShowResult("mFileError_");
                return;
            }

            // The firmware is looked for beside the executable first; the user picks a file only
            // when it is missing there.
            string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), fileName);
            if (!File.Exists(path))
            {
                using (var dialog = new OpenFileDialog())
                {
                    dialog.Title = ResourceGetString("mChooseFile_");
                    dialog.Filter = "*.hex|*.hex";
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    path = dialog.FileName;
                }
            }

            AddMessage(ResourceGetString("mFileOpen_") + path);
            // Decoding on the UI thread before the worker starts lets a bad file be reported
            // without touching any port.
            string error = ReadFirmware(path);
            if (error != null)
            {
                ShowResult(error);
                return;
            }

            // Start stays disabled until RunWorkerCompleted, because RunWorkerAsync throws
            // InvalidOperationException while the worker is busy.
            m_ButtonStart.Enabled = false;
            m_ProgressBar.Value = 0;
            m_Worker.RunWorkerAsync(meterType);
        }

        private void ButtonExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // During an update the window stays; Yes breaks the update off after the frame under way.
            if (!m_Worker.IsBusy)
            {
                return;
            }

            // Cancel is set even after Yes, so the form stays open after the break-off and must be
            // closed again.
            e.Cancel = true;
            if (MessageBox.Show(this, ResourceGetString("mSure_"), ResourceGetString("mWarning_"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // CancelAsync only sets CancellationPending, which FindMeter and Command read.
                m_Worker.CancelAsync();
            }
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = RunUpdate((MeterType) e.Argument);
        }

        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Flash reports bare percentages and Report sends texts with percentage 0, so a null
            // UserState marks a progress step.
            if (e.UserState == null)
            {
                m_ProgressBar.Value = e.ProgressPercentage;
            }
            else
            {
                AddMessage((string) e.UserState);
            }
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_ButtonStart.Enabled = true;
            ShowResult((string) e.Result);
        }

        #endregion

        #region Private Methods

        private string ResourceGetString(string objectName)
        {
            return StartupForm.ResourceGetString(objectName, m_Language);
        }

        private void AddMessage(string text)
        {
            m_TextBoxMessages.AppendText(text + Environment.NewLine);
        }

        private void Report(string objectName, string detail = "")
        {
            // The lookup runs on the worker, and the text travels as the user state.
            m_Worker.ReportProgress(0, ResourceGetString(objectName) + detail);
        }

        private void ShowResult(string objectName)
        {
            string text = ResourceGetString(objectName);
            AddMessage(text);
            // Success gets an information box, a break-off only its text box line, and every other
            // name an error box.
            if (objectName == "mSuccess_")
            {
                MessageBox.Show(this, text, ResourceGetString("mInfo_"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (objectName != "mBreak_")
            {
                MessageBox.Show(this, text, ResourceGetString("mError_"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the bytes of one record line, or null when it isn't ':' and hex digits or its
        /// length or checksum is wrong.
        /// </summary>
        private static byte[] ParseRecord(string line)
        {
            // The shortest record is ':' plus five bytes (count, two address bytes, type,
            // checksum) as ten hex digits, which makes 11 characters. An even length would leave
            // half a byte.
            if (line[0] != ':' || line.Length < 11 || line.Length % 2 == 0)
            {
                return null;
            }

            var record = new byte[(line.Length - 1) / 2];
            int sum = 0;
            for (int i = 0; i < record.Length; i++)
            {
                if (!byte.TryParse(line.Substring(1 + 2 * i, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out record[i]))
                {
                    return null;
                }

                sum += record[i];
            }

            // The count byte must match the data length, and all bytes including the checksum must
            // add to a multiple of 256; for example, 03 40 00 00 01 02 03 B7 sums to 0x100.
            return record.Length == record[0] + 5 && (sum & 0xFF) == 0 ? record : null;
        }

        /// <summary>
        /// Polls every port with V until one answers; returns it open, or null when broken off.
        /// </summary>
        private SerialPort FindMeter(string[] portNames, out string version)
        {
            // Walks the port list again and again; with no meter attached, only a break-off ends
            // the loop.
            while (true)
            {
                foreach (string portName in portNames)
                {
                    // The break-off is checked once per port, so it takes effect when the probe
                    // under way ends.
                    if (m_Worker.CancellationPending)
                    {
                        version = null;
                        return null;
                    }

                    var port = new SerialPort(portName, BaudRate, Parity.None, 8, StopBits.One);
                    try
                    {
                        port.Open();
                        // Stale input would otherwise be read as part of the version answer.
                        port.DiscardInBuffer();
                        port.ReadTimeout = VersionTimeout;
                        byte[] frame = NewFrame('V', CommandTXLength.V);
                        port.Write(frame, 0, frame.Length);
                        // Any exception counts as no meter on this port, whether the port cannot
                        // open, the write fails or no byte arrives within VersionTimeout. The port
                        // is closed and the next one is tried.
                        version = ReadVersion(port);
                        return port;
                    }
                    catch (Exception)
                    {
                        port.Close();
                    }
                }
            }
        }

        private static string ReadVersion(SerialPort port)
        {
            var answer = new StringBuilder();
            do
            {
                // Reads up to and including LF, or until UartRXBufferSize characters have arrived.
                // The timeout applies to each byte, not to the whole answer.
                answer.Append((char) port.ReadByte());
            }
            while (answer[answer.Length - 1] != (char) UartConst.LF && answer.Length < (int) BufferSizes.UartRXBufferSize);

            return answer.ToString();
        }

        private string Flash(SerialPort port)
        {
            // A fresh key for each update is sent in the b frame and seeds the RC4 stream that
            // encodes the sectors.
            var key = new byte[KeyLength];
            using (var random = new RNGCryptoServiceProvider())
            {
                random.GetBytes(key);
            }

            byte[] frame = NewFrame('b', CommandTXLength.b);
            key.CopyTo(frame, 1);
            // The handshake, erase and closing frames must each answer with their own code;
            // anything else ends as mFlashFail_.
            if (Command(port, frame, CommandRXLength.b, ReplyTimeout) != (byte) UartConst.ReplyOK)
            {
                return "mFlashFail_";
            }

            // One stream serves the whole file; a resent frame is not encoded again.
            var rc4 = new CodingRc4(key);

            Report("mErasing_");
            if (Command(port, NewFrame('e', CommandTXLength.e), CommandRXLength.e, EraseTimeout) != (byte) UartConst.ReplyEraseOK)
            {
                return "mFlashFail_";
            }

            Report("mFlashing_");
            int sectorSize = (int) FlashAdresses.SectorSize;
            for (int sector = 0; sector < m_SectorCount; sector++)
            {
                // An l frame holds the command, sectorSize encoded bytes, three sum bytes and CR
                // LF, so CommandTXLength.l must equal sectorSize + 6.
                frame = NewFrame('l', CommandTXLength.l);
                int sum = 0;
                for (int i = 1; i <= sectorSize; i++)
                {
                    // The keystream advances sectorSize bytes per sector, so sectors must be
                    // decoded in the order they are sent.
                    frame[i] = (byte) (m_FlashBuffer[sector * sectorSize + i - 1] ^ rc4.Output());
                    sum += frame[i];
                }

                // The sum of the encoded bytes goes out high byte first in three bytes; 64 bytes
                // of 0xFF sum to 16320 = 0x003FC0 and give 00 3F C0.
                frame[sectorSize + 1] = (byte) (sum >> 16);
                frame[sectorSize + 2] = (byte) (sum >> 8);
                frame[sectorSize + 3] = (byte) sum;

                byte reply = Command(port, frame, CommandRXLength.l, ReplyTimeout);
                // Only ReplyWrongCRC causes a resend, and it resends the very same bytes; with
                // MaxResends 3, a sector goes out at most four times.
                for (int resend = 0; reply == (byte) UartConst.ReplyWrongCRC && resend < MaxResends; resend++)
                {
                    reply = Command(port, frame, CommandRXLength.l, ReplyTimeout);
                }

                if (reply != (byte) UartConst.ReplyOK)
                {
                    return "mFlashFail_";
                }

                // With 5 sectors, the steps are 20, 40, 60, 80 and 100.
                m_Worker.ReportProgress((sector + 1) * 100 / m_SectorCount);
            }

            frame = NewFrame('Z', CommandTXLength.Z);
            // The sector count goes high byte first, so 5 sectors give 00 05.
            frame[1] = (byte) (m_SectorCount >> 8);
            frame[2] = (byte) m_SectorCount;
            return Command(port, frame, CommandRXLength.Z, ReplyTimeout) == (byte) UartConst.ReplyOK ? "mSuccess_" : "mFlashFail_";
        }

        /// <summary>
        /// Sends a frame and returns the reply code of the answer; a break-off stops before the frame.
        /// </summary>
        private byte Command(SerialPort port, byte[] frame, CommandRXLength answerLength, int timeout)
        {
            // Checked before the write, so no frame is left unanswered; RunUpdate turns this
            // exception into mBreak_.
            if (m_Worker.CancellationPending)
            {
                throw new OperationCanceledException();
            }

            port.ReadTimeout = timeout;
            port.Write(frame, 0, frame.Length);
            var answer = new byte[(int) answerLength];
            // Read may return fewer bytes than asked for, so the loop continues until the whole
            // answer has arrived, and each wait is bounded by the timeout.
            for (int count = 0; count < answer.Length;)
            {
                count += port.Read(answer, count, answer.Length - count);
            }

            // Only the reply code is used; the rest is read so that it cannot be taken as part of
            // the next answer.
            return answer[0];
        }

        private static byte[] NewFrame(char command, CommandTXLength length)
        {
            var frame = new byte[(int) length];
            frame[0] = (byte) command;
            frame[frame.Length - 2] = (byte) UartConst.CR;
            frame[frame.Length - 1] = (byte) UartConst.LF;
            return frame;
        }

        #endregion

        #region Designer

        /// <summary>
        /// WorkerReportsProgress and WorkerSupportsCancellation must stay true, because without
        /// them ReportProgress and CancelAsync throw InvalidOperationException.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_PictureBoxLogo = new PictureBox();
            this.m_PictureBoxMeter = new PictureBox();
            this.m_TextBoxMessages = new TextBox();
            this.m_ProgressBar = new ProgressBar();
            this.m_ButtonStart = new Button();
            this.m_ButtonExit = new Button();
            this.m_Worker = new BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize) (this.m_PictureBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.m_PictureBoxMeter)).BeginInit();
            this.SuspendLayout();
            // 
            // m_PictureBoxLogo
            // 
            this.m_PictureBoxLogo.Image = Resources.Telbetor_Logo_with_shadow_300x115;
            this.m_PictureBoxLogo.Location = new Point(12, 12);
            this.m_PictureBoxLogo.Name = "m_PictureBoxLogo";
            this.m_PictureBoxLogo.Size = new Size(300, 115);
            this.m_PictureBoxLogo.TabStop = false;
            // 
            // m_PictureBoxMeter
            // 
            this.m_PictureBoxMeter.Image = Resources.MIC2501_small;
            this.m_PictureBoxMeter.Location = new Point(354, 12);
            this.m_PictureBoxMeter.Name = "m_PictureBoxMeter";
            this.m_PictureBoxMeter.Size = new Size(100, 115);
            this.m_PictureBoxMeter.TabStop = false;
            // 
            // m_TextBoxMessages
            // 
            this.m_TextBoxMessages.Location = new Point(12, 139);
            this.m_TextBoxMessages.Multiline = true;
            this.m_TextBoxMessages.Name = "m_TextBoxMessages";
            this.m_TextBoxMessages.ReadOnly = true;
            this.m_TextBoxMessages.ScrollBars = ScrollBars.Vertical;
            this.m_TextBoxMessages.Size = new Size(442, 200);
            this.m_TextBoxMessages.TabIndex = 2;
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.Location = new Point(12, 349);
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.Size = new Size(442, 23);
            // 
            // m_ButtonStart
            // 
            this.m_ButtonStart.Location = new Point(12, 387);
            this.m_ButtonStart.Name = "m_ButtonStart";
            this.m_ButtonStart.Size = new Size(114, 29);
            this.m_ButtonStart.TabIndex = 0;
            this.m_ButtonStart.UseVisualStyleBackColor = true;
            this.m_ButtonStart.Click += new EventHandler(this.ButtonStart_Click);
            // 
            // m_ButtonExit
            // 
            this.m_ButtonExit.Location = new Point(340, 387);
            this.m_ButtonExit.Name = "m_ButtonExit";
            this.m_ButtonExit.Size = new Size(114, 29);
            this.m_ButtonExit.TabIndex = 1;
            this.m_ButtonExit.UseVisualStyleBackColor = true;
            this.m_ButtonExit.Click += new EventHandler(this.ButtonExit_Click);
            // 
            // m_Worker
            // 
            this.m_Worker.WorkerReportsProgress = true;
            this.m_Worker.WorkerSupportsCancellation = true;
            this.m_Worker.DoWork += new DoWorkEventHandler(this.Worker_DoWork);
            this.m_Worker.ProgressChanged += new ProgressChangedEventHandler(this.Worker_ProgressChanged);
            this.m_Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(474, 432);
            this.Controls.Add(this.m_PictureBoxLogo);
            this.Controls.Add(this.m_PictureBoxMeter);
            this.Controls.Add(this.m_TextBoxMessages);
            this.Controls.Add(this.m_ProgressBar);
            this.Controls.Add(this.m_ButtonStart);
            this.Controls.Add(this.m_ButtonExit);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = Resources.MIC2501_128_128;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = Resources.mMeterType;
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize) (this.m_PictureBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.m_PictureBoxMeter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
