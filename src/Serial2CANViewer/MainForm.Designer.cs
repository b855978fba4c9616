namespace Serial2CANViewer
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblPort = new System.Windows.Forms.Label();
            this.cmbPort = new System.Windows.Forms.ComboBox();
            this.lblBaudrate = new System.Windows.Forms.Label();
            this.cmbBaudrate = new System.Windows.Forms.ComboBox();
            this.lblParity = new System.Windows.Forms.Label();
            this.cmbParity = new System.Windows.Forms.ComboBox();
            this.lblStopbit = new System.Windows.Forms.Label();
            this.cmbStopbit = new System.Windows.Forms.ComboBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblDevice = new System.Windows.Forms.Label();
            this.cmbDevice = new System.Windows.Forms.ComboBox();
            this.btnDeviceInfo = new System.Windows.Forms.Button();
            this.btnCANConfig = new System.Windows.Forms.Button();
            this.btnSensorData = new System.Windows.Forms.Button();
            this.btnTestSend = new System.Windows.Forms.Button();
            this.rdoStandard = new System.Windows.Forms.RadioButton();
            this.rdoExtended = new System.Windows.Forms.RadioButton();
            this.nudCANID = new System.Windows.Forms.NumericUpDown();
            this.btnSetCANID = new System.Windows.Forms.Button();
            this.lblBitrate = new System.Windows.Forms.Label();
            this.cmbBitrate = new System.Windows.Forms.ComboBox();
            this.lblSJW = new System.Windows.Forms.Label();
            this.nudSJW = new System.Windows.Forms.NumericUpDown();
            this.lblBS1 = new System.Windows.Forms.Label();
            this.nudBS1 = new System.Windows.Forms.NumericUpDown();
            this.lblBS2 = new System.Windows.Forms.Label();
            this.nudBS2 = new System.Windows.Forms.NumericUpDown();
            this.lblPrescaler = new System.Windows.Forms.Label();
            this.nudPrescaler = new System.Windows.Forms.NumericUpDown();
            this.btnSetCANConfig = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.tmrReceive = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.nudCANID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSJW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBS1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBS2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrescaler)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(12, 15);
            this.lblPort.Name = "lblPort";
            this.lblPort.Text = "Port";
            // 
            // cmbPort
            // 
            this.cmbPort.Location = new System.Drawing.Point(60, 12);
            this.cmbPort.Name = "cmbPort";
            this.cmbPort.Size = new System.Drawing.Size(120, 21);
            this.cmbPort.TabIndex = 0;
            // 
            // lblBaudrate
            // 
            this.lblBaudrate.AutoSize = true;
            this.lblBaudrate.Location = new System.Drawing.Point(190, 15);
            this.lblBaudrate.Name = "lblBaudrate";
            this.lblBaudrate.Text = "Baud Rate";
            // 
            // cmbBaudrate
            // 
            this.cmbBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudrate.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cmbBaudrate.Location = new System.Drawing.Point(260, 12);
            this.cmbBaudrate.Name = "cmbBaudrate";
            this.cmbBaudrate.Size = new System.Drawing.Size(80, 21);
            this.cmbBaudrate.TabIndex = 1;
            // 
            // lblParity
            // 
            this.lblParity.AutoSize = true;
            this.lblParity.Location = new System.Drawing.Point(350, 15);
            this.lblParity.Name = "lblParity";
            this.lblParity.Text = "Parity";
            // 
            // cmbParity
            // 
            this.cmbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParity.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even"});
            this.cmbParity.Location = new System.Drawing.Point(400, 12);
            this.cmbParity.Name = "cmbParity";
            this.cmbParity.Size = new System.Drawing.Size(70, 21);
            this.cmbParity.TabIndex = 2;
            // 
            // lblStopbit
            // 
            this.lblStopbit.AutoSize = true;
            this.lblStopbit.Location = new System.Drawing.Point(480, 15);
            this.lblStopbit.Name = "lblStopbit";
            this.lblStopbit.Text = "Stop Bits";
            // 
            // cmbStopbit
            // 
            this.cmbStopbit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStopbit.Items.AddRange(new object[] {
            "1",
            "1.5",
            "2"});
            this.cmbStopbit.Location = new System.Drawing.Point(545, 12);
            this.cmbStopbit.Name = "cmbStopbit";
            this.cmbStopbit.Size = new System.Drawing.Size(60, 21);
            this.cmbStopbit.TabIndex = 3;
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(12, 40);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 4;
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(93, 40);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblDevice
            // 
            this.lblDevice.AutoSize = true;
            this.lblDevice.Location = new System.Drawing.Point(190, 45);
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.Text = "Device";
            // 
            // cmbDevice
            // 
            this.cmbDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDevice.Items.AddRange(new object[] {
            "Serial2CAN",
            "Serial2CAN_I2C",
            "Serial2CAN_SPI",
            "Serial2CAN_UART",
            "Serial2CAN_USB"});
            this.cmbDevice.Location = new System.Drawing.Point(260, 42);
            this.cmbDevice.Name = "cmbDevice";
            this.cmbDevice.Size = new System.Drawing.Size(140, 21);
            this.cmbDevice.TabIndex = 6;
            this.cmbDevice.SelectedIndexChanged += new System.EventHandler(this.cmbDevice_SelectedIndexChanged);
            // 
            // btnDeviceInfo
            // 
            this.btnDeviceInfo.Location = new System.Drawing.Point(12, 70);
            this.btnDeviceInfo.Name = "btnDeviceInfo";
            this.btnDeviceInfo.Size = new System.Drawing.Size(75, 23);
            this.btnDeviceInfo.TabIndex = 7;
            this.btnDeviceInfo.Text = "Device Info";
            this.btnDeviceInfo.Click += new System.EventHandler(this.btnDeviceInfo_Click);
            // 
            // btnCANConfig
            // 
            this.btnCANConfig.Location = new System.Drawing.Point(93, 70);
            this.btnCANConfig.Name = "btnCANConfig";
            this.btnCANConfig.Size = new System.Drawing.Size(75, 23);
            this.btnCANConfig.TabIndex = 8;
            this.btnCANConfig.Text = "CAN Config";
            this.btnCANConfig.Click += new System.EventHandler(this.btnCANConfig_Click);
            // 
            // btnSensorData
            // 
            this.btnSensorData.Location = new System.Drawing.Point(174, 70);
            this.btnSensorData.Name = "btnSensorData";
            this.btnSensorData.Size = new System.Drawing.Size(75, 23);
            this.btnSensorData.TabIndex = 9;
            this.btnSensorData.Text = "Sensor Data";
            this.btnSensorData.Click += new System.EventHandler(this.btnSensorData_Click);
            // 
            // btnTestSend
            // 
            this.btnTestSend.Location = new System.Drawing.Point(255, 70);
            this.btnTestSend.Name = "btnTestSend";
            this.btnTestSend.Size = new System.Drawing.Size(75, 23);
            this.btnTestSend.TabIndex = 10;
            this.btnTestSend.Text = "Test Send";
            this.btnTestSend.Click += new System.EventHandler(this.btnTestSend_Click);
            // 
            // rdoStandard
            // 
            this.rdoStandard.Checked = true;
            this.rdoStandard.Location = new System.Drawing.Point(12, 101);
            this.rdoStandard.Name = "rdoStandard";
            this.rdoStandard.Size = new System.Drawing.Size(78, 17);
            this.rdoStandard.TabIndex = 11;
            this.rdoStandard.TabStop = true;
            this.rdoStandard.Text = "Standard";
            // 
            // rdoExtended
            // 
            this.rdoExtended.Location = new System.Drawing.Point(93, 101);
            this.rdoExtended.Name = "rdoExtended";
            this.rdoExtended.Size = new System.Drawing.Size(78, 17);
            this.rdoExtended.TabIndex = 12;
            this.rdoExtended.Text = "Extended";
            this.rdoExtended.CheckedChanged += new System.EventHandler(this.rdoExtended_CheckedChanged);
            // 
            // nudCANID
            // 
            this.nudCANID.Hexadecimal = true;
            this.nudCANID.Location = new System.Drawing.Point(174, 100);
            this.nudCANID.Maximum = new decimal(new int[] {
            2047,
            0,
            0,
            0});
            this.nudCANID.Name = "nudCANID";
            this.nudCANID.Size = new System.Drawing.Size(100, 20);
            this.nudCANID.TabIndex = 13;
            // 
            // btnSetCANID
            // 
            this.btnSetCANID.Location = new System.Drawing.Point(280, 99);
            this.btnSetCANID.Name = "btnSetCANID";
            this.btnSetCANID.Size = new System.Drawing.Size(100, 23);
            this.btnSetCANID.TabIndex = 14;
            this.btnSetCANID.Text = "Set CAN ID";
            this.btnSetCANID.Click += new System.EventHandler(this.btnSetCANID_Click);
            // 
            // lblBitrate
            // 
            this.lblBitrate.AutoSize = true;
            this.lblBitrate.Location = new System.Drawing.Point(12, 133);
            this.lblBitrate.Name = "lblBitrate";
            this.lblBitrate.Text = "Bit Rate";
            // 
            // cmbBitrate
            // 
            this.cmbBitrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBitrate.Items.AddRange(new object[] {
            "User",
            "1000K",
            "500K",
            "250K",
            "200K",
            "125K",
            "100K"});
            this.cmbBitrate.Location = new System.Drawing.Point(70, 130);
            this.cmbBitrate.Name = "cmbBitrate";
            this.cmbBitrate.Size = new System.Drawing.Size(70, 21);
            this.cmbBitrate.TabIndex = 15;
            this.cmbBitrate.SelectedIndexChanged += new System.EventHandler(this.cmbBitrate_SelectedIndexChanged);
            // 
            // lblSJW
            // 
            this.lblSJW.AutoSize = true;
            this.lblSJW.Location = new System.Drawing.Point(150, 133);
            this.lblSJW.Name = "lblSJW";
            this.lblSJW.Text = "SJW";
            // 
            // nudSJW
            // 
            this.nudSJW.Location = new System.Drawing.Point(180, 130);
            this.nudSJW.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudSJW.Name = "nudSJW";
            this.nudSJW.Size = new System.Drawing.Size(40, 20);
            this.nudSJW.TabIndex = 16;
            // 
            // lblBS1
            // 
            this.lblBS1.AutoSize = true;
            this.lblBS1.Location = new System.Drawing.Point(230, 133);
            this.lblBS1.Name = "lblBS1";
            this.lblBS1.Text = "BS1";
            // 
            // nudBS1
            // 
            this.nudBS1.Location = new System.Drawing.Point(260, 130);
            this.nudBS1.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudBS1.Name = "nudBS1";
            this.nudBS1.Size = new System.Drawing.Size(40, 20);
            this.nudBS1.TabIndex = 17;
            // 
            // lblBS2
            // 
            this.lblBS2.AutoSize = true;
            this.lblBS2.Location = new System.Drawing.Point(310, 133);
            this.lblBS2.Name = "lblBS2";
            this.lblBS2.Text = "BS2";
            // 
            // nudBS2
            // 
            this.nudBS2.Location = new System.Drawing.Point(340, 130);
            this.nudBS2.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudBS2.Name = "nudBS2";
            this.nudBS2.Size = new System.Drawing.Size(40, 20);
            this.nudBS2.TabIndex = 18;
            // 
            // lblPrescaler
            // 
            this.lblPrescaler.AutoSize = true;
            this.lblPrescaler.Location = new System.Drawing.Point(390, 133);
            this.lblPrescaler.Name = "lblPrescaler";
            this.lblPrescaler.Text = "Prescaler";
            // 
            // nudPrescaler
            // 
            this.nudPrescaler.Location = new System.Drawing.Point(450, 130);
            this.nudPrescaler.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudPrescaler.Name = "nudPrescaler";
            this.nudPrescaler.Size = new System.Drawing.Size(60, 20);
            this.nudPrescaler.TabIndex = 19;
            // 
            // btnSetCANConfig
            // 
            this.btnSetCANConfig.Location = new System.Drawing.Point(520, 129);
            this.btnSetCANConfig.Name = "btnSetCANConfig";
            this.btnSetCANConfig.Size = new System.Drawing.Size(100, 23);
            this.btnSetCANConfig.TabIndex = 20;
            this.btnSetCANConfig.Text = "Set CAN Config";
            this.btnSetCANConfig.Click += new System.EventHandler(this.btnSetCANConfig_Click);
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(12, 160);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(656, 280);
            this.txtLog.TabIndex = 21;
            // 
            // tmrReceive
            // 
            this.tmrReceive.Enabled = true;
            this.tmrReceive.Interval = 20;
            this.tmrReceive.Tick += new System.EventHandler(this.tmrReceive_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 452);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.cmbPort);
            this.Controls.Add(this.lblBaudrate);
            this.Controls.Add(this.cmbBaudrate);
            this.Controls.Add(this.lblParity);
            this.Controls.Add(this.cmbParity);
            this.Controls.Add(this.lblStopbit);
            this.Controls.Add(this.cmbStopbit);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblDevice);
            this.Controls.Add(this.cmbDevice);
            this.Controls.Add(this.btnDeviceInfo);
            this.Controls.Add(this.btnCANConfig);
            this.Controls.Add(this.btnSensorData);
            this.Controls.Add(this.btnTestSend);
            this.Controls.Add(this.rdoStandard);
            this.Controls.Add(this.rdoExtended);
            this.Controls.Add(this.nudCANID);
            this.Controls.Add(this.btnSetCANID);
            this.Controls.Add(this.lblBitrate);
            this.Controls.Add(this.cmbBitrate);
            this.Controls.Add(this.lblSJW);
            this.Controls.Add(this.nudSJW);
            this.Controls.Add(this.lblBS1);
            this.Controls.Add(this.nudBS1);
            this.Controls.Add(this.lblBS2);
            this.Controls.Add(this.nudBS2);
            this.Controls.Add(this.lblPrescaler);
            this.Controls.Add(this.nudPrescaler);
            this.Controls.Add(this.btnSetCANConfig);
            this.Controls.Add(this.txtLog);
            this.Name = "MainForm";
            this.Text = "Serial2CANViewer";
            ((System.ComponentModel.ISupportInitialize)(this.nudCANID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSJW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBS1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBS2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrescaler)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.ComboBox cmbPort;
        private System.Windows.Forms.Label lblBaudrate;
        private System.Windows.Forms.ComboBox cmbBaudrate;
        private System.Windows.Forms.Label lblParity;
        private System.Windows.Forms.ComboBox cmbParity;
        private System.Windows.Forms.Label lblStopbit;
        private System.Windows.Forms.ComboBox cmbStopbit;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblDevice;
        private System.Windows.Forms.ComboBox cmbDevice;
        private System.Windows.Forms.Button btnDeviceInfo;
        private System.Windows.Forms.Button btnCANConfig;
        private System.Windows.Forms.Button btnSensorData;
        private System.Windows.Forms.Button btnTestSend;
        private System.Windows.Forms.RadioButton rdoStandard;
        private System.Windows.Forms.RadioButton rdoExtended;
        private System.Windows.Forms.NumericUpDown nudCANID;
        private System.Windows.Forms.Button btnSetCANID;
        private System.Windows.Forms.Label lblBitrate;
        private System.Windows.Forms.ComboBox cmbBitrate;
        private System.Windows.Forms.Label lblSJW;
        private System.Windows.Forms.NumericUpDown nudSJW;
        private System.Windows.Forms.Label lblBS1;
        private System.Windows.Forms.NumericUpDown nudBS1;
        private System.Windows.Forms.Label lblBS2;
        private System.Windows.Forms.NumericUpDown nudBS2;
        private System.Windows.Forms.Label lblPrescaler;
        private System.Windows.Forms.NumericUpDown nudPrescaler;
        private System.Windows.Forms.Button btnSetCANConfig;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Timer tmrReceive;
    }
}
