/*
 * Drives a serial-to-CAN converter from one form. The constructor fills the serial settings and
 * subscribes to Comm2CAN's PacketReceiveEvent. Buttons send requests through m_comm2CAN, and the
 * replies come back through Comm2CAN_PacketReceive, which writes one line per recognised command
 * to txtLog. The bit-rate presets fill the timing fields that btnSetCANConfig_Click sends.
 * tmrReceive polls the port so data-received still fires on runtimes that never raise it.
 */
using System;
using System.IO.Ports;
using System.Reflection;
using System.Windows.Forms;
using RenroNia;

namespace Serial2CANViewer
{
    public partial class MainForm : Form
    {
        private Comm2CAN m_comm2CAN;

        /// <summary>
        /// Device type code of each cmbDevice entry; 240 and up select the older protocol.
        /// </summary>
        private static readonly byte[] m_pDeviceType = new byte[] { 0, 240, 241, 242, 243 };

        /// <summary>
        /// Mono on Linux never raises SerialPort.DataReceived, so tmrReceive raises it through this
        /// internal method; .NET Framework has no such method and raises the event by itself.
        /// </summary>
        private static readonly MethodInfo m_miOnDataReceived = typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(SerialDataReceivedEventArgs) }, null);

        public MainForm()
        {
            InitializeComponent();

            cmbPort.Items.AddRange(SerialPort.GetPortNames());
            // Picks the last baud entry, which with the designer's list is 115200.
            cmbBaudrate.SelectedIndex = cmbBaudrate.Items.Count - 1;
            cmbParity.SelectedIndex = 0;
            cmbStopbit.SelectedIndex = 0;
            // Compares the combo index directly with the CCAN_Def.CAN_BAUDRATE_* codes, so the
            // designer's item order must match them. This assignment also runs
            // cmbBitrate_SelectedIndexChanged, which fills the timing fields.
            cmbBitrate.SelectedIndex = CCAN_Def.CAN_BAUDRATE_500K;

            m_comm2CAN = new Comm2CAN(this);
            m_comm2CAN.PacketReceiveEvent += new Comm2CAN.PacketReceivedEventHandler(Comm2CAN_PacketReceive);
            // Must come after m_comm2CAN is created, because the index change calls
            // SetLegacyDevice on it; index 0 passes type 0.
            cmbDevice.SelectedIndex = 0;
        }

        private void AddLog(string strLog)
        {
            txtLog.AppendText(strLog + Environment.NewLine);
        }

        private static string GetCANIDText(Comm2CAN_DataStruct ds)
        {
            // For example, bIDE 1 with ID 0x1ABCDE gives "Extended ID 0x1ABCDE"; any other bIDE
            // value prints "Standard".
            return string.Format("{0} ID 0x{1:X}", (ds.bIDE == 1) ? "Extended" : "Standard", ds.u32CANID);
        }

        private void Comm2CAN_PacketReceive(Object sender, PacketReceiveHandlerArgs e)
        {
            Comm2CAN_DataStruct ds = e.m_comm2canDS;

            // Commands with no case here are dropped without a log line.
            switch (e.m_bCmd)
            {
                case Comm2CAN.COMMAND_RESPONSE_INFO:
                    AddLog(string.Format("Device Info: Type {0}, F/W {1}.{2}, H/W {3}.{4}", ds.bDeviceType, ds.bFWVersionMajor, ds.bFWVersionMinor, ds.bHWVersionMajor, ds.bHWVersionMinor));
                    break;
                case Comm2CAN.COMMAND_RESPONSE_CAN_CONFIG:
                    AddLog(string.Format("CAN Config: SJW {0}, BS1 {1}, BS2 {2}, Prescaler {3}, {4}", ds.bCANSJW, ds.bCANBS1, ds.bCANBS2, ds.u16CANPrescaler, GetCANIDText(ds)));
                    break;
                case 0x03:
                case 0x04:
                    // ID echo of older devices
                    AddLog("ID Echo: " + GetCANIDText(ds));
                    break;
                case Comm2CAN.COMMAND_RESPONSE_SENSOR_DATA:
                    AddLog("Sensor Data: " + string.Join(", ", ds.pData));
                    break;
            }
        }

        private void tmrReceive_Tick(object sender, EventArgs e)
        {
            // Reading BytesToRead first raises the event only when data is waiting. Null is passed
            // as the event args. Where the method lookup found nothing, this tick does nothing.
            if (m_miOnDataReceived != null && m_comm2CAN.IsOpen && m_comm2CAN.BytesToRead > 0)
                m_miOnDataReceived.Invoke(m_comm2CAN, new object[] { null });
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Parity and stop bits are passed as combo indices and data bits are fixed at 8.
            // cmbPort accepts typed text as well as listed names.
            m_comm2CAN.OpenCommPort(new COMM_CONFIG(cmbPort.Text, Convert.ToInt32(cmbBaudrate.Text), cmbParity.SelectedIndex, cmbStopbit.SelectedIndex, 8));
            // Logs only if the port reports open after the call.
            if (m_comm2CAN.IsOpen)
                AddLog(m_comm2CAN.PortName + " opened");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            m_comm2CAN.CloseCommPort();
            AddLog(m_comm2CAN.PortName + " closed");
        }

        private void btnDeviceInfo_Click(object sender, EventArgs e)
        {
            m_comm2CAN.ReqDeviceInfo();
        }

        private void cmbDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index selects the type code, e.g. index 1 passes 240.
            m_comm2CAN.SetLegacyDevice(m_pDeviceType[cmbDevice.SelectedIndex]);
        }

        private void btnSensorData_Click(object sender, EventArgs e)
        {
            m_comm2CAN.ReqSensorData();
        }

        private void btnTestSend_Click(object sender, EventArgs e)
        {
            m_comm2CAN.TestSend();
        }

        private void btnCANConfig_Click(object sender, EventArgs e)
        {
            m_comm2CAN.ReqCANConfig();
        }

        private void rdoExtended_CheckedChanged(object sender, EventArgs e)
        {
            // Sets 29-bit extended and 11-bit standard limits. Lowering Maximum below the current
            // Value makes NumericUpDown clamp Value down to it.
            nudCANID.Maximum = rdoExtended.Checked ? 0x1FFFFFFF : 0x7FF;
        }

        private void btnSetCANID_Click(object sender, EventArgs e)
        {
            m_comm2CAN.SetCANID((byte)(rdoExtended.Checked ? 1 : 0), (UInt32)nudCANID.Value);
        }

        private void cmbBitrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The user entry enables the four timing fields and leaves their values untouched.
            bool bUser = (cmbBitrate.SelectedIndex == CCAN_Def.CAN_BAUDRATE_USER);

            nudSJW.Enabled = nudBS1.Enabled = nudBS2.Enabled = nudPrescaler.Enabled = bUser;
            if (bUser)
                return;

            // The presets keep 16 time quanta per bit (sync 1, BS1 13, BS2 2) and scale the prescaler.
            nudSJW.Value = 1;
            nudBS1.Value = 13;
            nudBS2.Value = 2;
            // In every preset the prescaler times the bit rate is 2,000,000 (500K × 4, 125K × 16),
            // so with 16 quanta per bit all imply a 32 MHz quantum clock.
            switch (cmbBitrate.SelectedIndex)
            {
                case CCAN_Def.CAN_BAUDRATE_1000K:
                    nudPrescaler.Value = 2;
                    break;
                case CCAN_Def.CAN_BAUDRATE_500K:
                    nudPrescaler.Value = 4;
                    break;
                case CCAN_Def.CAN_BAUDRATE_250K:
                    nudPrescaler.Value = 8;
                    break;
                case CCAN_Def.CAN_BAUDRATE_200K:
                    nudPrescaler.Value = 10;
                    break;
                case CCAN_Def.CAN_BAUDRATE_125K:
                    nudPrescaler.Value = 16;
                    break;
                case CCAN_Def.CAN_BAUDRATE_100K:
                    nudPrescaler.Value = 20;
                    break;
            }
        }

        private void btnSetCANConfig_Click(object sender, EventArgs e)
        {
            // Argument order is BS1, BS2, SJW, prescaler. The designer maxima of 15 and 65535 keep
            // the casts within byte and UInt16.
            m_comm2CAN.SetCANConfig((byte)nudBS1.Value, (byte)nudBS2.Value, (byte)nudSJW.Value, (UInt16)nudPrescaler.Value);
        }
    }
}
