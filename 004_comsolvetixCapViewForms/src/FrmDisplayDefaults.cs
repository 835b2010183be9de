/*
 * Implements a live-editing display settings dialog. Load copies the current values from DbScreen,
 * DrNodalForce.LOADDIM and the project unit-system property into the tabs' controls. Most control
 * handlers then write their value straight back and call DbScreen.NewDraw or ReDraw, so there is
 * no separate apply step. The NoReset flag stays true while the controls are filled in, and the
 * handlers that test it ignore those programmatic changes. The colour buttons double as the
 * working copy of the four screen colours. The six reaction checkboxes map to a Bool6D in Fx, Fy,
 * Fz, Mx, My, Mz order.
 */
namespace com.solvetix.CapView.Forms
{
	using com.solvetix.Objects;
	using com.solvetix.CapView.DB.Objects;
	using com.solvetix.CapView.Util;
	using com.solvetix.UtilG;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class FrmDisplayDefaults : FrmCapBase
	{
		private GroupBox groupBox2;
		private Label label1;
		private Label label2;
		private NumericUpDown nudNodeSensitivity;
		private NumericUpDown nudMemberSensitivity;
		private Button btnDisplayUnits;
		private GroupBox groupBox3;
		private ComboBox cmbUnitSystem;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private ComboBox cmbNodeID;
		private ComboBox cmbMemberID;
		private ComboBox cmbWaterSurface;
		private ComboBox cmbNodalLoad;
		private ComboBox cmbMember;
		private Label label8;
		private ComboBox cmbApplicable;
		private GroupBox groupBox1;
		private Label label9;
		private ComboBox cmbPlotMode;
		private Label label10;
		private ComboBox cmbNode;
		private TabControl tabControl1;
		private TabPage tabObjectDisp;
		private TabPage tabID;
		private TabPage tabSensitivity;
		private TabPage tabUnit;
		private Label label11;
		private ComboBox cmbMudline;
		private GroupBox groupBox4;
		private NumericUpDown nudNodeSize;
		private Label label12;
		private TabPage tabEffects;
		private Label label23;
		private TabPage tabLabel;
		private Label label13;
		private Label label14;
		private Label label15;
		private TextBox txtStaticTitle;
		private GroupBox grpDynamicTitle;
		private Label label16;
		private TextBox txtTimeTitle;
		private Label label17;
		private TextBox txtLodStepTitle;
		private TabPage tabColor;
		private Label label21;
		private Label label20;
		private Label label19;
		private Label label18;
		private Button btnColorDefault;
		private Button btnColorSelected;
		private Button btnColorHighlighted;
		private Button btnColorBackground;
		private Label label22;
		private ComboBox cmbColor;
		private ComboBox cmbColorsGradient;
		private ComboBox cmbNodalLoadID;
		private Label label24;
		private Button btnClose;
		private CheckBox chkMaxIRLabel;
		private CheckBox chkInelasticLabel;
		private CheckBox chkFatigueLabel;
		private TextBox txtCurrentPointerSize;
		private Label label25;
		private Label label26;
		private ComboBox cmbEndReleaseDisplay;
		private GroupBox groupBox5;
		private GroupBox groupBox6;
		private NumericUpDown nudEndReleaseDisplaySize;
		private Label label27;
		private NumericUpDown nudNFSize;
		private Label label28;
		private Label label29;
		private ComboBox cmbBoundaryCond;
		private TabPage tabReaction;
		private GroupBox groupBox7;
		private CheckBox chkBcMy;
		private CheckBox chkBcMz;
		private CheckBox chkBcMx;
		private CheckBox chkBcFy;
		private CheckBox chkBcFz;
		private CheckBox chkBcFx;
		private Button btnBcCheck3Ms;
		private Button btnBcCheck3Fs;
		private Button btnBcCheckAll;
		private Button btnBcUncheckAll;
		private Label label30;
		private ComboBox cmbTextSize;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Starts true, so the ValueChanged events raised by the designer values in
		/// InitializeComponent and by Load's assignments return early instead of overwriting
		/// DbScreen. Load clears it last, even when initialisation failed.
		/// </summary>
		private bool NoReset = true;

		/// <summary>
		/// Field initialisers run when the form is constructed, so the "Original" colour preset
		/// restores the colours as they were when this dialog was created, not as they were at any
		/// later point.
		/// </summary>
		private Color OriginalQuerySelectColor = DbScreen.QuerySelectColor;
		private Color OriginalBackgroundColor = DbScreen.BackgroundColor;
		private Color OriginalHighlightedColor = DbScreen.HighlightedColor;
		private Color OriginalDefaultColor = DbScreen.DefaultColor;

		public FrmDisplayDefaults()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.nudMemberSensitivity = new System.Windows.Forms.NumericUpDown();
			this.nudNodeSensitivity = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnDisplayUnits = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.cmbUnitSystem = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.cmbApplicable = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cmbNodeID = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbMemberID = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.cmbNode = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.cmbWaterSurface = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.cmbNodalLoad = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbMember = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.cmbPlotMode = new System.Windows.Forms.ComboBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabObjectDisp = new System.Windows.Forms.TabPage();
			this.label29 = new System.Windows.Forms.Label();
			this.cmbBoundaryCond = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.cmbMudline = new System.Windows.Forms.ComboBox();
			this.tabID = new System.Windows.Forms.TabPage();
			this.label30 = new System.Windows.Forms.Label();
			this.cmbTextSize = new System.Windows.Forms.ComboBox();
			this.cmbNodalLoadID = new System.Windows.Forms.ComboBox();
			this.label24 = new System.Windows.Forms.Label();
			this.tabSensitivity = new System.Windows.Forms.TabPage();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.nudNFSize = new System.Windows.Forms.NumericUpDown();
			this.label28 = new System.Windows.Forms.Label();
			this.nudNodeSize = new System.Windows.Forms.NumericUpDown();
			this.label12 = new System.Windows.Forms.Label();
			this.tabUnit = new System.Windows.Forms.TabPage();
			this.tabLabel = new System.Windows.Forms.TabPage();
			this.txtCurrentPointerSize = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.txtStaticTitle = new System.Windows.Forms.TextBox();
			this.grpDynamicTitle = new System.Windows.Forms.GroupBox();
			this.label16 = new System.Windows.Forms.Label();
			this.txtTimeTitle = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.txtLodStepTitle = new System.Windows.Forms.TextBox();
			this.tabColor = new System.Windows.Forms.TabPage();
			this.label22 = new System.Windows.Forms.Label();
			this.cmbColor = new System.Windows.Forms.ComboBox();
			this.btnColorBackground = new System.Windows.Forms.Button();
			this.btnColorHighlighted = new System.Windows.Forms.Button();
			this.btnColorSelected = new System.Windows.Forms.Button();
			this.btnColorDefault = new System.Windows.Forms.Button();
			this.label21 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.tabReaction = new System.Windows.Forms.TabPage();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.btnBcCheck3Ms = new System.Windows.Forms.Button();
			this.btnBcCheck3Fs = new System.Windows.Forms.Button();
			this.btnBcCheckAll = new System.Windows.Forms.Button();
			this.btnBcUncheckAll = new System.Windows.Forms.Button();
			this.chkBcMy = new System.Windows.Forms.CheckBox();
			this.chkBcMz = new System.Windows.Forms.CheckBox();
			this.chkBcMx = new System.Windows.Forms.CheckBox();
			this.chkBcFy = new System.Windows.Forms.CheckBox();
			this.chkBcFz = new System.Windows.Forms.CheckBox();
			this.chkBcFx = new System.Windows.Forms.CheckBox();
			this.tabEffects = new System.Windows.Forms.TabPage();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.nudEndReleaseDisplaySize = new System.Windows.Forms.NumericUpDown();
			this.label27 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.cmbEndReleaseDisplay = new System.Windows.Forms.ComboBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.chkMaxIRLabel = new System.Windows.Forms.CheckBox();
			this.chkInelasticLabel = new System.Windows.Forms.CheckBox();
			this.chkFatigueLabel = new System.Windows.Forms.CheckBox();
			this.label23 = new System.Windows.Forms.Label();
			this.cmbColorsGradient = new System.Windows.Forms.ComboBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudMemberSensitivity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudNodeSensitivity)).BeginInit();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabObjectDisp.SuspendLayout();
			this.tabID.SuspendLayout();
			this.tabSensitivity.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudNFSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudNodeSize)).BeginInit();
			this.tabUnit.SuspendLayout();
			this.tabLabel.SuspendLayout();
			this.grpDynamicTitle.SuspendLayout();
			this.tabColor.SuspendLayout();
			this.tabReaction.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.tabEffects.SuspendLayout();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudEndReleaseDisplaySize)).BeginInit();
			this.groupBox5.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.nudMemberSensitivity);
			this.groupBox2.Controls.Add(this.nudNodeSensitivity);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Location = new System.Drawing.Point(19, 26);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(564, 113);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Select Sensitivity";
			// 
			// nudMemberSensitivity
			// 
			this.nudMemberSensitivity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.nudMemberSensitivity.Location = new System.Drawing.Point(282, 66);
			this.nudMemberSensitivity.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.nudMemberSensitivity.Name = "nudMemberSensitivity";
			this.nudMemberSensitivity.Size = new System.Drawing.Size(258, 26);
			this.nudMemberSensitivity.TabIndex = 3;
			this.nudMemberSensitivity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudMemberSensitivity.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.nudMemberSensitivity.ValueChanged += new System.EventHandler(this.nudMemberSensitivity_ValueChanged);
			// 
			// nudNodeSensitivity
			// 
			this.nudNodeSensitivity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.nudNodeSensitivity.Location = new System.Drawing.Point(282, 23);
			this.nudNodeSensitivity.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.nudNodeSensitivity.Name = "nudNodeSensitivity";
			this.nudNodeSensitivity.Size = new System.Drawing.Size(258, 26);
			this.nudNodeSensitivity.TabIndex = 2;
			this.nudNodeSensitivity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudNodeSensitivity.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nudNodeSensitivity.ValueChanged += new System.EventHandler(this.nudNodeSensitivity_ValueChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(26, 70);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 24);
			this.label2.TabIndex = 1;
			this.label2.Text = "Member Sensitivity";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(26, 35);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Node Sensitivity";
			// 
			// btnDisplayUnits
			// 
			this.btnDisplayUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDisplayUnits.Enabled = false;
			this.btnDisplayUnits.Location = new System.Drawing.Point(451, 35);
			this.btnDisplayUnits.Name = "btnDisplayUnits";
			this.btnDisplayUnits.Size = new System.Drawing.Size(115, 34);
			this.btnDisplayUnits.TabIndex = 4;
			this.btnDisplayUnits.Text = "Display";
			this.btnDisplayUnits.Click += new System.EventHandler(this.btnDisplayUnits_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.Controls.Add(this.cmbUnitSystem);
			this.groupBox3.Controls.Add(this.btnDisplayUnits);
			this.groupBox3.Location = new System.Drawing.Point(11, 32);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(579, 81);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Select Unit System";
			// 
			// cmbUnitSystem
			// 
			this.cmbUnitSystem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbUnitSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUnitSystem.Items.AddRange(new object[] {
            "SI Units",
            "English"});
			this.cmbUnitSystem.Location = new System.Drawing.Point(26, 35);
			this.cmbUnitSystem.Name = "cmbUnitSystem";
			this.cmbUnitSystem.Size = new System.Drawing.Size(412, 28);
			this.cmbUnitSystem.TabIndex = 5;
			this.cmbUnitSystem.SelectedIndexChanged += new System.EventHandler(this.cmbUnitSystem_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(22, 77);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(135, 24);
			this.label8.TabIndex = 12;
			this.label8.Text = "Applicable";
			// 
			// cmbApplicable
			// 
			this.cmbApplicable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbApplicable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbApplicable.Items.AddRange(new object[] {
            "Visible Objects",
            "Selected Objects",
            "Highlighted Object"});
			this.cmbApplicable.Location = new System.Drawing.Point(176, 77);
			this.cmbApplicable.Name = "cmbApplicable";
			this.cmbApplicable.Size = new System.Drawing.Size(375, 28);
			this.cmbApplicable.TabIndex = 11;
			this.cmbApplicable.SelectedIndexChanged += new System.EventHandler(this.cmbApplicable_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(21, 127);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(134, 24);
			this.label5.TabIndex = 10;
			this.label5.Text = "Node";
			// 
			// cmbNodeID
			// 
			this.cmbNodeID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbNodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbNodeID.Items.AddRange(new object[] {
            "None",
            "Name",
            "SeaStar ID",
            "Z Coordinate"});
			this.cmbNodeID.Location = new System.Drawing.Point(174, 127);
			this.cmbNodeID.Name = "cmbNodeID";
			this.cmbNodeID.Size = new System.Drawing.Size(376, 28);
			this.cmbNodeID.TabIndex = 9;
			this.cmbNodeID.SelectedIndexChanged += new System.EventHandler(this.cmbNodeID_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(21, 175);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(134, 22);
			this.label4.TabIndex = 8;
			this.label4.Text = "Member";
			// 
			// cmbMemberID
			// 
			this.cmbMemberID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMemberID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMemberID.Items.AddRange(new object[] {
            "None",
            "Full Name",
            "Group Name Only",
            "No Group Name",
            "SeaStar ID",
            "Section Properties",
            "Material Name",
            "Larger K (w/ Unbraced L)",
            "Larger Unbraced L/r",
            "Plate Orientation Pointer"});
			this.cmbMemberID.Location = new System.Drawing.Point(174, 175);
			this.cmbMemberID.Name = "cmbMemberID";
			this.cmbMemberID.Size = new System.Drawing.Size(376, 28);
			this.cmbMemberID.TabIndex = 7;
			this.cmbMemberID.SelectedIndexChanged += new System.EventHandler(this.cmbMemberID_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(21, 26);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(115, 24);
			this.label10.TabIndex = 12;
			this.label10.Text = "Node";
			// 
			// cmbNode
			// 
			this.cmbNode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbNode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbNode.Items.AddRange(new object[] {
            "Hide All",
            "Shown"});
			this.cmbNode.Location = new System.Drawing.Point(187, 26);
			this.cmbNode.Name = "cmbNode";
			this.cmbNode.Size = new System.Drawing.Size(379, 28);
			this.cmbNode.TabIndex = 11;
			this.cmbNode.SelectedIndexChanged += new System.EventHandler(this.cmbNode_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(21, 167);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(145, 23);
			this.label7.TabIndex = 10;
			this.label7.Text = "Water Surface";
			// 
			// cmbWaterSurface
			// 
			this.cmbWaterSurface.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbWaterSurface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWaterSurface.Items.AddRange(new object[] {
            "Hide",
            "Shown",
            "Shown w/ Mean Water Line"});
			this.cmbWaterSurface.Location = new System.Drawing.Point(187, 167);
			this.cmbWaterSurface.Name = "cmbWaterSurface";
			this.cmbWaterSurface.Size = new System.Drawing.Size(379, 28);
			this.cmbWaterSurface.TabIndex = 9;
			this.cmbWaterSurface.SelectedIndexChanged += new System.EventHandler(this.cmbWaterSurface_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(21, 120);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(115, 23);
			this.label6.TabIndex = 8;
			this.label6.Text = "Load";
			// 
			// cmbNodalLoad
			// 
			this.cmbNodalLoad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbNodalLoad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbNodalLoad.Items.AddRange(new object[] {
            "Hide All",
            "Default",
            "Load Pattern Color"});
			this.cmbNodalLoad.Location = new System.Drawing.Point(187, 120);
			this.cmbNodalLoad.Name = "cmbNodalLoad";
			this.cmbNodalLoad.Size = new System.Drawing.Size(379, 28);
			this.cmbNodalLoad.TabIndex = 7;
			this.cmbNodalLoad.SelectedIndexChanged += new System.EventHandler(this.cmbNodalLoad_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(21, 73);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(115, 23);
			this.label3.TabIndex = 6;
			this.label3.Text = "Member";
			// 
			// cmbMember
			// 
			this.cmbMember.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMember.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMember.Items.AddRange(new object[] {
            "Hide All",
            "Default",
            "Member Direction",
            "Section Size",
            "Eccentricity",
            "Material Color",
            "Group Color",
            "Local Axes"});
			this.cmbMember.Location = new System.Drawing.Point(187, 73);
			this.cmbMember.Name = "cmbMember";
			this.cmbMember.Size = new System.Drawing.Size(379, 28);
			this.cmbMember.TabIndex = 3;
			this.cmbMember.SelectedIndexChanged += new System.EventHandler(this.cmbMember_SelectedIndexChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.cmbPlotMode);
			this.groupBox1.Location = new System.Drawing.Point(11, 140);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(579, 84);
			this.groupBox1.TabIndex = 15;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Plot Mode";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(26, 35);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(134, 23);
			this.label9.TabIndex = 12;
			this.label9.Text = "Plot Mode";
			// 
			// cmbPlotMode
			// 
			this.cmbPlotMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbPlotMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPlotMode.Items.AddRange(new object[] {
            "Default",
            "Inelastic Event",
            "Max UR",
            "Fatigue"});
			this.cmbPlotMode.Location = new System.Drawing.Point(179, 35);
			this.cmbPlotMode.Name = "cmbPlotMode";
			this.cmbPlotMode.Size = new System.Drawing.Size(387, 28);
			this.cmbPlotMode.TabIndex = 11;
			this.cmbPlotMode.SelectedIndexChanged += new System.EventHandler(this.cmbPlotMode_SelectedIndexChanged);
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabObjectDisp);
			this.tabControl1.Controls.Add(this.tabID);
			this.tabControl1.Controls.Add(this.tabSensitivity);
			this.tabControl1.Controls.Add(this.tabUnit);
			this.tabControl1.Controls.Add(this.tabLabel);
			this.tabControl1.Controls.Add(this.tabColor);
			this.tabControl1.Controls.Add(this.tabReaction);
			this.tabControl1.Controls.Add(this.tabEffects);
			this.tabControl1.Location = new System.Drawing.Point(16, 15);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(615, 376);
			this.tabControl1.TabIndex = 16;
			// 
			// tabObjectDisp
			// 
			this.tabObjectDisp.Controls.Add(this.label29);
			this.tabObjectDisp.Controls.Add(this.cmbBoundaryCond);
			this.tabObjectDisp.Controls.Add(this.label11);
			this.tabObjectDisp.Controls.Add(this.cmbMudline);
			this.tabObjectDisp.Controls.Add(this.label10);
			this.tabObjectDisp.Controls.Add(this.cmbNodalLoad);
			this.tabObjectDisp.Controls.Add(this.cmbNode);
			this.tabObjectDisp.Controls.Add(this.cmbMember);
			this.tabObjectDisp.Controls.Add(this.label7);
			this.tabObjectDisp.Controls.Add(this.label3);
			this.tabObjectDisp.Controls.Add(this.cmbWaterSurface);
			this.tabObjectDisp.Controls.Add(this.label6);
			this.tabObjectDisp.Location = new System.Drawing.Point(4, 29);
			this.tabObjectDisp.Name = "tabObjectDisp";
			this.tabObjectDisp.Padding = new System.Windows.Forms.Padding(3);
			this.tabObjectDisp.Size = new System.Drawing.Size(607, 343);
			this.tabObjectDisp.TabIndex = 0;
			this.tabObjectDisp.Text = "Object";
			this.tabObjectDisp.UseVisualStyleBackColor = true;
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(21, 265);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(158, 24);
			this.label29.TabIndex = 16;
			this.label29.Text = "Boundary Cond.";
			// 
			// cmbBoundaryCond
			// 
			this.cmbBoundaryCond.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbBoundaryCond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBoundaryCond.Items.AddRange(new object[] {
            "Hide",
            "Small Icon",
            "Medium Icon",
            "Large Icon"});
			this.cmbBoundaryCond.Location = new System.Drawing.Point(189, 262);
			this.cmbBoundaryCond.Name = "cmbBoundaryCond";
			this.cmbBoundaryCond.Size = new System.Drawing.Size(378, 28);
			this.cmbBoundaryCond.TabIndex = 15;
			this.cmbBoundaryCond.SelectedIndexChanged += new System.EventHandler(this.cmbBoundaryCond_SelectedIndexChanged);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(21, 215);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(128, 25);
			this.label11.TabIndex = 14;
			this.label11.Text = "Mudline/Soil";
			// 
			// cmbMudline
			// 
			this.cmbMudline.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMudline.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMudline.Items.AddRange(new object[] {
            "Hide",
            "Show Mudline only",
            "Show Soil Profile"});
			this.cmbMudline.Location = new System.Drawing.Point(189, 215);
			this.cmbMudline.Name = "cmbMudline";
			this.cmbMudline.Size = new System.Drawing.Size(378, 28);
			this.cmbMudline.TabIndex = 13;
			this.cmbMudline.SelectedIndexChanged += new System.EventHandler(this.cmbMudline_SelectedIndexChanged);
			// 
			// tabID
			// 
			this.tabID.Controls.Add(this.label30);
			this.tabID.Controls.Add(this.cmbTextSize);
			this.tabID.Controls.Add(this.cmbNodalLoadID);
			this.tabID.Controls.Add(this.label24);
			this.tabID.Controls.Add(this.label8);
			this.tabID.Controls.Add(this.cmbApplicable);
			this.tabID.Controls.Add(this.cmbMemberID);
			this.tabID.Controls.Add(this.label5);
			this.tabID.Controls.Add(this.label4);
			this.tabID.Controls.Add(this.cmbNodeID);
			this.tabID.Location = new System.Drawing.Point(4, 29);
			this.tabID.Name = "tabID";
			this.tabID.Padding = new System.Windows.Forms.Padding(3);
			this.tabID.Size = new System.Drawing.Size(607, 343);
			this.tabID.TabIndex = 1;
			this.tabID.Text = "ID";
			this.tabID.UseVisualStyleBackColor = true;
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(24, 29);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(134, 24);
			this.label30.TabIndex = 16;
			this.label30.Text = "Text Size";
			// 
			// cmbTextSize
			// 
			this.cmbTextSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbTextSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTextSize.Items.AddRange(new object[] {
            "Small",
            "Median",
            "Large"});
			this.cmbTextSize.Location = new System.Drawing.Point(178, 26);
			this.cmbTextSize.Name = "cmbTextSize";
			this.cmbTextSize.Size = new System.Drawing.Size(375, 28);
			this.cmbTextSize.TabIndex = 15;
			this.cmbTextSize.SelectedIndexChanged += new System.EventHandler(this.cmbTextSize_SelectedIndexChanged);
			// 
			// cmbNodalLoadID
			// 
			this.cmbNodalLoadID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbNodalLoadID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbNodalLoadID.Items.AddRange(new object[] {
            "None",
            "Full Name",
            "Fx Magitude",
            "Fy Magitude",
            "Fz Magitude",
            "Mx Magitude",
            "My Magitude",
            "Mz Magitude",
            "Resulting Force",
            "Resulting Moment",
            "Fx/Fy/Fz Magitudes",
            "Mx/Fy/Fz Magitudes"});
			this.cmbNodalLoadID.Location = new System.Drawing.Point(176, 229);
			this.cmbNodalLoadID.Name = "cmbNodalLoadID";
			this.cmbNodalLoadID.Size = new System.Drawing.Size(379, 28);
			this.cmbNodalLoadID.TabIndex = 13;
			this.cmbNodalLoadID.SelectedIndexChanged += new System.EventHandler(this.cmbNodalLoadID_SelectedIndexChanged);
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(22, 229);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(116, 22);
			this.label24.TabIndex = 14;
			this.label24.Text = "Load";
			// 
			// tabSensitivity
			// 
			this.tabSensitivity.Controls.Add(this.groupBox4);
			this.tabSensitivity.Controls.Add(this.groupBox2);
			this.tabSensitivity.Location = new System.Drawing.Point(4, 29);
			this.tabSensitivity.Name = "tabSensitivity";
			this.tabSensitivity.Size = new System.Drawing.Size(607, 343);
			this.tabSensitivity.TabIndex = 2;
			this.tabSensitivity.Text = "Sensitivity";
			this.tabSensitivity.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox4.Controls.Add(this.nudNFSize);
			this.groupBox4.Controls.Add(this.label28);
			this.groupBox4.Controls.Add(this.nudNodeSize);
			this.groupBox4.Controls.Add(this.label12);
			this.groupBox4.Location = new System.Drawing.Point(19, 148);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(566, 156);
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Object Size";
			// 
			// nudNFSize
			// 
			this.nudNFSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.nudNFSize.Location = new System.Drawing.Point(282, 76);
			this.nudNFSize.Name = "nudNFSize";
			this.nudNFSize.Size = new System.Drawing.Size(258, 26);
			this.nudNFSize.TabIndex = 4;
			this.nudNFSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudNFSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nudNFSize.ValueChanged += new System.EventHandler(this.nudNFSize_ValueChanged);
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(26, 77);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(246, 24);
			this.label28.TabIndex = 3;
			this.label28.Text = "Nodal Force Display Size";
			// 
			// nudNodeSize
			// 
			this.nudNodeSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.nudNodeSize.Location = new System.Drawing.Point(282, 34);
			this.nudNodeSize.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.nudNodeSize.Name = "nudNodeSize";
			this.nudNodeSize.Size = new System.Drawing.Size(258, 26);
			this.nudNodeSize.TabIndex = 2;
			this.nudNodeSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudNodeSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nudNodeSize.ValueChanged += new System.EventHandler(this.nudNodeSize_ValueChanged);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(26, 35);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(160, 23);
			this.label12.TabIndex = 0;
			this.label12.Text = "Node Size";
			// 
			// tabUnit
			// 
			this.tabUnit.Controls.Add(this.groupBox3);
			this.tabUnit.Controls.Add(this.groupBox1);
			this.tabUnit.Location = new System.Drawing.Point(4, 29);
			this.tabUnit.Name = "tabUnit";
			this.tabUnit.Size = new System.Drawing.Size(607, 343);
			this.tabUnit.TabIndex = 3;
			this.tabUnit.Text = "Unit";
			this.tabUnit.UseVisualStyleBackColor = true;
			// 
			// tabLabel
			// 
			this.tabLabel.Controls.Add(this.txtCurrentPointerSize);
			this.tabLabel.Controls.Add(this.label25);
			this.tabLabel.Controls.Add(this.label13);
			this.tabLabel.Controls.Add(this.label14);
			this.tabLabel.Controls.Add(this.label15);
			this.tabLabel.Controls.Add(this.txtStaticTitle);
			this.tabLabel.Controls.Add(this.grpDynamicTitle);
			this.tabLabel.Location = new System.Drawing.Point(4, 29);
			this.tabLabel.Name = "tabLabel";
			this.tabLabel.Size = new System.Drawing.Size(654, 342);
			this.tabLabel.TabIndex = 5;
			this.tabLabel.Text = "Label";
			this.tabLabel.UseVisualStyleBackColor = true;
			// 
			// txtCurrentPointerSize
			// 
			this.txtCurrentPointerSize.Location = new System.Drawing.Point(478, 289);
			this.txtCurrentPointerSize.Name = "txtCurrentPointerSize";
			this.txtCurrentPointerSize.Size = new System.Drawing.Size(106, 26);
			this.txtCurrentPointerSize.TabIndex = 53;
			this.txtCurrentPointerSize.Text = "0";
			this.txtCurrentPointerSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtCurrentPointerSize.Leave += new System.EventHandler(this.txtCurrentPointerSize_Leave);
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(19, 294);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(357, 20);
			this.label25.TabIndex = 52;
			this.label25.Text = "Current Direction Pointer Size in Pixels (Set to 50)";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(19, 123);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(121, 20);
			this.label13.TabIndex = 51;
			this.label13.Text = "Dynamic Labels";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(67, -31);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(153, 20);
			this.label14.TabIndex = 50;
			this.label14.Text = "Left Top Cornor Title";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(19, 7);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(229, 20);
			this.label15.TabIndex = 49;
			this.label15.Text = "Static Label (shown if provided)";
			// 
			// txtStaticTitle
			// 
			this.txtStaticTitle.Location = new System.Drawing.Point(13, 34);
			this.txtStaticTitle.Multiline = true;
			this.txtStaticTitle.Name = "txtStaticTitle";
			this.txtStaticTitle.Size = new System.Drawing.Size(595, 74);
			this.txtStaticTitle.TabIndex = 48;
			this.txtStaticTitle.Leave += new System.EventHandler(this.txtStaticTitle_Leave);
			// 
			// grpDynamicTitle
			// 
			this.grpDynamicTitle.Controls.Add(this.label16);
			this.grpDynamicTitle.Controls.Add(this.txtTimeTitle);
			this.grpDynamicTitle.Controls.Add(this.label17);
			this.grpDynamicTitle.Controls.Add(this.txtLodStepTitle);
			this.grpDynamicTitle.Location = new System.Drawing.Point(13, 148);
			this.grpDynamicTitle.Name = "grpDynamicTitle";
			this.grpDynamicTitle.Size = new System.Drawing.Size(595, 119);
			this.grpDynamicTitle.TabIndex = 47;
			this.grpDynamicTitle.TabStop = false;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(21, 29);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(56, 20);
			this.label16.TabIndex = 34;
			this.label16.Text = "Time =";
			// 
			// txtTimeTitle
			// 
			this.txtTimeTitle.Location = new System.Drawing.Point(91, 26);
			this.txtTimeTitle.Name = "txtTimeTitle";
			this.txtTimeTitle.Size = new System.Drawing.Size(480, 26);
			this.txtTimeTitle.TabIndex = 33;
			this.txtTimeTitle.Leave += new System.EventHandler(this.txtTimeTitle_Leave);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(22, 77);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(42, 20);
			this.label17.TabIndex = 32;
			this.label17.Text = "LS =";
			// 
			// txtLodStepTitle
			// 
			this.txtLodStepTitle.Location = new System.Drawing.Point(91, 75);
			this.txtLodStepTitle.Name = "txtLodStepTitle";
			this.txtLodStepTitle.Size = new System.Drawing.Size(480, 26);
			this.txtLodStepTitle.TabIndex = 31;
			this.txtLodStepTitle.Text = "LS=";
			this.txtLodStepTitle.Leave += new System.EventHandler(this.txtLodStepTitle_Leave);
			// 
			// tabColor
			// 
			this.tabColor.Controls.Add(this.label22);
			this.tabColor.Controls.Add(this.cmbColor);
			this.tabColor.Controls.Add(this.btnColorBackground);
			this.tabColor.Controls.Add(this.btnColorHighlighted);
			this.tabColor.Controls.Add(this.btnColorSelected);
			this.tabColor.Controls.Add(this.btnColorDefault);
			this.tabColor.Controls.Add(this.label21);
			this.tabColor.Controls.Add(this.label20);
			this.tabColor.Controls.Add(this.label19);
			this.tabColor.Controls.Add(this.label18);
			this.tabColor.Location = new System.Drawing.Point(4, 29);
			this.tabColor.Name = "tabColor";
			this.tabColor.Size = new System.Drawing.Size(654, 342);
			this.tabColor.TabIndex = 6;
			this.tabColor.Text = "Color";
			this.tabColor.UseVisualStyleBackColor = true;
			this.tabColor.Click += new System.EventHandler(this.tabColor_Click);
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(32, 23);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(209, 20);
			this.label22.TabIndex = 61;
			this.label22.Text = "Preconfigured Combinations";
			// 
			// cmbColor
			// 
			this.cmbColor.AutoCompleteCustomSource.AddRange(new string[] {
            "Original",
            "White Background",
            "Black Background",
            "Dark Blue Background"});
			this.cmbColor.FormattingEnabled = true;
			this.cmbColor.Items.AddRange(new object[] {
            "Original",
            "White Background",
            "Black Background",
            "Darkblue Background",
            "Lightblue Background"});
			this.cmbColor.Location = new System.Drawing.Point(299, 20);
			this.cmbColor.Name = "cmbColor";
			this.cmbColor.Size = new System.Drawing.Size(208, 28);
			this.cmbColor.TabIndex = 60;
			this.cmbColor.Text = "Original";
			this.cmbColor.SelectedIndexChanged += new System.EventHandler(this.cmbColor_SelectedIndexChanged);
			// 
			// btnColorBackground
			// 
			this.btnColorBackground.BackColor = System.Drawing.Color.Transparent;
			this.btnColorBackground.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnColorBackground.Location = new System.Drawing.Point(362, 69);
			this.btnColorBackground.Name = "btnColorBackground";
			this.btnColorBackground.Size = new System.Drawing.Size(64, 29);
			this.btnColorBackground.TabIndex = 59;
			this.btnColorBackground.UseVisualStyleBackColor = false;
			this.btnColorBackground.Click += new System.EventHandler(this.btnColorBackground_Click);
			// 
			// btnColorHighlighted
			// 
			this.btnColorHighlighted.BackColor = System.Drawing.Color.ForestGreen;
			this.btnColorHighlighted.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnColorHighlighted.Location = new System.Drawing.Point(362, 228);
			this.btnColorHighlighted.Name = "btnColorHighlighted";
			this.btnColorHighlighted.Size = new System.Drawing.Size(64, 29);
			this.btnColorHighlighted.TabIndex = 58;
			this.btnColorHighlighted.UseVisualStyleBackColor = false;
			this.btnColorHighlighted.Click += new System.EventHandler(this.btnColorHighlighted_Click);
			// 
			// btnColorSelected
			// 
			this.btnColorSelected.BackColor = System.Drawing.Color.Red;
			this.btnColorSelected.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnColorSelected.Location = new System.Drawing.Point(362, 172);
			this.btnColorSelected.Name = "btnColorSelected";
			this.btnColorSelected.Size = new System.Drawing.Size(64, 30);
			this.btnColorSelected.TabIndex = 57;
			this.btnColorSelected.UseVisualStyleBackColor = false;
			this.btnColorSelected.Click += new System.EventHandler(this.btnColorSelected_Click);
			// 
			// btnColorDefault
			// 
			this.btnColorDefault.BackColor = System.Drawing.Color.Black;
			this.btnColorDefault.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnColorDefault.Location = new System.Drawing.Point(362, 118);
			this.btnColorDefault.Name = "btnColorDefault";
			this.btnColorDefault.Size = new System.Drawing.Size(64, 30);
			this.btnColorDefault.TabIndex = 56;
			this.btnColorDefault.UseVisualStyleBackColor = false;
			this.btnColorDefault.Click += new System.EventHandler(this.btnColorDefault_Click);
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(32, 232);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(203, 20);
			this.label21.TabIndex = 55;
			this.label21.Text = "Color for Highlighted Object";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(32, 175);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(194, 20);
			this.label20.TabIndex = 54;
			this.label20.Text = "Color for Selected Objects";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(32, 121);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(169, 20);
			this.label19.TabIndex = 53;
			this.label19.Text = "Skeleton Default Color";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(32, 69);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(136, 20);
			this.label18.TabIndex = 52;
			this.label18.Text = "Background Color";
			// 
			// tabReaction
			// 
			this.tabReaction.Controls.Add(this.groupBox7);
			this.tabReaction.Location = new System.Drawing.Point(4, 29);
			this.tabReaction.Name = "tabReaction";
			this.tabReaction.Size = new System.Drawing.Size(654, 342);
			this.tabReaction.TabIndex = 7;
			this.tabReaction.Text = "Reactions";
			this.tabReaction.UseVisualStyleBackColor = true;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.btnBcCheck3Ms);
			this.groupBox7.Controls.Add(this.btnBcCheck3Fs);
			this.groupBox7.Controls.Add(this.btnBcCheckAll);
			this.groupBox7.Controls.Add(this.btnBcUncheckAll);
			this.groupBox7.Controls.Add(this.chkBcMy);
			this.groupBox7.Controls.Add(this.chkBcMz);
			this.groupBox7.Controls.Add(this.chkBcMx);
			this.groupBox7.Controls.Add(this.chkBcFy);
			this.groupBox7.Controls.Add(this.chkBcFz);
			this.groupBox7.Controls.Add(this.chkBcFx);
			this.groupBox7.Location = new System.Drawing.Point(19, 13);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(605, 121);
			this.groupBox7.TabIndex = 0;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Boundary Reactions";
			// 
			// btnBcCheck3Ms
			// 
			this.btnBcCheck3Ms.Location = new System.Drawing.Point(453, 75);
			this.btnBcCheck3Ms.Name = "btnBcCheck3Ms";
			this.btnBcCheck3Ms.Size = new System.Drawing.Size(120, 33);
			this.btnBcCheck3Ms.TabIndex = 9;
			this.btnBcCheck3Ms.Text = "Check 3 M\'s";
			this.btnBcCheck3Ms.UseVisualStyleBackColor = true;
			this.btnBcCheck3Ms.Click += new System.EventHandler(this.btnBcCheck3Ms_Click);
			// 
			// btnBcCheck3Fs
			// 
			this.btnBcCheck3Fs.Location = new System.Drawing.Point(310, 75);
			this.btnBcCheck3Fs.Name = "btnBcCheck3Fs";
			this.btnBcCheck3Fs.Size = new System.Drawing.Size(120, 33);
			this.btnBcCheck3Fs.TabIndex = 8;
			this.btnBcCheck3Fs.Text = "Check 3 F\'s";
			this.btnBcCheck3Fs.UseVisualStyleBackColor = true;
			this.btnBcCheck3Fs.Click += new System.EventHandler(this.btnBcCheck3Fs_Click);
			// 
			// btnBcCheckAll
			// 
			this.btnBcCheckAll.Location = new System.Drawing.Point(168, 75);
			this.btnBcCheckAll.Name = "btnBcCheckAll";
			this.btnBcCheckAll.Size = new System.Drawing.Size(120, 33);
			this.btnBcCheckAll.TabIndex = 7;
			this.btnBcCheckAll.Text = "Check All";
			this.btnBcCheckAll.UseVisualStyleBackColor = true;
			this.btnBcCheckAll.Click += new System.EventHandler(this.button1_Click);
			// 
			// btnBcUncheckAll
			// 
			this.btnBcUncheckAll.Location = new System.Drawing.Point(29, 76);
			this.btnBcUncheckAll.Name = "btnBcUncheckAll";
			this.btnBcUncheckAll.Size = new System.Drawing.Size(120, 34);
			this.btnBcUncheckAll.TabIndex = 6;
			this.btnBcUncheckAll.Text = "Uncheck All";
			this.btnBcUncheckAll.UseVisualStyleBackColor = true;
			this.btnBcUncheckAll.Click += new System.EventHandler(this.btnBcUncheckAll_Click);
			// 
			// chkBcMy
			// 
			this.chkBcMy.AutoSize = true;
			this.chkBcMy.Location = new System.Drawing.Point(411, 41);
			this.chkBcMy.Name = "chkBcMy";
			this.chkBcMy.Size = new System.Drawing.Size(55, 24);
			this.chkBcMy.TabIndex = 5;
			this.chkBcMy.Text = "My";
			this.chkBcMy.UseVisualStyleBackColor = true;
			this.chkBcMy.CheckedChanged += new System.EventHandler(this.chkBcMy_CheckedChanged);
			// 
			// chkBcMz
			// 
			this.chkBcMz.AutoSize = true;
			this.chkBcMz.Location = new System.Drawing.Point(509, 41);
			this.chkBcMz.Name = "chkBcMz";
			this.chkBcMz.Size = new System.Drawing.Size(56, 24);
			this.chkBcMz.TabIndex = 4;
			this.chkBcMz.Text = "Mz";
			this.chkBcMz.UseVisualStyleBackColor = true;
			this.chkBcMz.CheckedChanged += new System.EventHandler(this.chkBcMz_CheckedChanged);
			// 
			// chkBcMx
			// 
			this.chkBcMx.AutoSize = true;
			this.chkBcMx.Location = new System.Drawing.Point(314, 41);
			this.chkBcMx.Name = "chkBcMx";
			this.chkBcMx.Size = new System.Drawing.Size(55, 24);
			this.chkBcMx.TabIndex = 3;
			this.chkBcMx.Text = "Mx";
			this.chkBcMx.UseVisualStyleBackColor = true;
			this.chkBcMx.CheckedChanged += new System.EventHandler(this.chkBcMx_CheckedChanged);
			// 
			// chkBcFy
			// 
			this.chkBcFy.AutoSize = true;
			this.chkBcFy.Location = new System.Drawing.Point(130, 41);
			this.chkBcFy.Name = "chkBcFy";
			this.chkBcFy.Size = new System.Drawing.Size(52, 24);
			this.chkBcFy.TabIndex = 2;
			this.chkBcFy.Text = "Fy";
			this.chkBcFy.UseVisualStyleBackColor = true;
			this.chkBcFy.CheckedChanged += new System.EventHandler(this.chkBcFy_CheckedChanged);
			// 
			// chkBcFz
			// 
			this.chkBcFz.AutoSize = true;
			this.chkBcFz.Location = new System.Drawing.Point(221, 41);
			this.chkBcFz.Name = "chkBcFz";
			this.chkBcFz.Size = new System.Drawing.Size(53, 24);
			this.chkBcFz.TabIndex = 1;
			this.chkBcFz.Text = "Fz";
			this.chkBcFz.UseVisualStyleBackColor = true;
			this.chkBcFz.CheckedChanged += new System.EventHandler(this.chkBcFz_CheckedChanged);
			// 
			// chkBcFx
			// 
			this.chkBcFx.AutoSize = true;
			this.chkBcFx.Location = new System.Drawing.Point(29, 41);
			this.chkBcFx.Name = "chkBcFx";
			this.chkBcFx.Size = new System.Drawing.Size(52, 24);
			this.chkBcFx.TabIndex = 0;
			this.chkBcFx.Text = "Fx";
			this.chkBcFx.UseVisualStyleBackColor = true;
			this.chkBcFx.CheckedChanged += new System.EventHandler(this.chkBcFx_CheckedChanged);
			// 
			// tabEffects
			// 
			this.tabEffects.Controls.Add(this.groupBox6);
			this.tabEffects.Controls.Add(this.groupBox5);
			this.tabEffects.Controls.Add(this.label23);
			this.tabEffects.Controls.Add(this.cmbColorsGradient);
			this.tabEffects.Location = new System.Drawing.Point(4, 29);
			this.tabEffects.Name = "tabEffects";
			this.tabEffects.Size = new System.Drawing.Size(654, 342);
			this.tabEffects.TabIndex = 4;
			this.tabEffects.Text = "Misc";
			this.tabEffects.UseVisualStyleBackColor = true;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.nudEndReleaseDisplaySize);
			this.groupBox6.Controls.Add(this.label27);
			this.groupBox6.Controls.Add(this.label26);
			this.groupBox6.Controls.Add(this.cmbEndReleaseDisplay);
			this.groupBox6.Location = new System.Drawing.Point(18, 170);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(608, 80);
			this.groupBox6.TabIndex = 32;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Member End Release Condition Display";
			// 
			// nudEndReleaseDisplaySize
			// 
			this.nudEndReleaseDisplaySize.Location = new System.Drawing.Point(496, 34);
			this.nudEndReleaseDisplaySize.Name = "nudEndReleaseDisplaySize";
			this.nudEndReleaseDisplaySize.Size = new System.Drawing.Size(98, 26);
			this.nudEndReleaseDisplaySize.TabIndex = 33;
			this.nudEndReleaseDisplaySize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudEndReleaseDisplaySize.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.nudEndReleaseDisplaySize.ValueChanged += new System.EventHandler(this.nudEndReleaseDisplaySize_ValueChanged);
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(434, 32);
			this.label27.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(56, 31);
			this.label27.TabIndex = 32;
			this.label27.Text = "Size";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(14, 34);
			this.label26.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(61, 30);
			this.label26.TabIndex = 31;
			this.label26.Text = "Type";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbEndReleaseDisplay
			// 
			this.cmbEndReleaseDisplay.FormattingEnabled = true;
			this.cmbEndReleaseDisplay.Items.AddRange(new object[] {
            "None",
            "FE Analysis DOF Release Code",
            "ASCE 10 CC End Restraint Code"});
			this.cmbEndReleaseDisplay.Location = new System.Drawing.Point(77, 34);
			this.cmbEndReleaseDisplay.Name = "cmbEndReleaseDisplay";
			this.cmbEndReleaseDisplay.Size = new System.Drawing.Size(345, 28);
			this.cmbEndReleaseDisplay.TabIndex = 30;
			this.cmbEndReleaseDisplay.SelectedIndexChanged += new System.EventHandler(this.cmbEndRelaseDisplay_SelectedIndexChanged);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.chkMaxIRLabel);
			this.groupBox5.Controls.Add(this.chkInelasticLabel);
			this.groupBox5.Controls.Add(this.chkFatigueLabel);
			this.groupBox5.Location = new System.Drawing.Point(18, 73);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(608, 79);
			this.groupBox5.TabIndex = 29;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Top Left Corner Legend";
			// 
			// chkMaxIRLabel
			// 
			this.chkMaxIRLabel.AutoSize = true;
			this.chkMaxIRLabel.Location = new System.Drawing.Point(29, 35);
			this.chkMaxIRLabel.Name = "chkMaxIRLabel";
			this.chkMaxIRLabel.Size = new System.Drawing.Size(92, 24);
			this.chkMaxIRLabel.TabIndex = 26;
			this.chkMaxIRLabel.Text = "Max UR";
			this.chkMaxIRLabel.UseVisualStyleBackColor = true;
			this.chkMaxIRLabel.CheckedChanged += new System.EventHandler(this.chkMaxIRLabel_CheckedChanged);
			// 
			// chkInelasticLabel
			// 
			this.chkInelasticLabel.AutoSize = true;
			this.chkInelasticLabel.Location = new System.Drawing.Point(398, 35);
			this.chkInelasticLabel.Name = "chkInelasticLabel";
			this.chkInelasticLabel.Size = new System.Drawing.Size(139, 24);
			this.chkInelasticLabel.TabIndex = 28;
			this.chkInelasticLabel.Text = "Inelastic Event";
			this.chkInelasticLabel.UseVisualStyleBackColor = true;
			this.chkInelasticLabel.CheckedChanged += new System.EventHandler(this.chkInelasticLabel_CheckedChanged);
			// 
			// chkFatigueLabel
			// 
			this.chkFatigueLabel.AutoSize = true;
			this.chkFatigueLabel.Location = new System.Drawing.Point(192, 35);
			this.chkFatigueLabel.Name = "chkFatigueLabel";
			this.chkFatigueLabel.Size = new System.Drawing.Size(132, 24);
			this.chkFatigueLabel.TabIndex = 27;
			this.chkFatigueLabel.Text = "Fatigue Label";
			this.chkFatigueLabel.UseVisualStyleBackColor = true;
			this.chkFatigueLabel.CheckedChanged += new System.EventHandler(this.chkFatigueLabel_CheckedChanged);
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(13, 15);
			this.label23.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(237, 54);
			this.label23.TabIndex = 25;
			this.label23.Text = "Color Effect: Members with Two Colors";
			// 
			// cmbColorsGradient
			// 
			this.cmbColorsGradient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbColorsGradient.FormattingEnabled = true;
			this.cmbColorsGradient.Items.AddRange(new object[] {
            "Discrete",
            "Linear Gradient"});
			this.cmbColorsGradient.Location = new System.Drawing.Point(262, 15);
			this.cmbColorsGradient.Margin = new System.Windows.Forms.Padding(4);
			this.cmbColorsGradient.Name = "cmbColorsGradient";
			this.cmbColorsGradient.Size = new System.Drawing.Size(364, 28);
			this.cmbColorsGradient.TabIndex = 24;
			this.cmbColorsGradient.SelectedIndexChanged += new System.EventHandler(this.cmbColorsGradient_SelectedIndexChanged);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(216, 403);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(224, 40);
			this.btnClose.TabIndex = 17;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// FrmDisplayDefaults
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(644, 456);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.tabControl1);
			this.Name = "FrmDisplayDefaults";
			this.Text = "Display Defaults";
			this.Load += new System.EventHandler(this.FrmDisplayDefaults_Load);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudMemberSensitivity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudNodeSensitivity)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabObjectDisp.ResumeLayout(false);
			this.tabID.ResumeLayout(false);
			this.tabSensitivity.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudNFSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudNodeSize)).EndInit();
			this.tabUnit.ResumeLayout(false);
			this.tabLabel.ResumeLayout(false);
			this.tabLabel.PerformLayout();
			this.grpDynamicTitle.ResumeLayout(false);
			this.grpDynamicTitle.PerformLayout();
			this.tabColor.ResumeLayout(false);
			this.tabColor.PerformLayout();
			this.tabReaction.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.tabEffects.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudEndReleaseDisplaySize)).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.ResumeLayout(false);

        }
		#endregion

		private void FrmDisplayDefaults_Load(object sender, System.EventArgs e)
		{
			txtStaticTitle.Text = DbScreen.DisplayStaticLabel;
			txtTimeTitle.Text = DbScreen.DisplayDynamicTimeLabel;
			txtLodStepTitle.Text = DbScreen.DisplayDynamicLsLabel;

            // Replaces the designer item lists with DbGenericMember's lists. MaxDropDownItems is
            // set to the item count so the whole list shows without scrolling, which requires a
            // count between 1 and 100; this runs outside the try below.
            cmbMember.Items.Clear();
            cmbMember.Items.AddRange(DbGenericMember.DisplayMembers);
            cmbMember.MaxDropDownItems = cmbMember.Items.Count;

            cmbMemberID.Items.Clear();
            cmbMemberID.Items.AddRange(DbGenericMember.DisplayIdMember);
            cmbMemberID.MaxDropDownItems = cmbMemberID.Items.Count;

			// cmbUnitSystem_SelectedIndexChanged maps the selected index back through
			// UnitSystem.Names, so the item order must match that array.
			cmbUnitSystem.Items.Clear();
			cmbUnitSystem.Items.AddRange(UnitSystem.Names);

			try
			{
				// Out-of-range indexes or values throw ArgumentOutOfRangeException, and every
				// assignment after the failing one is skipped. For example, a JointAperture of 25
				// exceeds nudNodeSensitivity's Maximum of 20, so sizes, ID options, colours and
				// reactions all keep their designer defaults.
				cmbEndReleaseDisplay.SelectedIndex = DbScreen.EndReleaseDrawCode;
				nudEndReleaseDisplaySize.Value = DbScreen.EndReleaseDrawSize;

				nudNodeSensitivity.Value = DbScreen.JointAperture;
				nudMemberSensitivity.Value = DbScreen.MemberAperture;
				nudNodeSize.Value = DbScreen.NodeDisplaySize;

				nudNFSize.Value = DrNodalForce.LOADDIM;

				cmbApplicable.SelectedIndex = DbScreen.ShowOnlySelectedObjectId;
				cmbNodeID.SelectedIndex = DbScreen.ShowNodeId;
				cmbMemberID.SelectedIndex = DbScreen.ShowMemberId;
				cmbNodalLoadID.SelectedIndex = DbScreen.ShowNodalLoadId;
				cmbTextSize.SelectedIndex = DbScreen.DisplayTextSize;


				cmbWaterSurface.SelectedIndex = DbScreen.ShowWaterSurface;
				cmbMudline.SelectedIndex = DbScreen.ShowMudline;
				cmbBoundaryCond.SelectedIndex = DbScreen.ShowBoundaryCondition;
				cmbNodalLoad.SelectedIndex = DbScreen.ShowLoad;
				cmbMember.SelectedIndex = DbScreen.ShowMember;
				cmbNode.SelectedIndex = DbScreen.ShowNode;
				cmbPlotMode.SelectedIndex = DbScreen.PlotMode;

				// The stored unit-system string is parsed into a UnitSystem, and its Current value
				// is used as the index into the names just loaded.
				UnitSystem currentSystem = new UnitSystem(GS.GetString(CapPropList.UNIT_SYSTEM));
				cmbUnitSystem.SelectedIndex = currentSystem.Current;

				cmbColorsGradient.SelectedIndex = DbScreen.ColorsGraident;

				// The label checkbox handlers do not test NoReset, so these assignments run them
				// during Load. They write the same value back and call ReDraw.
				chkMaxIRLabel.Checked = DbScreen.LabelMaxIR;
				chkInelasticLabel.Checked = DbScreen.LabelInelastic;
				chkFatigueLabel.Checked = DbScreen.LabelFatigue;

				txtCurrentPointerSize.Text = DbScreen.DisplayCurrentDirectionSize.ToString();

				// The CheckedChanged handlers return early here because NoReset is still true, so
				// DbScreen.DisplayBoundaryReactions is not rewritten.
				SetBoundaryCondtionsToScreen();

				SetColors(DbScreen.BackgroundColor, DbScreen.DefaultColor, DbScreen.QuerySelectColor, DbScreen.HighlightedColor);
			}
			catch
			{
				MessageBox.Show("Fail to set some of the initial parameters.");
			}
			NoReset = false;
		}

		/// <summary>
		/// Index 0 to 5 of Data map to Fx, Fy, Fz, Mx, My, Mz, the same order
		/// GetBoundaryCondtionsFromScreen passes to the Bool6D constructor. A null setting is
		/// replaced by a default-constructed Bool6D before reading.
		/// </summary>
		private void SetBoundaryCondtionsToScreen()
		{
			Bool6D b6D = DbScreen.DisplayBoundaryReactions;
			if (b6D == null) b6D = new Bool6D();
			chkBcFx.Checked = b6D.Data[0];
			chkBcFy.Checked = b6D.Data[1];
			chkBcFz.Checked = b6D.Data[2];
			chkBcMx.Checked = b6D.Data[3];
			chkBcMy.Checked = b6D.Data[4];
			chkBcMz.Checked = b6D.Data[5];
		}

		private Bool6D GetBoundaryCondtionsFromScreen()
		{
			Bool6D b6D = new Bool6D(chkBcFx.Checked, chkBcFy.Checked, chkBcFz.Checked, chkBcMx.Checked, chkBcMy.Checked, chkBcMz.Checked);
			// No reaction selected is stored as null rather than as an all-false object;
			// SetBoundaryCondtionsToScreen handles null on the way back.
			if (b6D.IsAllFalse()) return null;
			return b6D;
		}

		private void btnDisplayUnits_Click(object sender, System.EventArgs e)
		{
			FrmDisplayUnits frm = new FrmDisplayUnits();
			frm.ShowDialog(this);
		}

		private bool TextEquals(string str1, string str2)
		{
			return ObjectUtil.Equal(str1, str2);
		}

		private void tabColor_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Whatever BackColor the button holds after SetColor is written to DbScreen. The
		/// background change calls ReDraw, while the other three colour buttons call NewDraw.
		/// </summary>
		private void btnColorBackground_Click(object sender, System.EventArgs e)
		{
			SetColor(btnColorBackground);
			DbScreen.BackgroundColor = btnColorBackground.BackColor;
			DbScreen.ReDraw();
		}

		private void btnColorDefault_Click(object sender, System.EventArgs e)
		{
			SetColor(btnColorDefault);
			DbScreen.DefaultColor = btnColorDefault.BackColor;
			DbScreen.NewDraw();
		}

		private void btnColorSelected_Click(object sender, System.EventArgs e)
		{
			SetColor(btnColorSelected);
			DbScreen.QuerySelectColor = btnColorSelected.BackColor;
			DbScreen.NewDraw();
		}

		private void btnColorHighlighted_Click(object sender, System.EventArgs e)
		{
			SetColor(btnColorHighlighted);
			DbScreen.HighlightedColor = btnColorHighlighted.BackColor;
			DbScreen.NewDraw();
		}

		/// <summary>
		/// cmbColor is editable rather than a drop-down list. Index 0 and index -1 (text matching
		/// no item) both fall to the final branch, which restores the colours captured at
		/// construction. Indexes 1 to 4 follow the item order, so index 3 is "Darkblue Background".
		/// </summary>
		private void cmbColor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (NoReset) return;
			if (cmbColor.SelectedIndex == 1)
			{
				SetColors(Color.White, Color.Black, Color.Red, Color.FromArgb(255, 0, 255, 0));
			}
			else if (cmbColor.SelectedIndex == 2)
			{
				SetColors(Color.Black, Color.Yellow, Color.Red, Color.Cyan);
			}
			else if (cmbColor.SelectedIndex == 3)
			{
				SetColors(Color.FromArgb(255, 0, 0, 64), Color.Cyan, Color.Red, Color.Yellow);
			}
			else if (cmbColor.SelectedIndex == 4)
			{
				SetColors(Color.FromArgb(255, 78, 129, 178), Color.Yellow, Color.Red, Color.Lime);
			}
			else
			{
				SetColors(OriginalBackgroundColor, OriginalDefaultColor, OriginalQuerySelectColor, OriginalHighlightedColor);
			}
			// The buttons now hold the chosen colours, and all four are copied to DbScreen
			// together before a single redraw.
			DbScreen.QuerySelectColor = btnColorSelected.BackColor;
			DbScreen.BackgroundColor = btnColorBackground.BackColor;
			DbScreen.HighlightedColor = btnColorHighlighted.BackColor;
			DbScreen.DefaultColor = btnColorDefault.BackColor;
			DbScreen.NewDraw();
		}

		/// <summary>
		/// Updates only the button swatches. Callers that need the screen to change must copy the
		/// colours to DbScreen themselves, as cmbColor_SelectedIndexChanged does.
		/// </summary>
		private void SetColors(Color background, Color defaultColor, Color select, Color highlight)
		{
			btnColorBackground.BackColor = background;
			btnColorDefault.BackColor = defaultColor;
			btnColorSelected.BackColor = select;
			btnColorHighlighted.BackColor = highlight;
		}

		private void cmbPlotMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (NoReset) return;
			DbScreen.PlotMode = cmbPlotMode.SelectedIndex;
			DbScreen.NewDraw();
		}

		private void cmbColorsGradient_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (NoReset) return;
			DbScreen.ColorsGraident = cmbColorsGradient.SelectedIndex;
			DbScreen.NewDraw();
		}

		private void cmbUnitSystem_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (NoReset) return;
			// The unit choice is saved by name in the project properties. DbScreen.Unit is then
			// reset from that stored string, and no redraw follows.
			GS.ProjProp.Put(CapPropList.UNIT_SYSTEM, UnitSystem.Names[cmbUnitSystem.SelectedIndex]);
			DbScreen.Unit.SetCurrent(GS.GetString(CapPropList.UNIT_SYSTEM));
		}

		private void cmbNode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (NoReset) return;
			DbScreen.ShowNode = cmbNode.SelectedIndex;
			DbScreen.NewDraw();
		}

		private void cmbMember_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (NoReset) return;
			DbScreen.ShowMember = cmbMember.SelectedIndex;
			// The eccentricity visibility default is recomputed from the new member mode before
			// the redraw.
			DbScreen.SetDefaultShowMemberEccentricities();
			DbScreen.NewDraw();
		}

		private void cmbNodalLoad_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (NoReset) return;
			DbScreen.ShowLoad = cmbNodalLoad.SelectedIndex;
			DbScreen.NewDraw();
		}

		private void cmbWaterSurface_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (NoReset) return;
			DbScreen.ShowWaterSurface = cmbWaterSurface.SelectedIndex;
			DbScreen.NewDraw();
		}

		private void cmbMudline_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (NoReset) return;
			DbScreen.ShowMudline = cmbMudline.SelectedIndex;
			DbScreen.NewDraw();
		}

		private void cmbApplicable_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (NoReset) return;
			DbScreen.ShowOnlySelectedObjectId = cmbApplicable.SelectedIndex;
			DbScreen.NewDraw();
		}

		private void cmbNodeID_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            if (NoReset) return;
            DbScreen.ShowNodeId = cmbNodeID.SelectedIndex;
            DbScreen.NewDraw();
		}

        private void cmbMemberID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (NoReset) return;
            DbScreen.ShowMemberId = cmbMemberID.SelectedIndex;
            DbScreen.NewDraw();
        }

        private void cmbNodalLoadID_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (NoReset) return;
			DbScreen.ShowNodalLoadId = cmbNodalLoadID.SelectedIndex;
			DbScreen.NewDraw();
		}

		private void nudNodeSensitivity_ValueChanged(object sender, System.EventArgs e)
		{
			if (NoReset) return;
			// Writes jointAperture, while Load reads JointAperture. The decimal value is truncated
			// by the cast, and no redraw follows.
			DbScreen.jointAperture = (int)nudNodeSensitivity.Value;
		}

		private void nudMemberSensitivity_ValueChanged(object sender, System.EventArgs e)
		{
			if (NoReset) return;
			// Same pattern as node sensitivity, using memberAperture, with no redraw.
			DbScreen.memberAperture = (int)nudMemberSensitivity.Value;
		}

		private void nudNodeSize_ValueChanged(object sender, System.EventArgs e)
		{
			if (NoReset) return;
			DbScreen.NodeDisplaySize = (int)nudNodeSize.Value;
			DbScreen.NewDraw();
		}

		/// <summary>
		/// Leave fires only when focus moves off the box, so typed text is not applied keystroke by
		/// keystroke.
		/// </summary>
		private void txtStaticTitle_Leave(object sender, System.EventArgs e)
		{
			if (NoReset) return;
			DbScreen.DisplayStaticLabel = txtStaticTitle.Text;
			DbScreen.NewDraw();
		}

		private void txtTimeTitle_Leave(object sender, System.EventArgs e)
		{
			if (NoReset) return;
			DbScreen.DisplayDynamicTimeLabel = txtTimeTitle.Text;
			DbScreen.ReDraw();
		}

		private void txtLodStepTitle_Leave(object sender, System.EventArgs e)
		{
			if (NoReset) return;
			DbScreen.DisplayDynamicLsLabel = txtLodStepTitle.Text;
			DbScreen.ReDraw();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// No NoReset check here, so this also runs when Load sets Checked.
		/// </summary>
		private void chkMaxIRLabel_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkMaxIRLabel.Checked)
				DbScreen.LabelMaxIR = true;
			else
				DbScreen.LabelMaxIR = false;
			DbScreen.ReDraw();
		}

		private void chkFatigueLabel_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkFatigueLabel.Checked)
				DbScreen.LabelFatigue = true;
			else
				DbScreen.LabelFatigue = false;
			DbScreen.ReDraw();
		}

		private void chkInelasticLabel_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkInelasticLabel.Checked)
				DbScreen.LabelInelastic = true;
			else
				DbScreen.LabelInelastic = false;
			DbScreen.ReDraw();
		}

		private void txtCurrentPointerSize_Leave(object sender, System.EventArgs e)
		{
			// Text that does not parse, such as "abc", keeps the stored size. This handler does not
			// redraw.
			int size;
			if (Int32.TryParse(txtCurrentPointerSize.Text, out size))
				DbScreen.DisplayCurrentDirectionSize = size;
		}

		private void cmbEndRelaseDisplay_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (NoReset) return;
			DbScreen.EndReleaseDrawCode = cmbEndReleaseDisplay.SelectedIndex;
			DbScreen.ReDraw();
		}

		private void nudEndReleaseDisplaySize_ValueChanged(object sender, EventArgs e)
		{
			if (NoReset) return;
			DbScreen.EndReleaseDrawSize = (int)nudEndReleaseDisplaySize.Value;
			DbScreen.ReDraw();
		}

		/// <summary>
		/// The nodal force size is a setting on DrNodalForce, not on DbScreen. nudNFSize uses the
		/// default Maximum of 100.
		/// </summary>
		private void nudNFSize_ValueChanged(object sender, EventArgs e)
		{
			if (NoReset) return;
			DrNodalForce.LOADDIM = (int)nudNFSize.Value;
			DbScreen.NewDraw();
		}

		private void cmbBoundaryCond_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (NoReset) return;
			DbScreen.ShowBoundaryCondition = cmbBoundaryCond.SelectedIndex;
			// The stored setting is changed first, DrNode's end figures are cleared next, and only
			// then is the view redrawn.
			DrNode.ClearEndFigures();
			DbScreen.NewDraw();
		}

		/// <summary>
		/// The stored reactions are not written here directly. Each checkbox whose state actually
		/// changes raises CheckedChanged, which stores the current six flags. Unchecking from
		/// all-checked therefore stores five intermediate states before the last one stores null.
		/// </summary>
		private void btnBcUncheckAll_Click(object sender, EventArgs e)
		{
			if (NoReset) return;
			SetBoundaryConditions(false, false);
		}
		private void ReDrawAfterSetBoundayConditions()
		{
			DbScreen.DisplayBoundaryReactions = GetBoundaryCondtionsFromScreen();
			DbScreen.NewDraw();
		}
		/// <summary>
		/// Only sets the checkboxes and redraws. Persisting to DbScreen relies on the
		/// CheckedChanged handlers, or on an explicit ReDrawAfterSetBoundayConditions call by the
		/// caller.
		/// </summary>
		private void SetBoundaryConditions(bool flagF, bool flagM)
		{
			chkBcFx.Checked = flagF;
			chkBcFy.Checked = flagF;
			chkBcFz.Checked = flagF;
			chkBcMx.Checked = flagM;
			chkBcMy.Checked = flagM;
			chkBcMz.Checked = flagM;
			DbScreen.NewDraw();
		}

		/// <summary>
		/// Wired to btnBcCheckAll, so it checks all six reaction components.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			if (NoReset) return;
			SetBoundaryConditions(true, true);
		}

		private void chkBcFx_CheckedChanged(object sender, EventArgs e)
		{
			if (NoReset) return;
			ReDrawAfterSetBoundayConditions();
		}

		private void chkBcFy_CheckedChanged(object sender, EventArgs e)
		{
			if (NoReset) return;
			ReDrawAfterSetBoundayConditions();
		}

		private void chkBcFz_CheckedChanged(object sender, EventArgs e)
		{
			if (NoReset) return;
			ReDrawAfterSetBoundayConditions();
		}

		private void chkBcMx_CheckedChanged(object sender, EventArgs e)
		{
			if (NoReset) return;
			ReDrawAfterSetBoundayConditions();
		}

		private void chkBcMy_CheckedChanged(object sender, EventArgs e)
		{
			if (NoReset) return;
			ReDrawAfterSetBoundayConditions();
		}

		private void chkBcMz_CheckedChanged(object sender, EventArgs e)
		{
			if (NoReset) return;
			ReDrawAfterSetBoundayConditions();
		}

		/// <summary>
		/// After the per-checkbox updates, the final state is stored once more and drawn. For
		/// example, going from all unchecked to "Check 3 F's" ends with Fx, Fy and Fz true and the
		/// three moments false.
		/// </summary>
		private void btnBcCheck3Fs_Click(object sender, EventArgs e)
		{
			if (NoReset) return;
			SetBoundaryConditions(true, false);
			ReDrawAfterSetBoundayConditions();
		}

		private void btnBcCheck3Ms_Click(object sender, EventArgs e)
		{
			if (NoReset) return;
			SetBoundaryConditions(false, true);
			ReDrawAfterSetBoundayConditions();
		}

		private void cmbTextSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (NoReset) return;
			// The index follows cmbTextSize's item order: Small, Median, Large.
			DbScreen.DisplayTextSize = cmbTextSize.SelectedIndex;
			DbScreen.NewDraw();
		}
	}
}
