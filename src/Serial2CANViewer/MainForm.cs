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
        /// Mono on Linux never raises SerialPort.DataReceived, so tmrReceive raises it through this
        /// internal method; .NET Framework has no such method and raises the event by itself.
        /// </summary>
        private static readonly MethodInfo m_miOnDataReceived = typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(SerialDataReceivedEventArgs) }, null);

        public MainForm()
        {
            InitializeComponent();

            cmbPort.Items.AddRange(SerialPort.GetPortNames());
            cmbBaudrate.SelectedIndex = cmbBaudrate.Items.Count - 1;
            cmbParity.SelectedIndex = 0;
            cmbStopbit.SelectedIndex = 0;

            m_comm2CAN = new Comm2CAN(this);
            m_comm2CAN.PacketReceiveEvent += new Comm2CAN.PacketReceivedEventHandler(Comm2CAN_PacketReceive);
        }

        private void AddLog(string strLog)
        {
            txtLog.AppendText(strLog + Environment.NewLine);
        }

        private void Comm2CAN_PacketReceive(Object sender, PacketReceiveHandlerArgs e)
        {
            Comm2CAN_DataStruct ds = e.m_comm2canDS;

            switch (e.m_bCmd)
            {
                case Comm2CAN.COMMAND_RESPONSE_INFO:
                    AddLog(string.Format("Device Info: Type {0}, F/W {1}.{2}, H/W {3}.{4}", ds.bDeviceType, ds.bFWVersionMajor, ds.bFWVersionMinor, ds.bHWVersionMajor, ds.bHWVersionMinor));
                    break;
            }
        }

        private void tmrReceive_Tick(object sender, EventArgs e)
        {
            if (m_miOnDataReceived != null && m_comm2CAN.IsOpen && m_comm2CAN.BytesToRead > 0)
                m_miOnDataReceived.Invoke(m_comm2CAN, new object[] { null });
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            m_comm2CAN.OpenCommPort(new COMM_CONFIG(cmbPort.Text, Convert.ToInt32(cmbBaudrate.Text), cmbParity.SelectedIndex, cmbStopbit.SelectedIndex, 8));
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
    }
}
