using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;

namespace Pressure_Monitor
{
    public class Form1 : Form
    {
        #region Windows_Form_Designer
        private Timer Communication_Timer;
	    private TabControl tabControl1;

        private DataGridViewTextBoxColumn Update_Time_Column;
        private DataGridViewTextBoxColumn Fuel_Pressure_Column;
        private DataGridViewTextBoxColumn Air_Pressure_Column;
        private DataGridViewTextBoxColumn Fuel_Temperature_Column;
        private DataGridViewTextBoxColumn Air_Temperature_Column;
        private DataGridViewTextBoxColumn Value_To_Save_Column;
        private MenuStrip mainMenu;
        private ToolStripMenuItem fileToolStripMenuItem1;
        private ToolStripMenuItem MnuItemOpen;
        private ToolStripMenuItem mnuItemSave;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private SerialPort PortConection;
        private OpenFileDialog Open_File_Dlg;
        private SaveFileDialog Save_File_Dlg;
        private ComboBox Star_Link_Type_Combo;
        private Button Clear_Data_From_GUI_Button;
        private ToolStripMenuItem Show_Development_Tools_Button;
        private ToolTip toolTip1;
        private ToolStripSeparator toolStripSeparator6;
        private ComboBox ComComboBox;
        private Button DisconnectButton;
        private GroupBox Debug_Data_GroupBox;
        private Viewer.ViewerControl Fuel_Viewer;
        private Button ConnectButton;
        private Button Do_Reset_Button;
        private SplitContainer splitContainer1;
        private ToolStripStatusLabel Status_Label;
        private ToolStripStatusLabel Version_Status_Label;
        private StatusStrip statusStrip1;
        private Enet3_Manager ENET3;
        private List<string> Commands_List;
        private Message_Builder_Class Message_Builder;
        private int Commands_List_Position;
        private int Send_Command_Timeout_Timer;
        private int Send_Command_Total_Retries;
        private bool Send_Load_Version_Command;

        private TabPage tabPage1;
        private SplitContainer splitContainer3;
        private Panel Led_TX;
        private Panel Led_RX;
        private DataGridView Events_Grid;
        private System.ComponentModel.IContainer components;

        public Form1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
            this.Communication_Timer = new System.Windows.Forms.Timer(this.components);
            mainMenu = new System.Windows.Forms.MenuStrip();
            fileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            MnuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            mnuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            Show_Development_Tools_Button = new System.Windows.Forms.ToolStripMenuItem();
            PortConection = new System.IO.Ports.SerialPort(this.components);
            Open_File_Dlg = new System.Windows.Forms.OpenFileDialog();
            Save_File_Dlg = new System.Windows.Forms.SaveFileDialog();
            toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            Star_Link_Type_Combo = new System.Windows.Forms.ComboBox();
            Led_TX = new System.Windows.Forms.Panel();
            Led_RX = new System.Windows.Forms.Panel();
            Status_Label = new System.Windows.Forms.ToolStripStatusLabel();
            Version_Status_Label = new System.Windows.Forms.ToolStripStatusLabel();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            Do_Reset_Button = new System.Windows.Forms.Button();
            Clear_Data_From_GUI_Button = new System.Windows.Forms.Button();
            ConnectButton = new System.Windows.Forms.Button();
            DisconnectButton = new System.Windows.Forms.Button();
            ComComboBox = new System.Windows.Forms.ComboBox();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            splitContainer3 = new System.Windows.Forms.SplitContainer();
            Debug_Data_GroupBox = new System.Windows.Forms.GroupBox();
            Events_Grid = new System.Windows.Forms.DataGridView();
            Update_Time_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Fuel_Pressure_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Air_Pressure_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Fuel_Temperature_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Air_Temperature_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Value_To_Save_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Fuel_Viewer = new Viewer.ViewerControl();
            mainMenu.SuspendLayout();
            statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer3)).BeginInit();
            splitContainer3.Panel1.SuspendLayout();
            splitContainer3.Panel2.SuspendLayout();
            splitContainer3.SuspendLayout();
            Debug_Data_GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(Events_Grid)).BeginInit();
            this.SuspendLayout();

            // Communication_Timer
            this.Communication_Timer.Interval = 1;
            this.Communication_Timer.Tick += new System.EventHandler(this.On_Communication_Timer_Tick);

            mainMenu.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.fileToolStripMenuItem1, this.helpToolStripMenuItem});
            mainMenu.Location = new System.Drawing.Point(0, 0);
            mainMenu.Name = "mainMenu";
            mainMenu.Size = new System.Drawing.Size(1228, 24);
            mainMenu.TabIndex = 27;

            fileToolStripMenuItem1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            fileToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.MnuItemOpen, this.toolStripSeparator6, this.mnuItemSave, this.toolStripSeparator1, this.exitToolStripMenuItem});
            fileToolStripMenuItem1.ForeColor = System.Drawing.Color.DeepSkyBlue;
            fileToolStripMenuItem1.Name = "fileToolStripMenuItem1";
            fileToolStripMenuItem1.Size = new System.Drawing.Size(37, 20);
            fileToolStripMenuItem1.Text = "&File";
            
            MnuItemOpen.Name = "MnuItemOpen";
            MnuItemOpen.ShortcutKeys = System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control;
            MnuItemOpen.Size = new System.Drawing.Size(199, 22);
            MnuItemOpen.Text = "&Open Log File...";
            MnuItemOpen.Click += this.Open_Log_File_Button_Click;

            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new System.Drawing.Size(196, 6);

            mnuItemSave.Name = "mnuItemSave";
            mnuItemSave.ShortcutKeys = System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control;
            mnuItemSave.Size = new System.Drawing.Size(199, 22);
            mnuItemSave.Text = "&Save Log File";
            mnuItemSave.Click += this.Save_Log_File_Button_Click; 

            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(196, 6);

            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            exitToolStripMenuItem.Text = "&Exit";
            exitToolStripMenuItem.Click += this.Exit_Button_Click; 

            helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.aboutToolStripMenuItem, this.Show_Development_Tools_Button});
            helpToolStripMenuItem.ForeColor = System.Drawing.Color.DeepSkyBlue;
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            helpToolStripMenuItem.Text = "&Help";

            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            aboutToolStripMenuItem.Text = "About...";
            aboutToolStripMenuItem.Click += this.About_Button_Click; 

            Show_Development_Tools_Button.CheckOnClick = true;
            Show_Development_Tools_Button.Name = "Show_Development_Tools_Button";
            Show_Development_Tools_Button.Size = new System.Drawing.Size(207, 22);
            Show_Development_Tools_Button.Text = "Show Development Tools";
            Show_Development_Tools_Button.CheckedChanged += (sender, e) => Star_Link_Type_Combo.Visible = Show_Development_Tools_Button.Checked;

            Open_File_Dlg.FileName = "openFileDialog1";

            Star_Link_Type_Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            Star_Link_Type_Combo.Enabled = false;
            Star_Link_Type_Combo.FormattingEnabled = true;
            Star_Link_Type_Combo.Items.AddRange(new object[] { "ZALTAZO", "GENERIC"});
            Star_Link_Type_Combo.Location = new System.Drawing.Point(3, 698);
            Star_Link_Type_Combo.Name = "Star_Link_Type_Combo";
            Star_Link_Type_Combo.Size = new System.Drawing.Size(122, 22);
            Star_Link_Type_Combo.TabIndex = 81;
            Star_Link_Type_Combo.TabStop = false;
            toolTip1.SetToolTip(Star_Link_Type_Combo, "StarLink Type");
            Star_Link_Type_Combo.Visible = false;

            Led_TX.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Led_TX.BackColor = System.Drawing.Color.Gray;
            Led_TX.Location = new System.Drawing.Point(1200, 4);
            Led_TX.Name = "Led_TX";
            Led_TX.Size = new System.Drawing.Size(23, 17);
            Led_TX.TabIndex = 33;
            toolTip1.SetToolTip(Led_TX, "TX Communication");

            Led_RX.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Led_RX.BackColor = System.Drawing.Color.Gray;
            Led_RX.Location = new System.Drawing.Point(1171, 4);
            Led_RX.Name = "Led_RX";
            Led_RX.Size = new System.Drawing.Size(23, 17);
            Led_RX.TabIndex = 32;
            toolTip1.SetToolTip(Led_RX, "RX Communication");

            Status_Label.AutoToolTip = true;
            Status_Label.BackColor = System.Drawing.Color.Transparent;
            Status_Label.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            Status_Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Status_Label.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            Status_Label.Name = "Status_Label";
            Status_Label.Size = new System.Drawing.Size(606, 17);
            Status_Label.Spring = true;
            Status_Label.Text = "The Unit Is Disconnected";
            Status_Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Status_Label.ToolTipText = "Device Connection Status";

            Version_Status_Label.AutoToolTip = true;
            Version_Status_Label.BackColor = System.Drawing.Color.Transparent;
            Version_Status_Label.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            Version_Status_Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Version_Status_Label.ForeColor = System.Drawing.Color.Blue;
            Version_Status_Label.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            Version_Status_Label.Name = "Version_Status_Label";
            Version_Status_Label.Size = new System.Drawing.Size(606, 17);
            Version_Status_Label.Spring = true;
            Version_Status_Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            statusStrip1.AllowItemReorder = true;
            statusStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { Status_Label, Version_Status_Label});
            statusStrip1.Location = new System.Drawing.Point(0, 750);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(1228, 22);
            statusStrip1.TabIndex = 29;
            statusStrip1.Text = "statusStrip1";

            splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            splitContainer1.IsSplitterFixed = true;
            splitContainer1.Location = new System.Drawing.Point(0, 24);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            splitContainer1.Panel1.Controls.Add(Star_Link_Type_Combo);
            splitContainer1.Panel1.Controls.Add(Do_Reset_Button);
            splitContainer1.Panel1.Controls.Add(Clear_Data_From_GUI_Button);
            splitContainer1.Panel1.Controls.Add(ConnectButton);
            splitContainer1.Panel1.Controls.Add(DisconnectButton);
            splitContainer1.Panel1.Controls.Add(ComComboBox);
            splitContainer1.Panel2.Controls.Add(tabControl1);
            splitContainer1.Size = new System.Drawing.Size(1228, 726);
            splitContainer1.SplitterDistance = 131;
            splitContainer1.SplitterWidth = 2;
            splitContainer1.TabIndex = 28;

            Do_Reset_Button.AutoSize = true;
            Do_Reset_Button.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            Do_Reset_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Do_Reset_Button.Image = (Image)resources.GetObject("Do_Reset_Button.Image");
            Do_Reset_Button.Location = new System.Drawing.Point(4, 124);
            Do_Reset_Button.Name = "Do_Reset_Button";
            Do_Reset_Button.Size = new System.Drawing.Size(122, 46);
            Do_Reset_Button.TabIndex = 28;
            Do_Reset_Button.TabStop = false;
            Do_Reset_Button.Text = "Reset To Unit";
            Do_Reset_Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            Do_Reset_Button.UseCompatibleTextRendering = true;
            Do_Reset_Button.UseVisualStyleBackColor = false;
            Do_Reset_Button.Click += this.Do_Reset_Button_Click;

            Clear_Data_From_GUI_Button.Anchor = AnchorStyles.Top;
            Clear_Data_From_GUI_Button.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            Clear_Data_From_GUI_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Clear_Data_From_GUI_Button.Image = (Image)resources.GetObject("Clear_Data_From_GUI_Button.Image");
            Clear_Data_From_GUI_Button.Location = new System.Drawing.Point(3, 172);
            Clear_Data_From_GUI_Button.Name = "Clear_Data_From_GUI_Button";
            Clear_Data_From_GUI_Button.Size = new System.Drawing.Size(122, 43);
            Clear_Data_From_GUI_Button.TabIndex = 319;
            Clear_Data_From_GUI_Button.Text = "Clear Data";
            Clear_Data_From_GUI_Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            Clear_Data_From_GUI_Button.UseVisualStyleBackColor = false;
            Clear_Data_From_GUI_Button.Click += this.Reset_Debug_Data_Button_Click;

            ConnectButton.AutoSize = true;
            ConnectButton.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            ConnectButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            ConnectButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ConnectButton.Image = (Image)resources.GetObject("ConnectButton.Image");
            ConnectButton.Location = new System.Drawing.Point(4, 28);
            ConnectButton.Name = "ConnectButton";
            ConnectButton.Size = new System.Drawing.Size(122, 46);
            ConnectButton.TabIndex = 22;
            ConnectButton.TabStop = false;
            ConnectButton.Text = "Connect...";
            ConnectButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ConnectButton.UseCompatibleTextRendering = true;
            ConnectButton.UseVisualStyleBackColor = false;
            ConnectButton.Click += this.ConnectButton_Click; 

            DisconnectButton.AutoSize = true;
            DisconnectButton.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            DisconnectButton.Enabled = false;
            DisconnectButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            DisconnectButton.Image = (Image)resources.GetObject("DisconnectButton.Image");
            DisconnectButton.Location = new System.Drawing.Point(4, 76);
            DisconnectButton.Name = "DisconnectButton";
            DisconnectButton.Size = new System.Drawing.Size(122, 46);
            DisconnectButton.TabIndex = 23;
            DisconnectButton.TabStop = false;
            DisconnectButton.Text = "...Disconnect";
            DisconnectButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            DisconnectButton.UseCompatibleTextRendering = true;
            DisconnectButton.UseVisualStyleBackColor = false;
            DisconnectButton.Click += this.DisconnectButton_Click; 

            ComComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ComComboBox.FormattingEnabled = true;
            ComComboBox.Location = new System.Drawing.Point(4, 3);
            ComComboBox.Name = "ComComboBox";
            ComComboBox.Size = new System.Drawing.Size(122, 22);
            ComComboBox.TabIndex = 26;
            ComComboBox.TabStop = false;
            ComComboBox.SelectedIndexChanged += this.ComComboBox_SelectedIndexChanged; 

            tabControl1.Controls.Add(tabPage1);
            tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl1.Location = new System.Drawing.Point(0, 0);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(1093, 724);
            tabControl1.TabIndex = 87;

            tabPage1.Controls.Add(splitContainer3);
            tabPage1.Location = new System.Drawing.Point(4, 23);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new System.Windows.Forms.Padding(3);
            tabPage1.Size = new System.Drawing.Size(1085, 697);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Settings";
            tabPage1.UseVisualStyleBackColor = true;

            splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainer3.IsSplitterFixed = true;
            splitContainer3.Location = new System.Drawing.Point(3, 3);
            splitContainer3.Name = "splitContainer3";
            splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            splitContainer3.Panel1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            splitContainer3.Panel1.Controls.Add(Debug_Data_GroupBox);
            splitContainer3.Panel2.Controls.Add(Events_Grid);
            splitContainer3.Size = new System.Drawing.Size(1079, 691);
            splitContainer3.SplitterDistance = 538;
            splitContainer3.TabIndex = 87;

            Debug_Data_GroupBox.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            Debug_Data_GroupBox.Controls.Add(Fuel_Viewer);
            Debug_Data_GroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            Debug_Data_GroupBox.ForeColor = System.Drawing.Color.DeepSkyBlue;
            Debug_Data_GroupBox.Location = new System.Drawing.Point(0, 0);
            Debug_Data_GroupBox.Name = "Debug_Data_GroupBox";
            Debug_Data_GroupBox.Size = new System.Drawing.Size(1075, 534);
            Debug_Data_GroupBox.TabIndex = 313;
            Debug_Data_GroupBox.TabStop = false;
            Debug_Data_GroupBox.Text = "View Debug Data";

            //
            // Events_Grid
            //
            this.Events_Grid.AllowUserToAddRows = false;
            this.Events_Grid.AllowUserToDeleteRows = false;
            this.Events_Grid.AllowUserToResizeColumns = false;
            this.Events_Grid.AllowUserToResizeRows = false;
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.Events_Grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.Events_Grid.BackgroundColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.Events_Grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.Events_Grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Events_Grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.Events_Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Events_Grid.Columns.AddRange(new DataGridViewColumn[]
            {
                this.Update_Time_Column,
                this.Fuel_Pressure_Column,
                this.Air_Pressure_Column,
                this.Fuel_Temperature_Column,
                this.Air_Temperature_Column,
                this.Value_To_Save_Column
            });
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Events_Grid.DefaultCellStyle = dataGridViewCellStyle3;
            this.Events_Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Events_Grid.GridColor = System.Drawing.Color.White;
            this.Events_Grid.Location = new System.Drawing.Point(0, 0);
            this.Events_Grid.MultiSelect = false;
            this.Events_Grid.Name = "Events_Grid";
            this.Events_Grid.ReadOnly = true;
            this.Events_Grid.RowHeadersVisible = false;
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.Events_Grid.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.Events_Grid.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.Events_Grid.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
            this.Events_Grid.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.Events_Grid.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.Events_Grid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Events_Grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.Events_Grid.Size = new System.Drawing.Size(1075, 145);
            this.Events_Grid.TabIndex = 0;
            this.Events_Grid.TabStop = false; 

            // 
            // Update_Time_Column
            // 
            this.Update_Time_Column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Update_Time_Column.HeaderText = "Update Time";
            this.Update_Time_Column.MinimumWidth = 50;
            this.Update_Time_Column.Name = "Update_Time_Column";
            this.Update_Time_Column.ReadOnly = true;
            this.Update_Time_Column.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Update_Time_Column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Update_Time_Column.ToolTipText = "The Event Update Time";

            // 
            // Fuel_Pressure_Column
            // 
            this.Fuel_Pressure_Column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Fuel_Pressure_Column.HeaderText = "Fuel_Pressure";
            this.Fuel_Pressure_Column.MinimumWidth = 50;
            this.Fuel_Pressure_Column.Name = "Fuel_Pressure_Column";
            this.Fuel_Pressure_Column.ReadOnly = true;
            this.Fuel_Pressure_Column.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Fuel_Pressure_Column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            // 
            // Air_Pressure_Column
            // 
            this.Air_Pressure_Column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Air_Pressure_Column.HeaderText = "Air Pressure";
            this.Air_Pressure_Column.MinimumWidth = 50;
            this.Air_Pressure_Column.Name = "Air_Pressure_Column";
            this.Air_Pressure_Column.ReadOnly = true;
            this.Air_Pressure_Column.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Air_Pressure_Column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            // 
            // Fuel_Temperature_Column
            // 
            this.Fuel_Temperature_Column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Fuel_Temperature_Column.HeaderText = "Fuel Temperature";
            this.Fuel_Temperature_Column.MinimumWidth = 50;
            this.Fuel_Temperature_Column.Name = "Fuel_Temperature_Column";
            this.Fuel_Temperature_Column.ReadOnly = true;
            this.Fuel_Temperature_Column.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Fuel_Temperature_Column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;


            // Air_Temperature_Column
            // 
            this.Air_Temperature_Column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Air_Temperature_Column.HeaderText = "Air Temperature";
            this.Air_Temperature_Column.MinimumWidth = 50;
            this.Air_Temperature_Column.Name = "Air_Temperature_Column";
            this.Air_Temperature_Column.ReadOnly = true;
            this.Air_Temperature_Column.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Air_Temperature_Column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            // 
            // Value_To_Save_Column
            // 
            this.Value_To_Save_Column.HeaderText = "Value_To_Save";
            this.Value_To_Save_Column.Name = "Value_To_Save_Column";
            this.Value_To_Save_Column.ReadOnly = true;
            this.Value_To_Save_Column.Visible = false; 

            this.Fuel_Viewer.Air_Pressure_Data_Color = System.Drawing.Color.Black;
            this.Fuel_Viewer.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.Fuel_Viewer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Fuel_Viewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Fuel_Viewer.ForeColor = System.Drawing.Color.Aqua;
            this.Fuel_Viewer.Fuel_Pressure_Data_Color = System.Drawing.Color.Red;
            this.Fuel_Viewer.GridColor = System.Drawing.Color.Gray;
            this.Fuel_Viewer.Location = new System.Drawing.Point(3, 16);
            this.Fuel_Viewer.MinimumSize = new System.Drawing.Size(738, 149);
            this.Fuel_Viewer.Name = "Fuel_Viewer";
            this.Fuel_Viewer.Object_Back_Color = System.Drawing.Color.Silver;
            this.Fuel_Viewer.Sample_Time = 1000F;
            this.Fuel_Viewer.Show_Scroller = true;
            this.Fuel_Viewer.Size = new System.Drawing.Size(1069, 515);
            this.Fuel_Viewer.TabIndex = 308;
            this.Fuel_Viewer.TimeBase = 1000;
            this.Fuel_Viewer.ZoomX = 19F;
            this.Fuel_Viewer.ZoomY = 19F;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1228, 772);
            this.Controls.Add(Led_TX);
            this.Controls.Add(Led_RX);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.mainMenu);
            this.Controls.Add(this.statusStrip1);
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MinimumSize = new System.Drawing.Size(1244, 810);
            this.Name = "Form1";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FuelBLE Configuration Toolurator";
            this.Load += this.On_Load; 

            mainMenu.ResumeLayout(false);
            mainMenu.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            splitContainer3.Panel1.ResumeLayout(false);
            splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer3)).EndInit();
            splitContainer3.ResumeLayout(false);
            Debug_Data_GroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(Events_Grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        override protected void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region GUI Events Function

        private void Erase_All_Events_Button_Click(object sender, EventArgs e)
        {
            Fuel_Viewer.Clear();

            Events_Grid.Rows.Clear();
        }

        private void DisconnectButton_Click(object sender, EventArgs e)
        {
            Do_Disconnect_Operations();
        }

        private void Exit_Button_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void Reset_Debug_Data_Button_Click(object sender, EventArgs e)
        {
            Fuel_Viewer.Clear();

            Events_Grid.Rows.Clear();

            Fuel_Viewer.Show_Scroller = true;
        }

        private void ComComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (PortConection.IsOpen)
                {
                    PortConection.Close();
                }

                PortConection.PortName = ComComboBox.Text;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Pressure Sensor Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void About_Button_Click(object sender, EventArgs e)
        {
            int version_1;
            int version_2;
            string messageText = "";

            messageText = messageText
                        + "            " + "Pressure Sensor Monitor " + "      "
                        + "\n";

            messageText = messageText
                        + "                                                                              "
                        + "\n";

            version_1 = 1;
            messageText = messageText
                        + "            " + "Major Version Number :  " + version_1.ToString()
                        + "\n";

            messageText = messageText
                        + "                                                                              "
                        + "\n";

            version_2 = 0;
            messageText = messageText
                        + "            " + "Minor Version Number :  " + version_2.ToString("00")
                        + "\n";

            messageText = messageText
                        + "                                                                              "
                        + "\n";

            messageText = messageText
                        + "            " + "Copyright (c) VELRADOR Electronic Systems,2020                    "
                        + "\n";

            messageText = messageText
                        + "                                                                              "
                        + "\n";

            messageText = messageText
                        + "            " + "http://www.velrador.example"
                        + "\n";

            MessageBox.Show(messageText, "Pressure Sensor Monitor", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void Open_Log_File_Button_Click(object sender, EventArgs e)
        {
            Open_File_Dlg.Title = "Open Debug Data File";
            Open_File_Dlg.DefaultExt = "CSV";
            Open_File_Dlg.Filter = "Debug Data File(*.CSV)|*.CSV";
            Open_File_Dlg.FileName = "*.CSV";

            if (Open_File_Dlg.ShowDialog() == DialogResult.OK)
            {
                this.Reset_Debug_Data_Button_Click(null, null);

                StreamReader objReader = null;

                try
                {
                    objReader = new StreamReader(Open_File_Dlg.FileName);

                    objReader.BaseStream.Position = 0;
                    while (objReader.EndOfStream == false)
                    {
                        String[] Data_Arr = objReader.ReadLine().Trim().Split(new char[] { '#' });

                        Debug_Message_Object Data_Object = new Debug_Message_Object();

                        if (Data_Arr.Length >= 5)
                        {
                            try
                            {
                                Data_Object.Event_Time_Stamp = DateTime.Parse(Data_Arr[0]);

                                Data_Object.Air_Temp = (float)Convert.ToDecimal(Data_Arr[4]);

                                Data_Object.Fuel_Temp = (float)Convert.ToDecimal(Data_Arr[3]);

                                Data_Object.Air_Pressure = (float)Convert.ToDecimal(Data_Arr[2]);

                                Data_Object.Fuel_Pressure = (float)Convert.ToDecimal(Data_Arr[1]);

                                this.Add_New_Data_To_GUI(Data_Object, false);

                            }

                            catch (Exception)
                            {
                            }
                        }
                    }
                }

                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Pressure Sensor Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                finally
                {
                    if (objReader != null)
                        objReader.Close();
                }


                this.Fuel_Viewer.Add_Value_From_File_Open(0, 0, true);

                Fuel_Viewer.Show_Scroller = true;

            }
        }

        private void Save_Log_File_Button_Click(object sender, EventArgs e)
        {
            if (Events_Grid.RowCount > 0)
            {
                try
                {
                    Save_File_Dlg.Title = "Create Log Data File";
                    Save_File_Dlg.DefaultExt = "CSV";
                    Save_File_Dlg.FileName = "*.CSV";
                    Save_File_Dlg.Filter = "Debug Data File(*.CSV)|*.CSV";

                    if (Save_File_Dlg.ShowDialog() == DialogResult.OK)
                    {
                        StreamWriter File_Writer = new StreamWriter(Save_File_Dlg.FileName);

                        File_Writer.AutoFlush = true;

                        File_Writer.BaseStream.Position = 0;
                        File_Writer.WriteLine("Time Stamp # Fuel_Pressure # Air Pressure # Fuel Temperature # Air Temperature #");

                        for (int i = 0; i < Events_Grid.RowCount; i++)
                        {
                            try
                            {
                                File_Writer.WriteLine(Convert.ToString(Events_Grid.Rows[i].Cells[5].Value));
                            }

                            catch (Exception)
                            {
                            }
                        }


                        File_Writer.Close();

                        MessageBox.Show("The debug data file was created.", "Pressure Sensor Monitor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }
                catch (Exception)
                {
                    MessageBox.Show("Cannot create the data debug file due to an application data error.", "Pressure Sensor Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("There is no data to save.", "Pressure Sensor Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void ConnectButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (PortConection.IsOpen == false)
                {
                    PortConection.Open();
                }

                Communication_Timer.Start();

                Reset_Communication_Variabels();

                this.Reset_Debug_Data_Button_Click(null, null);


                Commands_List.Add(Message_Builder.Get_Load_Version_Command(0));
                Send_Load_Version_Command = true;

                Set_Button_States(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Pressure Sensor Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Do_Disconnect_Operations();
            }
        }

        private void Do_Reset_Button_Click(object sender, EventArgs e)
        {
            Reset_Communication_Variabels();

            Set_Button_States(true);

            if (ENET3.Send_Command_To_Comm(PortConection, Message_Builder.Get_Do_Reset_To_Device_Command(0), Is_Zaltazo_Communication(), 0))
            {
                MessageBox.Show("Succsessfully Finished To Preform Reset To Device.", "Pressure Sensor Monitor ", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

            }

            Set_Button_States(false);
        }

        private void Reset_Communication_Variabels()
        {
            if (null == Commands_List)
            {
                Commands_List = new List<String>();
            }

            else
            {
                Commands_List.Clear();
            }

            Commands_List_Position = 0;
            Send_Command_Timeout_Timer = 0;
            Send_Command_Total_Retries = 0;
            Send_Load_Version_Command = false;
        }

        private void Do_Disconnect_Operations()
        {
            try
            {
                if (PortConection.IsOpen)
                {
                    PortConection.Close();
                }

                Communication_Timer.Stop();

                Reset_Communication_Variabels();

                ConnectButton.Enabled = true;
                ComComboBox.Enabled = true;
                Star_Link_Type_Combo.Enabled = true;
                DisconnectButton.Enabled = false;
                Do_Reset_Button.Enabled = false;

                Status_Label.Text = "The Unit Is Disconnected";
                Version_Status_Label.Text = "";

                Fuel_Viewer.Show_Scroller = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Pressure Sensor Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Set_Button_States(bool For_Communication_Start)
        {
            if (For_Communication_Start == true)
            {
                ConnectButton.Enabled = false;
                ComComboBox.Enabled = false;
                Star_Link_Type_Combo.Enabled = false;
                DisconnectButton.Enabled = false;
                Do_Reset_Button.Enabled = false;
            }

            else
            {
                ConnectButton.Enabled = false;
                ComComboBox.Enabled = false;
                Star_Link_Type_Combo.Enabled = false;
                DisconnectButton.Enabled = true;
                Do_Reset_Button.Enabled = true;

                Status_Label.Text = "The Unit Is Connected";
            }
        }

        private void On_Load(object sender, EventArgs e)
        {
            GetAvailableComPorts();

            Reset_Communication_Variabels();

            ConnectButton.Enabled = true;
            ComComboBox.Enabled = true;
            Star_Link_Type_Combo.Enabled = true;
            DisconnectButton.Enabled = false;
            Do_Reset_Button.Enabled = false;

            ENET3 = new Enet3_Manager();
            Message_Builder = new Message_Builder_Class();

            Star_Link_Type_Combo.SelectedIndex = 1;

            int Displayed_Version_Major = 1;
            int Displayed_Version_Minor = 0;

            this.Text = "Pressure Sensor Monitor Version: " + Displayed_Version_Major.ToString() + "." + Displayed_Version_Minor.ToString("00");

            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();
        }

        private void On_Communication_Timer_Tick(object sender, EventArgs e)
        {
            ENET3.Time_Intterupt();

            Process_Leds();

            if (Commands_List != null && Commands_List.Count > 0) // Send Commands List
            {
                if (Send_Command_Timeout_Timer > 0) // Wait For Command Response
                {
                    Send_Command_Timeout_Timer--;
                }

                if (Send_Command_Timeout_Timer == 0) // Check Response Timeout
                {
                    if (Send_Command_Total_Retries <= 3)  // Retry To Send Command
                    {
                        ENET3.Send_Command_To_Comm(PortConection, Commands_List[Commands_List_Position], Is_Zaltazo_Communication(), 0);
                        Send_Command_Timeout_Timer = 300;
                        Send_Command_Total_Retries++;
                    }
                    else  // End Communication
                    {
                        Reset_Communication_Variabels();

                        MessageBox.Show("There is no response from the unit. Try to reconnect.", "Pressure Sensor Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        this.DisconnectButton_Click(null, null);
                    }
                }

                else // Wait For Response and Read
                {
                    if (ENET3.Read_Data_From_Comm(PortConection))
                    {
                        Process_Message_Result Proccess_Info = Process_Recieved_Message(ENET3.Incoming_Data_Buffer);

                        switch (Proccess_Info.Message_Result)
                        {
                            case 1:
                            case 2:
                            case 3:
                                {
                                    if (Proccess_Info.Message_Result == 2)
                                    {
                                        ENET3.Send_ACK_Or_NCK(PortConection, true);
                                    }

                                    Commands_List_Position++;

                                    if (Commands_List_Position >= Commands_List.Count)
                                    {
                                        Reset_Communication_Variabels();
                                        Set_Button_States(false);


                                        if (Proccess_Info.Text_Result != "")
                                        {
                                            MessageBox.Show(Proccess_Info.Text_Result, "Pressure Sensor Monitor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                    }

                                    else
                                    {
                                        int Percent_Done = (Commands_List_Position * 100) / Commands_List.Count;
                                        Status_Label.Text = Percent_Done.ToString() + " % ";
                                        Send_Command_Timeout_Timer = 0;
                                        Send_Command_Total_Retries = 0;
                                    }
                                }
                                break;

                            case 4:
                            case 5:
                                {
                                    if (Proccess_Info.Message_Result == 5)
                                    {
                                        ENET3.Send_ACK_Or_NCK(PortConection, true);
                                    }

                                    Reset_Communication_Variabels();
                                    Set_Button_States(false);

                                    MessageBox.Show(Proccess_Info.Text_Result, "Pressure Sensor Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                break;
                        }
                    }
                }
            }

            else // Read Response
            {
                if (ENET3.Read_Data_From_Comm(PortConection))
                {
                    Process_Recieved_Message(ENET3.Incoming_Data_Buffer);
                }
            }
        }

        private void Process_Leds()
        {
            if (Globals.Led_Rx_Cnt != 0)
            {
                if (Globals.Led_Rx_Cnt != 0)
                    Globals.Led_Rx_Cnt--;

                if (Globals.Led_Rx_Cnt != 0)
                {
                    Led_RX.BackColor = Color.LimeGreen;

                }
                else
                {
                    Led_RX.BackColor = Color.Gray;

                }

            }

            if (Globals.Led_Tx_Cnt != 0)
            {
                if (Globals.Led_Tx_Cnt != 0)
                    Globals.Led_Tx_Cnt--;

                if (Globals.Led_Tx_Cnt != 0)
                {
                    Led_TX.BackColor = Color.Red;

                }
                else
                {
                    Led_TX.BackColor = Color.Gray;

                }
            }

        }

        private Process_Message_Result Process_Recieved_Message(List<byte> Data_List)
        {
            Process_Message_Result Result_Info = new Process_Message_Result();

            if (Send_Load_Version_Command == true)
            {
                if (Process_Recieved_Version_Information(Data_List) == true)
                {
                    Result_Info.Message_Result = 2;
                    Result_Info.Text_Result = "The Device Is Connected";
                }

                else
                {
                    Result_Info.Message_Result = 6;
                    Result_Info.Text_Result = "";
                }

            }


            else
            {
                if (Process_Recieved_Debug_Message(Data_List))
                {
                    ENET3.Do_Init();
                }

            }

            return Result_Info;
        }

        private bool Process_Recieved_Version_Information(List<byte> Data_List)
        {
            List<String> Fixed_Data_List = Get_Fixed_Data_List(Data_List);

            if (Fixed_Data_List != null && Fixed_Data_List.Count >= 5)
            {
                if (Fixed_Data_List[0] == "1")
                {
                    Version_Status_Label.Text = "SV: " + Fixed_Data_List[1] + "." + Fixed_Data_List[2] + " , " + "HV: " + Fixed_Data_List[3] + "." + Fixed_Data_List[4];

                    this.Status_Label.Text = "The Unit Is Connected";

                    this.Set_Button_States(false);

                    return true;
                }
            }

            return false;

        }

        private bool Process_Recieved_Debug_Message(List<byte> Data_List)
        {
            try
            {

                List<String> Fixed_Data_List = Get_Fixed_Data_List(Data_List);

                if (Fixed_Data_List != null && Fixed_Data_List.Count >= 5)
                {

                    if (Fixed_Data_List[0] == "3")
                    {
                        ENET3.Send_ACK_Or_NCK(PortConection, true);

                        Debug_Message_Object Data_Object = new Debug_Message_Object();

                        Data_Object.Event_Time_Stamp = DateTime.Now;
                        Data_Object.Fuel_Pressure = Get_Fixed_Pressure_Value(Fixed_Data_List[1]);
                        Data_Object.Air_Pressure = Get_Fixed_Pressure_Value(Fixed_Data_List[2]);
                        Data_Object.Fuel_Temp = Get_Fixed_Temperature_Value(Fixed_Data_List[3]);
                        Data_Object.Air_Temp = Get_Fixed_Temperature_Value(Fixed_Data_List[4]);


                        this.Add_New_Data_To_GUI(Data_Object, true);

                        return true;
                    }

                    else
                        return false;
                }

                else
                    return false;
            }

            catch (Exception)
            {
                return false;
            }

        }


        private void Add_New_Data_To_GUI(Debug_Message_Object Data_Object, bool Is_Live_Watch)
        {
            if (Data_Object != null)
            {
                try
                {
                    Events_Grid.Rows.Add();

                    //Time
                    Events_Grid.Rows[Events_Grid.RowCount - 1].Cells[0].Value = Data_Object.Event_Time_Stamp.ToLongTimeString();

                    //Fuel Pressure
                    Events_Grid.Rows[Events_Grid.RowCount - 1].Cells[1].Value = Data_Object.Fuel_Pressure.ToString("0.00");

                    //Air Pressure
                    Events_Grid.Rows[Events_Grid.RowCount - 1].Cells[2].Value = Data_Object.Air_Pressure.ToString("0.00");

                    Events_Grid.Rows[Events_Grid.RowCount - 1].Cells[3].Value = Data_Object.Fuel_Temp.ToString("0.00");

                    Events_Grid.Rows[Events_Grid.RowCount - 1].Cells[4].Value = Data_Object.Air_Temp.ToString("0.00");


                    Events_Grid.Rows[Events_Grid.RowCount - 1].Cells[5].Value = this.Get_Object_As_String(Data_Object);

                    Events_Grid.CurrentCell = Events_Grid.Rows[Events_Grid.RowCount - 1].Cells[0];

                    if (Is_Live_Watch == true)
                    {
                        Fuel_Viewer.Add_Live_Value(Data_Object.Fuel_Pressure, Data_Object.Air_Pressure);
                    }

                    else
                    {
                        Fuel_Viewer.Add_Value_From_File_Open(Data_Object.Fuel_Pressure, Data_Object.Air_Pressure, false);
                    }

                    Fuel_Viewer.Show_Scroller = false;

                }

                catch (Exception)
                {
                }
            }
        }

        private String Get_Object_As_String(Debug_Message_Object Data_Object)
        {
            if (Data_Object != null)
            {
                try
                {
                    String Data_Level = "";

                    Data_Level = Data_Level + Data_Object.Event_Time_Stamp.ToLongTimeString() + "#";

                    Data_Level = Data_Level + Data_Object.Fuel_Pressure.ToString("0.00") + "#";

                    Data_Level = Data_Level + Data_Object.Air_Pressure.ToString("0.00") + "#";

                    Data_Level = Data_Level + Data_Object.Fuel_Temp.ToString("0.00") + "#";

                    Data_Level = Data_Level + Data_Object.Air_Temp.ToString("0.00") + "#";


                    return Data_Level;
                }

                catch (Exception)
                {
                }
            }

            return "";
        }

        #endregion


        #region Computer Communication

        private void GetAvailableComPorts()
        {
            ComComboBox.Items.Clear();

            String[] ports = SerialPort.GetPortNames();

            for (int i = 0; i < ports.Length; i++)
            {
                this.ComComboBox.Items.Add(Get_Fixed_Port_Name(ports[i]));
            }

            if (ports.Length > 0)
            {
                ComComboBox.SelectedIndex = 0;

                PortConection.PortName = ComComboBox.Text;
            }
        }

        private String Get_Fixed_Port_Name(String Original_Port_Name)
        {
            for (int i = Original_Port_Name.Length - 1; i > 0; i--)
            {
                if ((Original_Port_Name[i] >= '0') && (Original_Port_Name[i] <= '9'))
                {
                    return Original_Port_Name;
                }

                Original_Port_Name = Original_Port_Name.Remove(i, 1);
            }

            return null;
        }

        private bool Is_Zaltazo_Communication()
        {
            return Star_Link_Type_Combo.SelectedIndex == 0;
        }

        private List<String> Get_Fixed_Data_List(List<byte> Data_List)
        {
            try
            {
                List<byte> New_Data_List = new List<byte>(Data_List);

                if (New_Data_List.Count > 5)
                {
                    New_Data_List.RemoveRange(0, 5);

                    String Data_Arr = Encoding.Default.GetString(New_Data_List.ToArray());

                    String[] List_Data = Data_Arr.Trim().Split(new char[] { ',' });

                    List<String> Param_Result = new List<string>();

                    int Fix_Offset = (Is_Zaltazo_Communication() == true) ? (1) : (0);

                    if (List_Data != null && List_Data.Length > 0)
                    {
                        for (int i = Fix_Offset; i < List_Data.Length; i++)
                        {
                            Param_Result.Add(List_Data[i]);
                        }

                        return Param_Result;
                    }
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        private float Get_Fixed_Pressure_Value(String Original_Value)
        {
            if (Original_Value != null && Original_Value != "")
            {
                try
                {
                    return (float)((float)Convert.ToUInt32(Original_Value) / 100.0);
                }

                catch (Exception)
                {
                }
            }

            return 0;
        }

        private float Get_Fixed_Temperature_Value(String Original_Value)
        {
            if (Original_Value != null && Original_Value != "")
            {
                try
                {
                    return (float)((float)Convert.ToInt32(Original_Value) / 100.0);
                }

                catch (Exception)
                {
                }

            }

            return 0;
        }

        #endregion
    }
}
