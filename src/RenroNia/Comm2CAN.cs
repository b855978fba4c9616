/*
 * Drives a serial link to a serial-to-CAN adapter: it sends short ASCII commands framed by
 * START_CODE and a carriage return, and turns the adapter's text replies into fields of one shared
 * data struct. SensorReceive runs on the port's event thread and queues AddReceive onto the parent
 * form's thread. There AddReceive gathers bytes into frames and hands each complete frame to
 * ParseRxData, or to ParseRxData_LegacyDevice once SetLegacyDevice has flagged a legacy adapter.
 * Both parsers update m_comm2can_DataStruct, and PacketReceiveEvent then passes subscribers the
 * reply's command code together with that struct. OpenCommPort must run before any request, since
 * it configures the port and subscribes the receive handler.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace RenroNia
{
    /// <summary>
    /// Holds one adapter's state as parsed from its replies: CAN timing, identifier, version
    /// fields, and up to ten sensor readings in pData. The struct is a value type but pData is an
    /// array, so every copy of the struct shares the same readings.
    /// </summary>
    public struct Comm2CAN_DataStruct
    {
        public byte bCANBS1;              //CAN Bit Segment 1
        public byte bCANBS2;              //CAN Bit Segment 2
        public byte bCANSJW;              //CAN Sync Jump Width
        public UInt16 u16CANPrescaler;    //CAN Pre-scaler
        public byte bDeviceType;          //Device Type
        public byte bHWVersionMajor;      //H/W Version Major
        public byte bHWVersionMinor;      //H/W Version Minor
        public byte bFWVersionMajor;      //F/W Version Major
        public byte bFWVersionMinor;      //F/W Version Minor
        public byte bIDE;                 //CAN ID Expansion
        public UInt32 u32CANID;           //CAN ID
        public byte bOpMode;              //CAN Operation Mode

        public int[] pData;
        /// <summary>
        /// The argument does not affect the result. Every field starts at zero except u32CANID, and
        /// pData gets ten zeroed slots.
        /// </summary>
        public Comm2CAN_DataStruct(byte bVersion)
        {
            bCANBS1 = 0x00;
            bCANBS2 = 0x00;
            bCANSJW = 0x00;
            u16CANPrescaler = 0x0000;
            bDeviceType = 0x00;
            bHWVersionMajor = 0x00;
            bHWVersionMinor = 0x00;
            bFWVersionMajor = 0x00;
            bFWVersionMinor = 0x00;
            bIDE = 0x00;
            // 0x7ff is the largest 11-bit standard CAN identifier, which fits the bIDE value of 0
            // set just above.
            u32CANID = 0x7ff;
            bOpMode = 0x00;

            // Ten slots are more than the widest sensor layout parsed below needs, which is five;
            // the default cases clear all ten.
            pData = new int[10];
            for (int i = 0; i < 10; ++i)
                pData[i] = 0x0000;
        }
    }

    /// <summary>
    /// Serial settings passed to OpenCommPort; nStopbit and nParity are small integer codes that
    /// SetCommPort maps onto the SerialPort enums.
    /// </summary>
    public struct COMM_CONFIG
    {
        public string strPort;
        public int nBaudrate;
        public int nParity;
        public int nStopbit;
        public int nDatabit;

        public COMM_CONFIG(string strPort, int nBaudrate, int nParity, int nStopbit, int nDatabit)
        {
            this.strPort = strPort;
            this.nBaudrate = nBaudrate;
            this.nParity = nParity;
            this.nStopbit = nStopbit;
            this.nDatabit = nDatabit;
        }
    }

    /// <summary>
    /// Carries one reply's command code and a copy of the data struct. Because the copy shares the
    /// pData array, a handler that keeps these args sees its readings change when the next sensor
    /// reply is parsed.
    /// </summary>
    class PacketReceiveHandlerArgs : EventArgs
    {
        public byte m_bCmd;
        /// <summary>
        /// This initializer runs before the constructor body, which then replaces the value with
        /// the struct that was passed in.
        /// </summary>
        public Comm2CAN_DataStruct m_comm2canDS = new Comm2CAN_DataStruct(1);

        public PacketReceiveHandlerArgs(byte bCmd, Comm2CAN_DataStruct comm2canDS)
        {
            m_comm2canDS = comm2canDS;
            m_bCmd = bCmd;
        }

    }

    /// <summary>
    /// Derives from SerialPort itself, so the Open, Close, Read, Write and IsOpen calls below act
    /// on this object's own port.
    /// </summary>
    class Comm2CAN : SerialPort
    {
        /// <summary>
        /// Every outgoing command starts with this byte and ends with END_CODE. Incoming bytes are
        /// split into frames at END_CODE.
        /// </summary>
        public const byte START_CODE = 0x3B;    //';'
        public const byte END_CODE = 0x0D;

        //* user section */
        public const byte COMMAND_REQUEST_INFO = 0x00;
        /// <summary>
        /// Request and response share the value 0x00 for info. The parsers compare the code in each
        /// reply against the response constants.
        /// </summary>
        public const byte COMMAND_RESPONSE_INFO = 0x00;

        public const byte COMMAND_REQUEST_SENSOR_DATA = 0x06;

        //* developer section */
        public const byte COMMAND_REQUEST_CAN_CONFIG = 0x01;
        /// <summary>
        /// The config reply uses 0x02, not the request's 0x01, and a sensor request 0x06 is
        /// answered with 0x07.
        /// </summary>
        public const byte COMMAND_RESPONSE_CAN_CONFIG = 0x02;
        public const byte COMMAND_RESPONSE_SENSOR_DATA = 0x07;

        /// <summary>
        /// Replaced by the form passed to the constructor; received data is marshalled onto that
        /// form's UI thread through BeginInvoke, so the port's event thread never waits on it.
        /// </summary>
        Form m_pMainFormParent = new Form();

        public delegate void PacketReceivedEventHandler(Object sender, PacketReceiveHandlerArgs e);

        //* Event 객체 */
        public event PacketReceivedEventHandler PacketReceiveEvent;
        /// <summary>
        /// The single struct that every parse updates and every event hands out. Fields a reply
        /// does not carry keep their earlier values; in particular, bDeviceType, set by an info
        /// reply or by SetLegacyDevice, later selects the sensor layout.
        /// </summary>
        Comm2CAN_DataStruct m_comm2can_DataStruct = new Comm2CAN_DataStruct(1);

        /// <summary>
        /// Set by SetLegacyDevice. It selects the parser, the prescaler width in SetCANConfig, and
        /// whether RequestInfo sends an info request.
        /// </summary>
        private bool m_blnIsLegacyDevice = false;
        /// <summary>
        /// The parent form must have a window handle before data arrives, since BeginInvoke on it is
        /// how replies reach AddReceive.
        /// </summary>
        public Comm2CAN(Form parent)
        {
            m_pMainFormParent = parent;
            // Because the type starts at 0, sensor replies that arrive before any info reply or
            // legacy setting are parsed with the type-0 layout.
            m_comm2can_DataStruct.bDeviceType = 0x00;
        }

        /// <summary>
        /// Settings are applied before the port is opened. An exception from either step is caught
        /// and shown in a message box that names the port, so the caller never sees an exception
        /// and has to check IsOpen itself.
        /// </summary>
        public void OpenCommPort(COMM_CONFIG commConfig)
        {
            try
            {
                SetCommPort(commConfig);
                if (IsOpen == false) Open();
            }
            catch
            {                
                MessageBox.Show(commConfig.strPort + "가(이) 열리지 않았습니다");
            }
        }

        /// <summary>
        /// Codes of 240 and up mark a legacy adapter. Its info request is never sent, so the device
        /// type and a fixed version of 1.0 for both hardware and firmware are filled in here. The
        /// device type also selects the sensor layout in ParseRxData_LegacyDevice. Lower codes only
        /// clear the flag and leave every struct field unchanged.
        /// </summary>
        public void SetLegacyDevice(byte bDeviceType)
        {
            const byte Serial2CAN_I2C = 240;

            if (bDeviceType >= Serial2CAN_I2C)
            {
                m_blnIsLegacyDevice = true;
                m_comm2can_DataStruct.bDeviceType = bDeviceType;   //default
                m_comm2can_DataStruct.bHWVersionMajor = 0x01;
                m_comm2can_DataStruct.bHWVersionMinor = 0x00;
                m_comm2can_DataStruct.bFWVersionMajor = 0x01;
                m_comm2can_DataStruct.bFWVersionMinor = 0x00;
            }
            else
            {
                m_blnIsLegacyDevice = false;
            }
        }
        public void CloseCommPort()
        {
            try
            {
                if (IsOpen == true)
                {
                    Close();
                    bool isOpen;
                    // The loop keeps polling IsOpen, so the method returns only after the port
                    // reports that it is closed. Any exception from closing is swallowed.
                    do
                    {
                        isOpen = IsOpen;
                    } while (isOpen == true);
                }
            }
            catch { }
        }

        /// <summary>
        /// The handler is removed before it is added, so each open leaves exactly one subscription
        /// and AddReceive runs once per arrival.
        /// </summary>
        private void SetCommPort(COMM_CONFIG commConfig)
        {
            this.PortName = commConfig.strPort;
            this.BaudRate = commConfig.nBaudrate;
            
            // Code 0 maps to One, 1 to OnePointFive, and every other value to Two; StopBits.None
            // is never chosen.
            if(commConfig.nStopbit == 0)
                this.StopBits = StopBits.One;
            else
                if(commConfig.nStopbit == 1)
                    this.StopBits = StopBits.OnePointFive;
                else
                    this.StopBits = StopBits.Two;


            // Codes 0, 1 and 2 map to None, Odd and Even. Any other code leaves Parity at its
            // previous setting on this port.
            if (commConfig.nParity == 0)
                this.Parity = Parity.None;
            else
                if (commConfig.nParity == 1)
                    this.Parity = Parity.Odd;
                else
                    if (commConfig.nParity == 2)
                        this.Parity = Parity.Even;
            
            DataReceived -= new SerialDataReceivedEventHandler(SensorReceive);
            DataReceived += new SerialDataReceivedEventHandler(SensorReceive);
        }

        private void Notify_PacketReceived(byte bCmd)
        {
            // The event is raised only when something has subscribed. The args receive a copy of
            // the struct as it is at this moment.
            if (PacketReceiveEvent != null)
            {
                PacketReceiveHandlerArgs pArgs = new PacketReceiveHandlerArgs(bCmd, m_comm2can_DataStruct);
                PacketReceiveEvent(this, pArgs);
            }
        }
        //******************************************
        //* Receive Event Handler
        //******************************************
        private void SensorReceive(Object sender, SerialDataReceivedEventArgs e)
        {
            // Exceptions from BeginInvoke, for example when the form has no handle yet, are
            // swallowed. Bytes that arrive at that point stay in the port's buffer until a later
            // AddReceive reads them.
            try
            {
                if (IsOpen == true)
                    m_pMainFormParent.BeginInvoke(new EventHandler(AddReceive));
            }
            catch { }
        }

        /// <summary>
        /// The frame assembly buffer and its fill count survive between AddReceive calls, and
        /// AddReceive is the only code that touches them.
        /// </summary>
        private byte[] m_pRxData = new byte[1024];
        private UInt32 m_u32Index = 0;
        /// <summary>
        /// Runs on the UI thread; bytes are gathered across reads until a carriage return, which
        /// closes one frame and triggers parsing plus, for a frame that begins with the start code,
        /// one event.
        /// </summary>
        private void AddReceive(Object s, EventArgs e)
        {
            // A single call reads at most 1024 bytes; anything beyond that is left in the port's
            // buffer.
            byte[] rcvTMP = new byte[1024];
            int rcvLength = 0;
            int index;

            byte bPacketType = 0x00;
            byte bCmd = 0x00;

            try
            {
                // A read may carry part of a frame or several frames; the buffered index keeps
                // partial frames between calls. An earlier run may have taken every byte already,
                // and Read would then wait for the next one.
                if (BytesToRead > 0)
                    rcvLength = this.Read(rcvTMP, 0, 1024);

                for (index = 0; index < rcvLength; ++index)
                {
                    if (rcvTMP[index] == END_CODE)
                    {
                        try
                        {
                            // The legacy flag is checked for each frame, so calling
                            // SetLegacyDevice between two frames changes how the next frame is
                            // parsed.
                            if (m_blnIsLegacyDevice == false)
                                ParseRxData(ref m_pRxData, m_u32Index, ref m_comm2can_DataStruct, ref bPacketType, ref bCmd);
                            else
                                ParseRxData_LegacyDevice(ref m_pRxData, m_u32Index, ref m_comm2can_DataStruct, ref bPacketType, ref bCmd);

                            // Reset before notifying so the next frame starts at slot 0 even if a
                            // handler is slow; a line without the start code is no reply.
                            m_u32Index = 0;
                            // Only the index was reset, so slot 0 still holds the first byte of
                            // the frame that was just parsed.
                            if (m_pRxData[0] == START_CODE)
                                Notify_PacketReceived(bCmd);
                        }
                        catch
                        {
                            // A frame that fails to parse is dropped alone; the rest of the read
                            // is still taken.
                            m_u32Index = 0;
                        }
                    }
                    else if (m_u32Index < m_pRxData.Length)
                    {
                        // The end code is never stored, so the buffer holds the start code and the
                        // payload only; bytes past its end are dropped until the next end code.
                        m_pRxData[m_u32Index] = rcvTMP[index];
                        m_u32Index++;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Decodes one frame by fixed character offsets: slot 0 is the start code, slots 1-2 hold
        /// the command in hex, and the meaning of the rest depends on that command. When a hex or
        /// decimal field is malformed, Convert throws and AddReceive catches the exception. Fields
        /// assigned before the throw keep their new values.
        /// </summary>
        private void ParseRxData(ref byte[] _pRxData, UInt32 _u32Length, ref Comm2CAN_DataStruct _comm2canDS,
                                            ref byte _bPacketType, ref byte _bCmd)
        {
            string strTmp;
            byte bTmp, bDevType, bVerHWMajor, bVerHWMinor, bVerFWMajor, bVerFWMinor;
            int nIndex;

            if (_pRxData[0] == START_CODE)
            {
                // Two characters, such as "07", become command 7, which is the sensor-data reply.
                strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 1, 2);
                bTmp = Convert.ToByte(strTmp, 16);
                _bCmd = bTmp;

                // Info reply layout: two hex digits each for device type, firmware major and
                // minor, then hardware major and minor, in that order. For example,
                // ";000501020100" gives device type 5, firmware 1.2 and hardware 1.0.
                if (bTmp == COMMAND_RESPONSE_INFO)
                {
                    strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 3, 2);
                    bDevType = Convert.ToByte(strTmp, 16);

                    strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 5, 2);
                    bVerFWMajor = Convert.ToByte(strTmp, 16);

                    strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 7, 2);
                    bVerFWMinor = Convert.ToByte(strTmp, 16);

                    strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 9, 2);
                    bVerHWMajor = Convert.ToByte(strTmp, 16);

                    strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 11, 2);
                    bVerHWMinor = Convert.ToByte(strTmp, 16);

                    _comm2canDS.bDeviceType = bDevType;
                    _comm2canDS.bHWVersionMajor = bVerHWMajor;
                    _comm2canDS.bHWVersionMinor = bVerHWMinor;
                    _comm2canDS.bFWVersionMajor = bVerFWMajor;
                    _comm2canDS.bFWVersionMinor = bVerFWMinor;
                }
                else if (bTmp == COMMAND_RESPONSE_CAN_CONFIG)
                {
                    // Config reply layout: one hex digit each for SJW, BS1 and BS2 at slots 3-5, a
                    // four-digit prescaler at 6-9, then 'E' or 'S' at slot 10 followed by an 8- or
                    // 3-digit hex ID. For example, ";021D20004S123" gives SJW 1, BS1 13, BS2 2,
                    // prescaler 4 and ID 0x123 with bIDE 0.
                    strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 3, 1);
                    _comm2canDS.bCANSJW = Convert.ToByte(strTmp, 16);

                    strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 4, 1);
                    _comm2canDS.bCANBS1 = Convert.ToByte(strTmp, 16);

                    strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 5, 1);
                    _comm2canDS.bCANBS2 = Convert.ToByte(strTmp, 16);

                    strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 6, 4);
                    _comm2canDS.u16CANPrescaler = Convert.ToUInt16(strTmp, 16);

                    strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 10, 1);
                    // Any letter other than E or S leaves the ID and bIDE from earlier replies
                    // unchanged.
                    if (strTmp.CompareTo("E") == 0)
                    {
                        strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 11, 8);
                        _comm2canDS.u32CANID = Convert.ToUInt32(strTmp, 16);                        
                        _comm2canDS.bIDE = 1;
                    }
                    else if (strTmp.CompareTo("S") == 0)
                    {
                        strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 11, 3);
                        _comm2canDS.u32CANID = Convert.ToUInt32(strTmp, 16);
                        _comm2canDS.bIDE = 0;
                    }
                }
                // The layout comes from the bDeviceType already stored, not from this frame, so it
                // depends on an earlier info reply or legacy setting. Each listed type overwrites
                // only the slots it fills; higher slots keep older readings.
                if (bTmp == COMMAND_RESPONSE_SENSOR_DATA)
                {
                    switch (_comm2canDS.bDeviceType)
                    {
                        case 0:
                        case 6:
                            // Sensor fields are decimal, and in every layout the parse starts at
                            // slot 4, skipping slot 3. Types 0 and 6 read one 5-digit value, so
                            // "00123" at slots 4-8 gives 123.
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 4, 5);
                            _comm2canDS.pData[0] = (int)Convert.ToUInt32(strTmp, 10);
                            break;
                        case 1:
                        case 2:
                        case 3:
                            // Types 1 to 3 share one layout: two 4-digit values at slots 4-7 and
                            // 9-12, skipping slot 8.
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 4, 4);
                            _comm2canDS.pData[0] = Convert.ToInt32(strTmp, 10);

                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 9, 4);
                            _comm2canDS.pData[1] = Convert.ToInt32(strTmp, 10);
                            break;
                        case 4:
                            // Type 4 reads 5 digits at 4-8, 4 digits at 10-13, and 5 digits at
                            // 14-18.
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 4, 5);
                            _comm2canDS.pData[0] = Convert.ToInt32(strTmp, 10);
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 10, 4);
                            _comm2canDS.pData[1] = Convert.ToInt32(strTmp, 10);
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 14, 5);
                            _comm2canDS.pData[2] = Convert.ToInt32(strTmp, 10);
                            break;
                        case 5:
                            // Type 5 reads four 5-digit values starting at slots 4, 10, 16 and 22,
                            // each followed by one skipped character.
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 4, 5);
                            _comm2canDS.pData[0] = Convert.ToInt32(strTmp, 10);
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 10, 5);
                            _comm2canDS.pData[1] = Convert.ToInt32(strTmp, 10);
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 16, 5);
                            _comm2canDS.pData[2] = Convert.ToInt32(strTmp, 10);
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 22, 5);
                            _comm2canDS.pData[3] = Convert.ToInt32(strTmp, 10);
                            break;
                        case 7:
                            // Type 7 reads 3 digits at 4-6 and 4 digits at 8-11.
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 4, 3);
                            _comm2canDS.pData[0] = Convert.ToInt32(strTmp, 10);

                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 8, 4);
                            _comm2canDS.pData[1] = Convert.ToInt32(strTmp, 10);
                            break;
                        case 9:
                            // Type 9 reads four 3-digit values starting at slots 4, 8, 12 and 16.
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 4, 3);
                            _comm2canDS.pData[0] = (int)Convert.ToUInt32(strTmp, 10);
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 8, 3);
                            _comm2canDS.pData[1] = (int)Convert.ToUInt32(strTmp, 10);
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 12, 3);
                            _comm2canDS.pData[2] = (int)Convert.ToUInt32(strTmp, 10);
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 16, 3);
                            _comm2canDS.pData[3] = (int)Convert.ToUInt32(strTmp, 10);
                            break;
                        case 11:
                            // Type 11 reads 4 digits at 4-7, 4 digits at 9-12, and 3 digits at
                            // 14-16.
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 4, 4);
                            _comm2canDS.pData[0] = Convert.ToInt32(strTmp, 10);

                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 9, 4);
                            _comm2canDS.pData[1] = Convert.ToInt32(strTmp, 10);

                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 14, 3);
                            _comm2canDS.pData[2] = (int)Convert.ToUInt32(strTmp, 10);
                            break;
                        case 16:
                            // Type 16 reads five 5-digit values starting at slots 4, 10, 16, 22
                            // and 28, so the frame needs at least 33 stored characters.
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 4, 5);
                            _comm2canDS.pData[0] = Convert.ToInt32(strTmp, 10);
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 10, 5);
                            _comm2canDS.pData[1] = Convert.ToInt32(strTmp, 10);
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 16, 5);
                            _comm2canDS.pData[2] = Convert.ToInt32(strTmp, 10);
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 22, 5);
                            _comm2canDS.pData[3] = Convert.ToInt32(strTmp, 10);
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 28, 5);
                            _comm2canDS.pData[4] = Convert.ToInt32(strTmp, 10);
                            break;
                        default:
                            // Unknown types clear all ten readings, so subscribers see zeros
                            // rather than stale values.
                            for (nIndex = 0; nIndex < 10; ++nIndex)
                                _comm2canDS.pData[nIndex] = 0;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same framing as ParseRxData, with a shorter config layout and two extra reply
        /// codes that report only the CAN ID. An info reply changes nothing here, because
        /// SetLegacyDevice has already filled in those fields.
        /// </summary>
        private void ParseRxData_LegacyDevice(ref byte[] _pRxData, UInt32 _u32Length, ref Comm2CAN_DataStruct _comm2canDS,
                                            ref byte _bPacketType, ref byte _bCmd)
        {
            string strTmp;
            byte bTmp;
            int nIndex;

            if (_pRxData[0] == START_CODE)
            {
                strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 1, 2);
                bTmp = Convert.ToByte(strTmp, 16);
                _bCmd = bTmp;

                if (bTmp == COMMAND_RESPONSE_INFO)
                {
                }
                else if (bTmp == COMMAND_RESPONSE_CAN_CONFIG)
                {
                    strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 3, 1);
                    _comm2canDS.bCANSJW = Convert.ToByte(strTmp, 16);

                    strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 4, 1);
                    _comm2canDS.bCANBS1 = Convert.ToByte(strTmp, 16);

                    strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 5, 1);
                    _comm2canDS.bCANBS2 = Convert.ToByte(strTmp, 16);

                    // Here the prescaler has only two hex digits, so the E/S letter moves to slot
                    // 8 and the ID to slot 9. For example, ";021D204S123" gives prescaler 4 and ID
                    // 0x123.
                    strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 6, 2);
                    _comm2canDS.u16CANPrescaler = Convert.ToUInt16(strTmp, 16);

                    strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 8, 1);
                    if (strTmp.CompareTo("E") == 0)
                    {
                        strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 9, 8);
                        _comm2canDS.u32CANID = Convert.ToUInt32(strTmp, 16);
                        _comm2canDS.bIDE = 1;
                    }
                    else if (strTmp.CompareTo("S") == 0)
                    {
                        strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 9, 3);
                        _comm2canDS.u32CANID = Convert.ToUInt32(strTmp, 16);
                        _comm2canDS.bIDE = 0;
                    }
                }
                else if (bTmp == 0x03)
                {
                    //User Response 'S'
                    strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 3, 3);
                    // Reply 0x03 carries a 3-digit hex ID right after the command: ";037FF" gives
                    // ID 0x7FF with bIDE 0.
                    _comm2canDS.u32CANID = Convert.ToUInt32(strTmp, 16);
                    _comm2canDS.bIDE = 0;
                }
                else if (bTmp == 0x04)
                {
                    //User Response 'E'
                    strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 3, 8);
                    // Reply 0x04 carries an 8-digit hex ID, and bIDE is set to 1.
                    _comm2canDS.u32CANID = Convert.ToUInt32(strTmp, 16);
                    _comm2canDS.bIDE = 1;
                }

                if (bTmp == COMMAND_RESPONSE_SENSOR_DATA)
                {
                    // Legacy types 240 to 243 each select a layout; any higher type clears the
                    // readings.
                    switch (_comm2canDS.bDeviceType)
                    {
                        case 240: //I2C
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 4, 5);
                            // This is the only sensor field read as hex, so "0001F" gives 31.
                            _comm2canDS.pData[0] = (int)Convert.ToUInt32(strTmp, 16);
                            break;
                        case 241: //SPI
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 4, 4);
                            _comm2canDS.pData[0] = Convert.ToInt32(strTmp, 10);

                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 9, 4);
                            _comm2canDS.pData[1] = Convert.ToInt32(strTmp, 10);
                            break;
                        case 242: //UART
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 4, 4);
                            _comm2canDS.pData[0] = Convert.ToInt32(strTmp, 10);

                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 9, 4);
                            _comm2canDS.pData[1] = Convert.ToInt32(strTmp, 10);

                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 14, 4);
                            _comm2canDS.pData[2] = Convert.ToInt32(strTmp, 10);
                            break;
                        case 243: //USB
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 4, 5);
                            _comm2canDS.pData[0] = Convert.ToInt32(strTmp, 10);
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 10, 5);
                            _comm2canDS.pData[1] = Convert.ToInt32(strTmp, 10);
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 16, 5);
                            _comm2canDS.pData[2] = Convert.ToInt32(strTmp, 10);
                            strTmp = System.Text.Encoding.ASCII.GetString(_pRxData, 22, 5);
                            _comm2canDS.pData[3] = Convert.ToInt32(strTmp, 10);
                            break;
                        default:
                            for (nIndex = 0; nIndex < 10; ++nIndex)
                                _comm2canDS.pData[nIndex] = 0;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The three Req methods only send a request. The reply arrives later through AddReceive
        /// and PacketReceiveEvent under its response code.
        /// </summary>
        public void ReqDeviceInfo()
        {
            RequestInfo(COMMAND_REQUEST_INFO);
        }

        public void ReqCANConfig()
        {
            RequestInfo(COMMAND_REQUEST_CAN_CONFIG);
        }

        public void ReqSensorData()
        {
            RequestInfo(COMMAND_REQUEST_SENSOR_DATA);
        }

        /// <summary>
        /// Sends ';', a two-digit length code, the ID in lowercase hex, then CR. With _bIDE 1, ID
        /// 0x1234 gives ";0400001234"; with _bIDE 0, ID 0x123 gives ";03123". Any other _bIDE value
        /// builds an empty string, so zero bytes are written.
        /// </summary>
        public void SetCANID(byte _bIDE, UInt32 _u32CANID)
        {
            const byte bTXTCMD_CODE = 0x3B;
            const byte bTXTCMD_END_CODE = 0x0D;

            byte[] sTxStringData;

            //CAN ID Configuration
            byte bCANId_Length = 0x03;
            string strCANIdData = "";

            if (_bIDE == 1)
            {
                bCANId_Length = 0x04;
                strCANIdData = string.Format("{0}{1:x2}{2:x8}{3}", Convert.ToChar(bTXTCMD_CODE), bCANId_Length, _u32CANID, Convert.ToChar(bTXTCMD_END_CODE));
            }
            else if (_bIDE == 0)
            {
                bCANId_Length = 0x03;
                strCANIdData = string.Format("{0}{1:x2}{2:x3}{3}", Convert.ToChar(bTXTCMD_CODE), bCANId_Length, _u32CANID, Convert.ToChar(bTXTCMD_END_CODE));
            }

            sTxStringData = System.Text.Encoding.UTF8.GetBytes(strCANIdData);

            try
            {
                this.Write(sTxStringData, 0, sTxStringData.Length);
                // The calling thread pauses 200 ms after each write. If the write throws, the
                // exception is swallowed and the pause is skipped.
                System.Threading.Thread.Sleep(200);
            }
            catch { }
        }

        /// <summary>
        /// The fields go out in the order SJW, BS1, BS2, prescaler, which is the order the parsers
        /// read a config reply, even though callers pass BS1 first. For example, BS1 13, BS2 2, SJW
        /// 1 and prescaler 4 give ";051d20004", or ";051d204" on a legacy device. Any value of 16
        /// or more widens its field and shifts every field after it.
        /// </summary>
        public void SetCANConfig(byte _bBS1, byte _bBS2, byte _bSJW, UInt16 _u16Prescaler)
        {
            const byte bTXTCMD_CODE = 0x3B;
            const byte bTXTCMD_CAN_CONFIG_LENGTH = 0x05;
            const byte bTXTCMD_END_CODE = 0x0D;

            byte[] sTxStringData;

            //CAN Configuration
            string strCANCfgData;

            if (m_blnIsLegacyDevice == false)
            { 
                strCANCfgData = string.Format("{0}{1:x2}{2:x1}{3:x1}{4:x1}{5:x4}{6}", Convert.ToChar(bTXTCMD_CODE), bTXTCMD_CAN_CONFIG_LENGTH, _bSJW, _bBS1, _bBS2, _u16Prescaler, Convert.ToChar(bTXTCMD_END_CODE));
            }
            else 
            {
                strCANCfgData = string.Format("{0}{1:x2}{2:x1}{3:x1}{4:x1}{5:x2}{6}", Convert.ToChar(bTXTCMD_CODE), bTXTCMD_CAN_CONFIG_LENGTH, _bSJW, _bBS1, _bBS2, _u16Prescaler, Convert.ToChar(bTXTCMD_END_CODE));
            }
            
            sTxStringData = System.Text.Encoding.UTF8.GetBytes(strCANCfgData);

            try
            {
                this.Write(sTxStringData, 0, sTxStringData.Length);
                System.Threading.Thread.Sleep(200);
            }
            catch { }
        }

        /// <summary>
        /// Builds a frame unlike the others: the local START_CODE and END_CODE hide the class
        /// constants, and a checksum follows the body. The body is the command, a character, the
        /// rate as "0005", the count "1", then each entry as four uppercase hex digits, so 3000
        /// becomes "0BB8".
        /// </summary>
        public void TestSend()
        {
            const byte START_CODE = 0x05;
            ushort[] us16CANArr = new ushort[1] { 3000 };
            const byte END_CODE = 0x04;
            byte bCANArrLength = 1;
            ushort u16CANBaudrate = 5;
            byte bTXCmd = 0x01;
            byte bCloseCmd = 0x57;
            string strTXCmd = "{0:X2}{1}{2:X4}{3:X1}";
            strTXCmd = string.Format(strTXCmd, bTXCmd, Convert.ToChar(bCloseCmd), u16CANBaudrate, bCANArrLength);
            for (int i = 0; i < bCANArrLength; i++)
            {
                strTXCmd += string.Format("{0:X4}", us16CANArr[i]);
            }

            byte[] arrTMP = System.Text.Encoding.UTF8.GetBytes(strTXCmd);
            // The checksum is the byte sum of the body with byte wraparound, written as two
            // uppercase hex digits just before the end byte.
            byte bCheckSum = 0;
            for (int i = 0; i < strTXCmd.Length; i++)
                bCheckSum += arrTMP[i];

            strTXCmd = string.Format("{0}", Convert.ToChar(START_CODE)) +
                       strTXCmd +
                       string.Format("{0:X2}{1}", bCheckSum, Convert.ToChar(END_CODE));

            byte[] ucSendTestCAN = System.Text.Encoding.UTF8.GetBytes(strTXCmd);
            try { this.Write(ucSendTestCAN, 0, ucSendTestCAN.Length); }
            catch { }

        }

        /// <summary>
        /// Sends ';', the command as two lowercase hex digits, then CR; for example, ";06" followed
        /// by CR requests sensor data. On a legacy device the info request is not sent.
        /// </summary>
        private void RequestInfo(byte _bCmd)
        {
            const byte bTXTCMD_CODE = 0x3B;
            const byte bTXTCMD_END_CODE = 0x0D;

            byte[] sTxStringData;
            string strRequestCommand;

            if (m_blnIsLegacyDevice == false)
            { 
                strRequestCommand = string.Format("{0}{1:x2}{2}", Convert.ToChar(bTXTCMD_CODE), _bCmd, Convert.ToChar(bTXTCMD_END_CODE));
                sTxStringData = System.Text.Encoding.UTF8.GetBytes(strRequestCommand);

                try { this.Write(sTxStringData, 0, sTxStringData.Length); }
                catch { }
            }
            else
            { 
                if (_bCmd != COMMAND_REQUEST_INFO)
                {
                    strRequestCommand = string.Format("{0}{1:x2}{2}", Convert.ToChar(bTXTCMD_CODE), _bCmd, Convert.ToChar(bTXTCMD_END_CODE));
                    sTxStringData = System.Text.Encoding.UTF8.GetBytes(strRequestCommand);

                    try { this.Write(sTxStringData, 0, sTxStringData.Length); }
                    catch { }
                }
            }
        }

    }
}
