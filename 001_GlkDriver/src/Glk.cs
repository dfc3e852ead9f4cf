#region

using System;
using System.Collections;
using System.IO.Ports;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
#if NET40
using System.IO.MemoryMappedFiles;
#endif

#endregion

namespace GlkDriver
{
    public class Glk : IDisposable
    {
        #region consts

        private const byte SOH = 0x01;
        private const byte EOT = 4;
        private const byte ACK = 6;
        private const byte NAK = 21;
        private const byte CAN = 24;
        private const byte C = 67;

        private readonly Queue InputBuffer = new Queue();
        protected SerialPort _Port;

        private volatile bool _CanWrite = true;
        private int _ReadTimeout;
        private readonly byte[] _Inputbuffer = new byte[10];
        private bool _FlowControl;
        private readonly ArrayList EltatorSpecialArray = new ArrayList();
        private bool CaptureEltator;
        private int _LastRevision;
        private bool _OneByteFileIDOnTwoByteFW;
        private uint _curSpeed;
        private string _curPort = "";
        public int _FeatureFlags;


        private ProtocolRev DetectedProtocolRev = ProtocolRev.rev1X;
        public event UploadProgressDelegate OnUploadProgress;

        public bool IsOpen
        {
            get { return _Port != null && _Port.IsOpen; }
        }

        public int Timeout
        {
            get { return _ReadTimeout; }
            set { _ReadTimeout = value; }
        }

        public void FlushInput()
        {
            lock (InputBuffer.SyncRoot)
            {
                InputBuffer.Clear();
            }
        }

        internal Glk()
        {
        }

        #endregion

        #region

        public void Dispose()
        {
            _Port.Dispose();
            _Port = null;
        }

        public void SetBrightness(int brightness)
        {
            SetBrightness(brightness, false);
        }

        public void SetBrightness(int brightness, bool save)
        {
            Write(0xFE);
            if (save)
                Write(152);
            else
                Write(153);
            Write((byte)brightness);
        }

        public void SetRgb(int red, int green, int blue, bool permanent)
        {
            if (permanent)
            {
                Write(0xFE);
                Write(147);
                Write(1);
            }
            Write(0xFE);
            Write(0x82);
            Write((byte)red);
            Write((byte)green);
            Write((byte)blue);
            if (permanent)
            {
                Write(0xFE);
                Write(0x93);
                Write(0);
            }
        }

        public byte[] DownloadFile(UploadType fileType, int fileRef)
        {
            EnableFlowControl = false;
            Timeout = 5000;
            Write(0xFE);
            Write(0xB2);
            if (fileType == UploadType.Font)
            {
                Write(0);
            }
            else
            {
                Write(1);
            }
            Write((byte)(fileRef & 0xff));
            if (ProtocolHelper.Atleast(
                DetectedProtocolRev,
                ProtocolRev.rev81))
            {
                Write((byte)((fileRef >> 8) & 0xff));
            }
            var b1 = (byte)Read();
            var b2 = (byte)Read();
            Read();
            Read();
            int len = b1 | (b2 << 8);
            var stream = new byte[len];

            var last = -1;
            for (var i = 0; i < len; i++)
            {
                var percent = (int)((((float)i) / ((float)len)) * 100);
                if ((percent != last) && (OnUploadProgress != null))
                {
                    OnUploadProgress(percent);
                    last = percent;
                }
                stream[i] = (byte)Read();
            }
            
            return stream;
        }

        public byte[] DownloadFile(FileType type, int reference, bool Xmodem)
        {
            byte[] Result = new byte[1];
            byte[] packet = new byte[128];
            byte PacketID = 1;
            var len = 0;
            var data = new byte[] { 0xfe, 0xdd, 0x85, 0x06, 0x30, 0x00, 0x00, 0x00 };
            data[5] = (byte)(reference & 0xff);
            data[6] = (byte)((reference & 0xff00) >> 8);
            data[7] = (byte)(type);

            Write(data);
            len = Read();
            if (len == NAK)
            {
                var result = Read();
                if (result == -1)
                {
                    return Result;
                }
            }
 
            len = len
                  | (Read() << 8)
                  | (Read() << 16)
                  | (Read() << 24);


            Write(C);
            if ((len % 128) != 0)
            {
                len += 128;
                len >>= 7;
                len <<= 7;
            }

            var Stream = new byte[len];
            var offset = 0;
            var lastpercent = 0;
            while (offset < len)
            {
                try
                {
                    packet = ReceivePacket(PacketID);
                    // A packet answered with NAK is sent again, so it is not kept.
                    if (packet == null)
                        continue;
                    Array.Copy(packet, 0, Stream, offset, packet.Length);
                    offset += 128;
                    PacketID += 1;
                    var percent = (int)((((float)offset) / ((float)len)) * 100);
                    if ((percent != lastpercent) && (OnUploadProgress != null))
                    {
                        OnUploadProgress(percent);
                        lastpercent = percent;
                    }
                }
                catch (TimeoutException)
                {
                }
            }
            var r = -1;
            do
            {
                r = Read();
            } while (r != EOT);
            Write(ACK);
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "bitmap 1.bin"), Stream);
            return Stream;
        }

        public void EEpromUpload(byte[] data)
        {
            Write(0xFE);
            Write(0x90);
            System.Threading.Thread.Sleep(100);
            for(var i = 0 ; i < data.Length ;i++)
            {
                Write(data[i]);
                System.Threading.Thread.Sleep(20);
            }
            Write(0x00);
        }

        public byte[] EEpromDownload()
        {
            var data = new List<byte>();
            Write(0xFE);
            Write(0xD0);

            var s1 = Read();
            data.Add((byte)s1);
            var s2 = Read();
            data.Add((byte)s2);
            var size = s1 << 8 | s2;
            for (var i = 0; i < size; i++)
            {
                data.Add((byte)Read());
            }
            return data.ToArray();
        }

        public void ClearSpace(bool clear)
        {
            Write(0xFE);
            Write(0xAC);
            if (!clear)
            {
                Write(0x00);
            }
            else
            {
                Write(0x01);
            }
        }

        private void QueueInput(byte Value)
        {
            if (CaptureEltator)
                EltatorSpecialArray.Add(Value);

            if (Value == 'F')
                CaptureEltator = true;

            if (Value == '!')
            {
                CaptureEltator = false;
            }

            lock (InputBuffer.SyncRoot)
            {
                InputBuffer.Enqueue(Value);
            }
        }

        private void HandleInput(byte input)
        {
            if (_FlowControl)
            {
                switch (input)
                {
                    case XOFF:
                        _CanWrite = false;
                        break;
                    case 0xfe:
                        _CanWrite = false;
                        break;
                    case 0xff:
                        _CanWrite = true;
                        break;
                    case XON:
                        _CanWrite = true;
                        break;
                    default:
                        QueueInput(input);
                        break;
                }
            }
            else
            {
                QueueInput(input);
            }
        }

        public void ContinueLine(int x, int y)
        {
            Write(0xFE);
            Write((byte)'e');
            Write((byte)x);
            Write((byte)y);
        }

        public void WriteCustomerData(string data)
        {
            var data_b = Encoding.ASCII.GetBytes(data);
            Write(0xFE);
            Write(0x34);
            for (var i = 0; i < 16; i++)
            {
                if (i < data_b.Length)
                {
                    Write(data_b[i]);
                }
                else
                {
                    Write((byte)' ');
                }
            }
        }

        public string ReadCustomerData()
        {
            var data = new byte[16];
            Write(0xFE);
            Write(0x35);
            for (var i = 0; i < 16; i++)
            {
                data[i] = (byte)Read();
            }
            return Encoding.ASCII.GetString(data);
        }

        public int LastRevision
        {
            get { return _LastRevision; }
        }

        public bool ISOneByteFileIDOnTwoByteFW
        {
            get { return _OneByteFileIDOnTwoByteFW; }
        }

        public ProtocolRev DetermineProtocol()
        {
            try
            {
                int rev = GetRevision();
                _LastRevision = rev;
                if (rev < 85)
                {
                    byte module = GetModule();
                    switch (module)
                    {
                        case 0x15:
                        case 0x20:
                        case 0x21:
                        case 0x22:
                        case 0x24:
                            return ProtocolRev.rev1X;
                        default:
                            return ProtocolRev.rev20;
                    }
                }
                if ((rev >= 85) && (rev <= 128))
                    return ProtocolRev.rev20;
                if ((rev >= 129) && (rev <= 131))
                    return ProtocolRev.rev81;
                if ((rev >= 132) && (rev < 133))
                    return ProtocolRev.rev84;
            }
            catch (SerialTimeoutException ex)
            {
                _LastRevision = 85;
                return ProtocolRev.rev20;
            }
            return ProtocolRev.rev85;
        }

        public byte GetModule()
        {
            Write(0xFE);
            Write(0x37);
            return (byte)(Read());
        }

        public byte GetFeatureFlags()
        {
            Write(0xFE);
            Write(0xF5);
            Write("MOun");
            return (byte)(Read());
        }

        public byte GetRevision()
        {
            Write(0xFE);
            Write(0x36);
            return (byte)Read();
        }

        public void DrawRectangle(int x1, int y1, int x2, int y2, Color color)
        {
            Write(0xFE);
            Write((byte)'r');
            if (color == Color.Black)
            {
                Write(0xFF);
            }
            else
            {
                Write(0x00);
            }
            Write((byte)x1);
            Write((byte)y1);
            Write((byte)x2);
            Write((byte)y2);
        }

        public bool UploadFileSystem(byte[] data, bool Xmodem)
        {
            if (Xmodem)
            {
                return UploadFileSystemXmodem(data);
            }
            else
            {
                return UploadFileSystem(data);
            }
        }

        #endregion

        #region Implementation

        private const int XOFF = 0x13;
        private const int XON = 0x11;
        private int CalcCRC(byte[] data)
        {
            var crc = 0;
            for (var i = 0; i < data.Length; i++)
            {
                crc = crc ^ data[i] << 8;
                for (var j = 0; j < 8; j++)
                {
                    if ((crc & 0x8000) != 0)
                    {
                        crc = crc << 1 ^ 0x1021;
                    }
                    else
                    {
                        crc = crc << 1;
                    }
                }
            }
            return crc & 0xFFFF;
        }

        private void SendPacket(byte packet, byte[] data, int index)
        {
            var buffer = new byte[128];
            Write(SOH);
            Write(packet);
            Write((byte)(255 - packet));


            var len = data.Length - index;
            if (len < 128)
            {

                Array.Copy(data, index, buffer, 0, len);
                for (var i = len; i < 128; i++)
                {
                    buffer[i] = 0xff;
                }
            }
            else
            {
                Array.Copy(data, index, buffer, 0, 128);
            }

            Write(buffer);

            for (int i = 0; i < 128; i++)
            {
                if ((i % 16) == 15)
                {
                    Console.WriteLine();
                }
            }



            var CRC = CalcCRC(buffer);
            Write((byte)((CRC & 0xFF00) >> 8));
            Write((byte)(CRC & 0xFF));
        }


        private byte[] ReceivePacket(byte packet)
        {
            var Result = new byte[128];
            var start = (byte)Read();
            var pid = (byte)Read();
            var pidc = (byte)Read();
            var HeaderValid = (start == SOH) && (pid == packet) && (pidc == (255 - packet));
            // The data follows a wrong header too: it is read, so the packet sent again is read
            // in step, and the packet is refused below.
            for (byte i = 0; i < 128; i++)
            {
                Result[i] = (byte)Read();

            }
            var r1 = (byte)Read();
            var r2 = (byte)Read();

            var CRC = CalcCRC(Result);

            if (HeaderValid && (r1 == (byte)((CRC & 0xFF00) >> 8))
                  && (r2 == (byte)(CRC & 0xff)))
            {
                Write(ACK);
            }
            else
            {
                Write(NAK);
                return null;
            }
            return Result;
        }

        private bool UploadFileSystemXmodem(byte[] Data)
        {
            var packetId = (byte)1;
            var offset = 0;

            if ((Data.Length % 128) != 0)
            {
                throw new ArgumentException(@"Must be Multiple of 128 bytes");
            }
            var buffer = new byte[128];
            var data = new byte[] { 0xfe, 0xdb, 0x85, 0x06, 0x30, 0, 0, 0, 0 };
            data[5] = (byte)(Data.Length & 0xff);
            data[6] = (byte)((Data.Length & 0xff00) >> 8);
            data[7] = (byte)((Data.Length & 0xff0000) >> 16);
            Write(data);
            
            var lastpercent = 0;
            while (offset < Data.Length)
            {
                try
                {
                    SendPacket(packetId, Data, offset);
                    var b = Read();
                    if (b == ACK)
                    {
                        offset += 128;
                        packetId += 1;
                        var percent = (int)((((float)offset) / ((float)Data.Length)) * 100);
                        if ((percent != lastpercent) && (OnUploadProgress != null))
                        {
                            OnUploadProgress(percent);
                            lastpercent = percent;
                        }
                    }



                }
                catch (TimeoutException)
                {
                }
            }
            int result;
            do
            {
                Write(EOT);
                result = Read();
            } while (result != ACK);

            return true;
        }

        public bool UploadFileSystem(byte[] data)
        {
            int last = -1;

            EnableFlowControl = false;
            Write(0xFE);
            Write(0xB0);
            var len0 = (byte)(data.Length & 0xff);
            var len1 = (byte)(data.Length >> 8);
            var len2 = (byte)(data.Length >> 16);
            Write(len0);
            Write(len1);
            Write(len2);
            Write(0);
            var ack = (byte)Read();
            if (ack == 1)
            {
                for (var i = 0; i < data.Length; i++)
                {
                    var percent = (int)((((float)i) / ((float)data.Length)) * 100);
                    if ((percent != last) && (OnUploadProgress != null))
                    {
                        OnUploadProgress(percent);
                        last = percent;
                    }
                    Write(data[i]);
                    var resp = (byte)Read();
                    if (resp == data[i])
                    {
                        Write(1);
                    }
                    else
                    {
                        Write(0);
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        private void WriteInt16(int data)
        {
            var c = BitConverter.GetBytes((Int16)data);
            Write(c);
        }

        public void RunScript(int scriptID)
        {
            Write(0xFE);
            Write(0x5D);
            WriteInt16(scriptID);
        }

        public bool UploadFileScript(int scriptID, byte[] data)
        {
            int last = -1;

            EnableFlowControl = false;
            Write(0xFE);
            Write(0x5F);
            WriteInt16(scriptID);
            var len0 = (byte)(data.Length & 0xff);
            var len1 = (byte)(data.Length >> 8);
            var len2 = (byte)(data.Length >> 16);
            Write(len0);
            Write(len1);
            Write(len2);
            Write(0);
            var ack = (byte)Read();
            if (ack == 1)
            {
                for (var i = 0; i < data.Length; i++)
                {
                    var percent = (int)((((float)i) / ((float)data.Length)) * 100);
                    if ((percent != last) && (OnUploadProgress != null))
                    {
                        OnUploadProgress(percent);
                        last = percent;
                    }
                    Write(data[i]);
                    var resp = (byte)Read();
                    if (resp == data[i])
                    {
                        Write(1);
                    }
                    else
                    {
                        Write(0);
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        public byte[] DownloadFileSystem()
        {
            var offset = 0;

            EnableFlowControl = false;
            Timeout = 5000;
            Write(0xFE);
            Write(0x30);
            var b1 = (byte)Read();
            var b2 = (byte)Read();
            var b3 = (byte)Read();
            var b4 = (byte)Read();
            var len = b1 | b2 << 8 | b3 << 16 | b4 << 24;
            var Stream = new byte[len];

            var last = -1;
            for (; offset < len; offset++)
            {
                var percent = (int)((((float)offset) / ((float)len)) * 100);
                if ((percent != last) && (OnUploadProgress != null))
                {
                    OnUploadProgress(percent);
                    last = percent;
                }
                Stream[offset] = (byte)Read();
            }
            return Stream;
        }

        public byte[] DownloadFileSystem(bool Xmodem)
        {
            byte[] Result = new byte[1];
            byte[] packet = new byte[128];
            byte PacketID = 1;
            var len = 0;
            var data = new byte[] { 0xfe, 0xde, 0x85, 0x06, 0x30 };

            Write(data);

            len = Read()
                  | (Read() << 8)
                  | (Read() << 16)
                  | (Read() << 24);
            if (len != 262144)
            {
                return Result;
            }

            var Stream = new byte[len];

            Write(C);
            var offset = 0;
            var lastpercent = 0;
            while (offset < len)
            {
                try
                {
                    packet = ReceivePacket(PacketID);
                    // A packet answered with NAK is sent again, so it is not kept.
                    if (packet == null)
                        continue;
                    Array.Copy(packet, 0, Stream, offset, packet.Length);
                    offset += 128;
                    PacketID += 1;
                    var percent = (int)((((float)offset) / ((float)len)) * 100);
                    if ((percent != lastpercent) && (OnUploadProgress != null))
                    {
                        OnUploadProgress(percent);
                        lastpercent = percent;
                    }
                }
                catch (TimeoutException)
                {
                }
            }
            var r = -1;
            do
            {
                r = Read();
            } while (r != EOT);
            Write(ACK);
            return Stream;
        }

        public void SetAutoScroll(AutoScroll status)
        {
            Write(0xFE);
            switch (status)
            {
                case AutoScroll.Off:
                    {
                        Write(82);
                        break;
                    }
                case AutoScroll.On:
                    {
                        Write(81);
                        break;
                    }
            }
        }

        public void SetBacklight(BacklightStatus backlightStatus, byte duration)
        {
            switch (backlightStatus)
            {
                case BacklightStatus.Off:
                    {
                        Write(0xFE);
                        Write(70);
                        break;
                    }
                case BacklightStatus.On:
                    {
                        Write(0xFE);
                        Write(66);
                        Write(duration);
                        break;
                    }
            }
        }

        public void SetPixel(int x1, int y1)
        {
            Write(0xFE);
            Write(112);
            Write((byte)x1);
            Write((byte)y1);
        }

        public void DrawBitmap(int bitmapID, byte x, byte y)
        {
            Trace.WriteLine("Drawing bitmap");
            Write(0xFE);
            Write(98);
            Write((byte)(bitmapID & 0xff));
            if (ProtocolHelper.Atleast(
                DetectedProtocolRev,
                ProtocolRev.rev81))
            {
                Write((byte)((bitmapID >> 8) & 0xff));
            }
            Write(x);
            Write(y);
        }

        public bool UploadFont(int fontId, Mgf font, bool invert)
        {

            var data = font.GetFontStream(DetectedProtocolRev, invert);
            return Upload(UploadType.Font, fontId, data);
        }

        public bool UploadFont(int fontId, Mgf font)
        {

            return UploadFont(fontId, font, false);
        }

        public void SetCursorPosition(int x, int y)
        {
            Write(0xFE);
            Write(71);
            Write((byte)x);
            Write((byte)y);
        }

        public void SetCursorPositionGFX(int x, int y)
        {
            Write(0xFE);
            Write((byte)'y');
            Write((byte)x);
            Write((byte)y);
        }

        public void SelectFont(int fontID)
        {
            Write(0xFE);
            Write(49);
            Write((byte)(fontID & 0xff));
            if (ProtocolHelper.Atleast(
                DetectedProtocolRev,
                ProtocolRev.rev85))
            {
                Write((byte)((fontID >> 8) & 0xff));
            }
        }

        public void InitBarGraph(int barID, BarType barType, int x1, int y1, int x2, int y2)
        {
            Trace.WriteLine(
              string.Format("SetupBar : BarID = {0} , BarType = {1} , x1:{2} ,y1:{3} , x2:{4}, y2:{5}", barID, (byte)barType, x1, y1, x2, y2));
            if (barID > 15)
            {
                throw new ArgumentException("Value can not be greater then 15", "barID");
            }
            Write(0xFE);
            Write((byte)'g');
            Write((byte)barID);
            Write((byte)barType);

            if (x1 > x2)
            {
                // swap
                var tmp = x1;
                x1 = x2;
                x2 = tmp;
            }
            if (y1 > y2)
            {
                var tmp = y1;
                y1 = y2;
                y2 = tmp;
            }
            Write((byte)x1);
            Write((byte)y1);
            Write((byte)x2);
            Write((byte)y2);
        }

        public void SetBarValue(int barID, byte newValue)
        {
            Write(0xFE);
            Write((byte)'i');
            Write((byte)barID);
            Write(newValue);
        }

        public void Init9SliceBarGraph(int barID, BarType barType, int x1, int y1, int x2, int y2, int foregroundID, int backgroundID)
        {
            Write(0xFE);
            Write((byte)'s');
            Write((byte)barID);
            Write((byte)barType);
            
            if (x1 > x2)
            {
                // swap
                var tmp = x1;
                x1 = x2;
                x2 = tmp;
            }
            if (y1 > y2)
            {
                var tmp = y1;
                y1 = y2;
                y2 = tmp;
            }
            Write((byte)x1);
            Write((byte)y1);
            Write((byte)x2);
            Write((byte)y2);

            WriteInt16(foregroundID);
            WriteInt16(backgroundID);
        }

        public bool EnableFlowControl
        {
            get { return _FlowControl; }
            set
            {
                if (_FlowControl == value)
                    return;
                if (value)
                {
                    Write(0xFE);
                    Write(58);
                    Write(64);
                    Write(128);
                    _FlowControl = true;
                }
                else
                {
                    Write(0xFE);
                    Write(59);
                    _FlowControl = false;
                    _CanWrite = true;
                }
            }
        }

        public void FillRectangle(int x1, int y1, int x2, int y2, Color color)
        {
            Write(0xFE);
            Write((byte)'x');
            if (color == Color.Black)
            {
                Write(0xFF);
            }
            else
            {
                Write(0x00);
            }
            Write((byte)x1);
            Write((byte)y1);
            Write((byte)x2);
            Write((byte)y2);
        }

        public void FillRectangle(int x1, int y1, int w, int h)
        {
            Write(0xFE);
            Write((byte)'x');
            Write((byte)(x1 >> 8));
            Write((byte)x1);
            Write((byte)(y1 >> 8));
            Write((byte)y1);
            Write((byte)(w >> 8));
            Write((byte)w);
            Write((byte)(h >> 8));
            Write((byte)h);
        }

        public void DrawRectangle(int x1, int y1, int w, int h)
        {
            Write(0xFE);
            Write((byte)'r');
            Write((byte)(x1 >> 8));
            Write((byte)x1);
            Write((byte)(y1 >> 8));
            Write((byte)y1);
            Write((byte)(w >> 8));
            Write((byte)w);
            Write((byte)(h >> 8));
            Write((byte)h);
        }

        /// <summary>
        /// Set DrawLine color
        /// </summary>
        /// <param name="color"> Light or Dark color</param>
        /// <remarks></remarks>
        public void SetColor(Color color)
        {
            Write(0xFE);
            Write((byte)'c');
            if (color == Color.Black)
            {
                Write(0xFF);
                return;
            }
            Write(0x00);
        }

        /// <summary>
        /// Draws a line between specified points (The line is draw with the color designated with the SetColor call)
        /// </summary>
        /// <param name="x1">X Offset</param>
        /// <param name="y1">Y Offset</param>
        /// <param name="x2">X Offset</param>
        /// <param name="y2">Y Offset</param>
        public void DrawLine(int x1, int y1, int x2, int y2)
        {
            Write(0xFE);
            Write((byte)'l');
            Write((byte)x1);
            Write((byte)y1);
            Write((byte)x2);
            Write((byte)y2);
        }

        public void DrawLine(int x, int y)
        {
            Write(0xFE);
            Write((byte)'e');
            Write((byte)x);
            Write((byte)y);
        }

        public void ClearDisplay()
        {
            Write(0xFE);
            Write(88);
        }

        public void SetContrast(byte contrast, bool save)
        {
            Write(0xFE);
            if (save)
            {
                Write(0x91);
            }
            else
            {
                Write((byte)'P');
            }
            Write(contrast);
        }

        public void Write(params byte[] value)
        {
            if (_CanWrite == false)
            {
                for (; ; )
                {
                    System.Threading.Thread.Sleep(10);
                    if (_CanWrite == true)
                    {
                        break;
                    }
                }
            }
            Write(value, 0, value.Length);
        }

        public virtual void Write(byte[] value, int offset, int count)
        {
            var x = 0;
            if (_CanWrite == false)
            {
                for (; ; )
                {
                    System.Threading.Thread.Sleep(10);
                    x += 1;
                    if (x == 10)
                    {
                        _CanWrite = true;
                        break;
                    }
                    if (_CanWrite == true)
                    {
                        break;
                    }
                }
            }

            _Port.Write(value, offset, count);
        }

        public void Write(string value)
        {
            Write(Encoding.ASCII.GetBytes(value));
        }

        public void Write(byte value)
        {
            var data = new byte[] { value };
            Write(data);
        }
        public uint CurrentBaud
        {
            get { return _curSpeed; }
        }
        public void Open(string comPort, uint speed)
        {
            Open(comPort, speed, true);
        }

        private void Reopen()
        {
            Open(_curPort, _curSpeed, false);
        }

        public void SetHardwareFlowControl()
        {
        }

        public void SetScriptedTouchButton(byte id, byte x, byte y, byte width, byte height, byte type, int downFileID, int upFileID)
        {
            Write(0xFE);
            Write(142);
            Write(id);
            Write(x);
            Write(y);
            Write(width);
            Write(height);
            WriteInt16(downFileID);
            WriteInt16(upFileID);
        }
        private void DetermineFeatures()
        {
            _OneByteFileIDOnTwoByteFW = false;
            if (_LastRevision >= 0x86)
            {
                _FeatureFlags = GetFeatureFlags();
                if (_FeatureFlags == 0xfd)
                {
                    _OneByteFileIDOnTwoByteFW = true;
                }
            }
        }

        private void Open(string comPort, uint speed, bool saveCurrent)
        {
            if (saveCurrent)
            {
                _curSpeed = speed;
                _curPort = comPort;
            }
            if (_Port != null)
                _Port.Close();
            _Port = new SerialPort(comPort, (int)speed);
            _Port.Handshake = Handshake.None;
            _Port.DataReceived += _Port_DataReceived;
            // ReceivedBytesThreshold keeps its default of 1: Mono throws NotImplementedException on setting it.
            _Port.WriteBufferSize = 16;
            Timeout = 5000;
            _Port.Open();
            EnableFlowControl = false;
            _Port.PinChanged += _Port_PinChanged;
            OnPostOpen();
            var saveTimeout = Timeout;
            Timeout = 750;
            try
            {
                DetectedProtocolRev = DetermineProtocol();
                DetermineFeatures();
                if (_OneByteFileIDOnTwoByteFW)
                {
                    DetectedProtocolRev = ProtocolRev.rev20;
                }
            }
            catch (TimeoutException ex)
            {
            }
            Timeout = saveTimeout;
        }

        protected virtual void OnPostOpen()
        {
        }

        private void _Port_PinChanged(object sender, SerialPinChangedEventArgs e)
        {

        }

        private void _Port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            var port = (SerialPort)sender;
            lock (InputBuffer.SyncRoot)
            {
                var buf = new byte[port.BytesToRead];
                port.Read(buf, 0, buf.Length);
                for (var i = 0; i < buf.Length; i++)
                {
                    HandleInput(buf[i]);
                }
            }
        }

        public void Open(int comPort, uint speed)
        {
            Open("COM" + comPort, speed);
        }

        public void SetFontMetrics(
            int leftMargin,
            int topMargin,
            int xSpace,
            int ySpace,
            int scrollRow,
            bool saveMetrics)
        {
            if (ProtocolHelper.Atleast(
                DetectedProtocolRev,
                ProtocolRev.rev20))
            {
                if (saveMetrics)
                {
                    Write(0xFE);
                    Write(0x93);
                    Write(1);
                }
            }
            Write(0xFE);
            Write(50);
            Write((byte)leftMargin);
            Write((byte)topMargin);
            Write((byte)xSpace);
            Write((byte)ySpace);
            Write((byte)scrollRow);
            if (ProtocolHelper.Atleast(
                DetectedProtocolRev,
                ProtocolRev.rev20))
            {
                if (saveMetrics)
                {
                    Write(0xFE);
                    Write(0x93);
                    Write(0);
                }
            }
        }

        public int GetFunky()
        {
            Write(0xFE);
            Write(0xD4);
            Console.WriteLine(Read());
            Console.WriteLine(Read());
            return 0;
        }

        public void SetBaudRate(int baudRate)
        {
            byte ubaudRate;
            switch (baudRate)
            {
                case 9600:
                    ubaudRate = 0xcf;
                    break;
                case 19200:
                    ubaudRate = 0x67;
                    break;
                case 57600:
                    ubaudRate = 0x22;
                    break;
                case 76800:
                    ubaudRate = 0x19;
                    break;
                case 115200:
                    ubaudRate = 0x10;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("baudRate", "Invalid baudrate");
            }
            Write(0xFE);
            Write(0x39);
            Write(ubaudRate);
            System.Threading.Thread.Sleep(1000);
            _Port.Close();
                _Port.BaudRate = baudRate;
            _curSpeed = (uint)baudRate;
            _Port.Open();
        }

        public virtual int Read()
        {
            var start = DateTime.Now;
            var Result = -1;
            var count = 0;
            while (InputBuffer.Count == 0)
            {
                // Mono's SerialPort never raises DataReceived, so the waiting bytes are taken here.
                if (_Port != null && _Port.IsOpen && _Port.BytesToRead > 0)
                    _Port_DataReceived(_Port, null);
                var span = DateTime.Now.Subtract(start);
                if ((span.TotalMilliseconds > _ReadTimeout)
                      && (_ReadTimeout > 0))
                {
                    throw new SerialTimeoutException();
                }
                count += 1;
                if ((count % 20) == 19)


                    System.Threading.Thread.Sleep(0);
            }
            lock (InputBuffer.SyncRoot)
            {
                var data = InputBuffer.Dequeue();
                Result = (byte)data;
            }
            return Result;
        }

        public void Close()
        {
            _Port.Close();
        }

        private void DumpInput()
        {
            try
            {
                for (; ; )
                {

                }
            }
            catch (SerialTimeoutException ex)
            {
            }
        }
        public bool UploadXmodem(FileType type, int reference, byte[] Data)
        {
            var packetId = (byte)1;
            var offset = 0;
            var data = new byte[] { 0xfe, 0xdc, 0x85, 0x06, 0x30, 0, 0, 0, 0, 0, 0, 0 };
            data[5] = (byte)(reference & 0xff);
            data[6] = (byte)((reference & 0xff00) >> 8);
            data[7] = (byte)(type);

            data[8] = (byte)(Data.Length & 0xff);
            data[9] = (byte)((Data.Length & 0xff00) >> 8);
            data[10] = (byte)((Data.Length & 0xff0000) >> 16);
            Write(data);
            var result = (byte)Read();
            if (result == NAK)
            {
                if (result != C)
                {
                    return false;
                }
            }

            var lastpercent = 0;
            while (offset < Data.Length)
            {
                try
                {
                    SendPacket(packetId, Data, offset);
                    var b = Read();
                    if (b == ACK)
                    {
                        offset += 128;
                        packetId += 1;
                        var percent = (int)((((float)offset) / ((float)Data.Length)) * 100);
                        if ((percent != lastpercent) && (OnUploadProgress != null))
                        {
                            if (percent > 100)
                            {
                                percent = 100;
                            }
                            OnUploadProgress(percent);
                            lastpercent = percent;
                        }
                    }
                }
                catch (TimeoutException ex)
                {
                }
            }
            int r;
            do
            {
                Write(EOT);
                r = Read();
            } while (r != ACK);

            return true;
        }
        public bool Upload(UploadType uploadType, int reference, byte[] data)
        {
            int result = 0;
            EnableFlowControl = false;
            var lastpercent = -1;
            Timeout = 15000;
            Write(0xFE);
            switch (uploadType)
            {
                case UploadType.Script:
                    Write(0x5c);
                    Write((byte)UploadType.Script);
                    break;
                case UploadType.NineSlice:
                    Write(0x5c);
                    Write((byte)UploadType.NineSlice);
                    break;
                case UploadType.Animation:
                    Write(0x5c);
                    Write((byte)UploadType.Animation);
                    break;
                case UploadType.BitmapMask:
                    Write(0x5c);
                    Write((byte)UploadType.BitmapMask);
                    break;
                case UploadType.NineSliceMask:
                    Write(0x5c);
                    Write((byte)UploadType.NineSliceMask);
                    break;
                case UploadType.Font:
                case UploadType.Bitmap:
                    Write((byte)uploadType);
                    break;
            }
            Write((byte)(reference & 0xff));
            if (ProtocolHelper.Atleast(
                DetectedProtocolRev,
                ProtocolRev.rev81))
            {
                Write((byte)((reference >> 8) & 0xff));
            }
            Console.WriteLine("Upload length = {0:x} ({0})", data.Length);
            if (DetectedProtocolRev == ProtocolRev.rev1X)
            {
                result = Read();
                if (result == (reference & 0xff))
                {
                    Write(1);
                }
                else
                {
                    return false;
                }
            }

            var len0 = (byte)(data.Length & 0xff);
            var len1 = (byte)((data.Length >> 8) & 0xff);
            Write(len0);
            if (DetectedProtocolRev == ProtocolRev.rev1X)
            {
                result = Read();
                if (result == len0)
                {
                    Write(1);
                }
                else
                {
                    return false;
                }
            }
            Write(len1);
            if (DetectedProtocolRev == ProtocolRev.rev1X)
            {
                result = Read();
                if (result != len1)
                {
                    return false;
                }
            }
            if (ProtocolHelper.Atleast(
                DetectedProtocolRev,
                ProtocolRev.rev81))
            {
                var len2 = (byte)((data.Length >> 16) & 0xff);
                var len3 = (byte)((data.Length >> 24) & 0xff);
                Write(len2);
                Write(len3);
            }

            result = Read();
         

            if (result == 1)
            {
                for (var i = 0; i < data.Length; i++)
                {
                    var percent = (int)((((float)i) / ((float)data.Length)) * 100);
                    if ((percent != lastpercent) && (OnUploadProgress != null))
                    {
                        OnUploadProgress(percent);
                        lastpercent = percent;
                    }
                    Write(data[i]);
                    result = Read();
                    if (result == data[i])
                    {
                        Write(1);
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        public bool UploadBitmap(int bitmapID, System.Drawing.Bitmap Image)
        {
            var data = GlkImageTools.GetGlkImageStream(Image, DetectedProtocolRev);

            return Upload(UploadType.Bitmap, bitmapID, data);
        }

        public bool UploadBitmap(int bitmapID, System.Drawing.Bitmap Image, bool Xmodem)
        {
            var data = GlkImageTools.GetGlkImageStream(Image, DetectedProtocolRev);

            if (Xmodem)
            {
                return UploadXmodem(FileType.Bitmap, bitmapID, data);
            }

            return Upload(UploadType.Bitmap, bitmapID, data);
        }

        public bool UploadBitmapMask(int bitmapID, System.Drawing.Bitmap Image)
        {
            var data = GlkImageTools.GetGlkImageStream(Image, DetectedProtocolRev);

            return Upload(UploadType.BitmapMask, bitmapID, data);
        }


        public bool UploadBitmapMask(int bitmapID, System.Drawing.Bitmap Image, bool Xmodem)
        {

            var data = GlkImageTools.GetGlkImageStream(Image, DetectedProtocolRev);
            if (Xmodem)
            {
                return UploadXmodem(FileType.BitmapMask, bitmapID, data);
            }
            return Upload(UploadType.BitmapMask, bitmapID, data);
        }


        public bool UploadAnimation(int referenceID, Animation animation)
        {

            var data = animation.GetByteStream(DetectedProtocolRev);
            return Upload(UploadType.Animation, referenceID, data);
        }

        public bool UploadAnimation(int referenceID, Animation animation, bool Xmodem)
        {

            var data = animation.GetByteStream(DetectedProtocolRev);

            if (Xmodem)
            {
                return UploadXmodem(FileType.Animation, referenceID, data);
            }
            return Upload(UploadType.Animation, referenceID, data);
        }

        public bool UploadNineSlice(int referenceID, NineSlice nineslice)
        {

            var data = nineslice.GetByteStream(DetectedProtocolRev);
            return Upload(UploadType.NineSlice, referenceID, data);
        }

        public bool UploadNineSlice(int referenceID, NineSlice nineslice, bool Xmodem)
        {
            var data = nineslice.GetByteStream(DetectedProtocolRev);
            if (Xmodem)
            {
                return UploadXmodem(FileType.NineSlice, referenceID, data);
            }

            return Upload(UploadType.NineSlice, referenceID, data);
        }

        public bool UploadNineSliceMask(int referenceID, NineSlice nineslice)
        {

            var data = nineslice.GetByteStream(DetectedProtocolRev);
            return Upload(UploadType.NineSliceMask, referenceID, data);
        }

        public bool UploadNineSliceMask(int referenceID, NineSlice nineslice, bool Xmodem)
        {
            var data = nineslice.GetByteStream(DetectedProtocolRev);
            if (Xmodem)
            {
                return UploadXmodem(FileType.NineSliceMask, referenceID, data);
            }
            return Upload(UploadType.NineSliceMask, referenceID, data);
        }

        public bool UploadScript(int referenceID, byte[] data)
        {
            return Upload(UploadType.Script, referenceID, data);
        }

        public bool UploadScript(int referenceID, byte[] data, bool Xmodem)
        {
            if (Xmodem)
            {
                return UploadXmodem(FileType.Script, referenceID, data);
            }

            return Upload(UploadType.Script, referenceID, data);
        }

        public void DirectWriteBitmap(int x1, int y1, System.Drawing.Bitmap Image)
        {
            if (DetectedProtocolRev == ProtocolRev.rev1X)
            {
                DirectWriteBitmap(
                    x1,
                    y1,
                    x1 + Image.Width - 1,
                    y1 + Image.Height - 1,
                    GlkImageTools.GetBitStream(Image, ProtocolRev.rev1X));
            }
            else
            {
                DirectWriteBitmap(
                    x1,
                    y1,
                    Image.Width,
                    Image.Height,
                    GlkImageTools.GetBitStream(Image, ProtocolRev.rev20));
            }
        }

        public void DirectWriteBitmap(int x1, int y1, int w, int h, byte[] data)
        {
            Write(0xFE);
            Write(100);
            Write((byte)x1);
            Write((byte)y1);
            Write((byte)w);
            Write((byte)h);
            var offset = 0;
            var packetSize = 16;
            for (var i = 0; i < data.Length / packetSize; i++)
            {
                Write(data, offset, packetSize);
                offset += packetSize;
            }
            if (offset != data.Length)
            {
                Write(data, offset, data.Length - offset);
            }
        }

        public virtual void KickWatchDog()
        {
            Write(0xFE);
            Write(0xFD);
            Write((byte)'M');
            Write((byte)'O');
            Write((byte)'u');
            Write((byte)'n');
            Timeout = 0;
            try
            {
                var h1 = Read();
                var h2 = Read();
                if (h1 != 0xfe)
                {
                    throw new ArgumentException("Watchdog not functioning");
                }
                if (h2 != 0xd4)
                {
                    throw new ArgumentException("Watchdog not functioning");
                }
            }
            finally
            {
                Timeout = 5000;
            }
        }

        public void PurgeMemory()
        {
            Write(0xFE);
            Write((byte)'!');
            Write((byte)'Y');
            Write((byte)'!');
        }

        public enum ChartDirection
        {
            UpLeft = 0,
            UpRight = 4,
            RightTop = 1,
            RightBottom = 5,
            DownRight = 2,
            DownLeft = 6,
            LeftBottom = 3,
            LeftTop = 7
        }

        public enum ChartStyle
        {
            Bar = 0,
            Line = 1,
            Step = 2,
            Box = 3,
            NineSlice = 4
        }
        public void DrawCircle(byte x, byte y, byte radius)
        {
            Write(0xFE);
            Write((byte)'{');
            Write(x);
            Write(y);
            Write(radius);
        }

        public void DrawFilledCircle(byte x, byte y, byte radius)
        {
            Write(0xFE);
            Write((byte)'|');
            Write(x);
            Write(y);
            Write(radius);
        }

        public void DrawRoundedRectangle(int x1, int y1, int w, int h, int radius)
        {
            Write(0xFE);
            Write(0x7F);
            Write((byte)(x1 >> 8));
            Write((byte)x1);
            Write((byte)(y1 >> 8));
            Write((byte)y1);
            Write((byte)(w >> 8));
            Write((byte)w);
            Write((byte)(h >> 8));
            Write((byte)h);
            Write((byte)(radius >> 8));
            Write((byte)radius);
        }

        public void DrawFilledRoundedRectangle(int x1, int y1, int w, int h, int radius)
        {
            Write(0xFE);
            Write(0x80);
            Write((byte)(x1 >> 8));
            Write((byte)x1);
            Write((byte)(y1 >> 8));
            Write((byte)y1);
            Write((byte)(w >> 8));
            Write((byte)w);
            Write((byte)(h >> 8));
            Write((byte)h);
            Write((byte)(radius >> 8));
            Write((byte)radius);
        }

        public void InitializeStripChart(int id, ChartDirection direction, ChartStyle style, byte x0, byte y0, byte x1, byte y1,
          int min, int max, byte step, int fileID)
        {
            Write(0xFE);
            Write((byte)'n');
            Write((byte)id);
            Write(x0);
            Write(y0);
            Write(x1);
            Write(y1);
            WriteInt16(min);
            WriteInt16(max);
            Write(step);
            var direction_style = ((byte)direction << 5) | ((byte)style);
            Write((byte)direction_style);
            WriteInt16(fileID);
        }
        public void ShiftStripChart(byte id, byte value)
        {
            Write(0xFE);
            Write(0x6F);
            Write(id);
            Write(value);
        }

        public void DrawFilledRoundedRectangle(byte x1, byte y1, byte x2, byte y2, byte radius)
        {
            Write(0xFE);
            Write(0x81);
            Write(x1);
            Write(y1);
            Write(x2);
            Write(y2);
            Write(radius);
        }

        public void DrawElipse(byte x, byte y, byte xradius, byte yradius)
        {
            Write(0xFE);
            Write(125);
            Write(x);
            Write(y);
            Write(xradius);
            Write(yradius);
        }

        public void DrawFilledElipse(byte x, byte y, byte xradius, byte yradius)
        {
            Write(0xFE);
            Write(0x7F);
            Write(x);
            Write(y);
            Write(xradius);
            Write(yradius);
        }

        public void DefineLabel(byte ID, byte x0, byte y0, byte x1, byte y1, byte vertAlign, byte HorAlign, byte fontID, byte background, byte space)
        {
            Write(0xFE,0x2d);
            Write((byte)(ID & 0xff));
            if (ProtocolHelper.Atleast(
        DetectedProtocolRev,
        ProtocolRev.rev85))
            {
                Write((byte)((ID >> 8) & 0xff));
            }
            Write(x0);
            Write(y0);
            Write(x1);
            Write(y1);
            Write(vertAlign);
            Write(HorAlign);
            Write(fontID);
            Write(background);
            Write(space);
        }

        public void UpdateLabel(byte ID, string text)
        {
            Write(0xfe, 0x2e, ID);
            var data_text = Encoding.ASCII.GetBytes(text);
            Write(data_text);
            Write(0x00);
        }

        public void ScrollScreen(byte x0, byte y0, byte x1, byte y1, int moveX, int moveY)
        {
            Write(0xFE, 0x59, x0, y0, x1, y1);
            WriteInt16(moveX);
            WriteInt16(moveY);
        }

        public void SetTextWindow(byte ID, byte x0, byte y0, byte x1, byte y1, byte fontid, byte charspacing, byte linespaceing, byte scroll_limit)
        {
            Write(0xFE, 0x2b);
            Write((byte)(ID & 0xff));
            if (ProtocolHelper.Atleast(
        DetectedProtocolRev,
        ProtocolRev.rev85))
            {
                Write((byte)((ID >> 8) & 0xff));
            }
            Write(x0);
            Write(y0);
            Write(x1);
            Write(y1);
            Write(fontid);
            Write(charspacing);
            Write(linespaceing);
            Write(scroll_limit);
        }

        public void UseTextWindow(byte ID)
        {
            Write(0xfe, 0x2a, ID);
        }

        public void ClearTextWindow(byte ID)
        {
            Write(0xfe, 0x2c, ID);
        }

        public void Draw9SliceBmp(int ID, byte x0, byte y0, byte x1, byte y1)
        {
            Write(0xFE, 0x5b);
            WriteInt16(ID);
            Write(x0);
            Write(y0);
            Write(x1);
            Write(y1);
        }
        public void Echo(int length, byte[] data)
        {
            Write(0xFE, 0xff);
            for (var i = 0; i < length; i++)
            {
                Write(data[i]);
            }
        }

        public void Delay(int delayinms)
        {
            Write(0xFE, 0x33);
            WriteInt16(delayinms);
        }
        public void WriteScratchPad(int address, int length, byte[] data)
        {
            Write(0xFE, 0xCC);
            WriteInt16(address);
            WriteInt16(length);
            for (var i = 0; i < length; i++)
            {
                Write(data[i]);
            }
        }

        public byte[] ReadScratchPad(int address, int length)
        {
            var r = new byte[length];
            Write(0xFE, 0xCD);
            WriteInt16(address);
            WriteInt16(length);
            for (var i = 0; i < length; i++)
            {
                r[i] = (byte)Read();
            }

            return r;
        }
        public void DisplayAnimation(byte refID, byte x, byte y, int fileID)

        {
            Write(0xFE, 0xc1);
            if (ProtocolHelper.Equals(DetectedProtocolRev,
        ProtocolRev.rev84))
            {
                Write((byte)(fileID & 0xff));
            }
            else
            {
                Write(refID);
                WriteInt16(fileID);
            }
            Write(x);
            Write(y);
        }

        public void SetAnimationFrame(byte refID, byte frame)
        {
            Write(0xFE, 0xc5, refID, frame);
        }

        public void StartAnimation(byte refID)
        {
            Write(0xFE, 0xc2, refID, 0x01);
        }

        public void StopAnimation(byte refID)
        {
            Write(0xFE, 0xc2, refID, 0x00);
        }

        public void StopAllAnimations()
        {
            Write(0xFE, 0xc6);
        }

        public void DeleteAnimation(byte refID)
        {
            Write(0xFE, 0xc7, refID);
        }

        public byte GetAnimationFrame(byte refID)
        {
            Write(0xFE, 0xc4, refID);
            return (byte)Read();
        }

        public void DeletASlider(byte sliderID)
        {
            Write(0xFE, 0xBD, sliderID);
        }

        public void DeleteAllSliders()
        {
            Write(0xFE, 0xBE);
        }
        public void SetDefaultBuzzerBeep(int freq, int duration)
        {
            Write(0xFE, 0xBD);
            WriteInt16(freq);
            WriteInt16(duration);
        }

        #endregion
    }
}
