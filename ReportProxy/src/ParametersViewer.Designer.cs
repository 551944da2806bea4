namespace ReportProxy
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class ParametersViewer : System.Windows.Forms.Form
	{
	
		private ReportNode newnode;
		private int currentSelectedNode;
		private int highestSelectedNode;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeView treeViewReportList;
		private System.Windows.Forms.GroupBox groupBoxStartRange;
		private System.Windows.Forms.CheckBox checkBoxNoLowerBound;
		private System.Windows.Forms.CheckBox checkBoxIncludeStart;
		private System.Windows.Forms.Label lblInsertStartValue;
		private System.Windows.Forms.Panel panelRange;
		private System.Windows.Forms.TextBox textBoxStart;
		private System.Windows.Forms.GroupBox groupBoxEndRange;
		private System.Windows.Forms.Label lblInsertEndValue;
		private System.Windows.Forms.Button btnAddRange;
		private System.Windows.Forms.CheckBox checkBoxNoUpperBound;
		private System.Windows.Forms.CheckBox checkBoxIncludeEnd;
		private System.Windows.Forms.TextBox textBoxEnd;
		private System.Windows.Forms.Panel panelDiscrete;
		private System.Windows.Forms.TextBox textBoxValueDiscrete;
		private System.Windows.Forms.Label lblDiscreteValue;
		private System.Windows.Forms.Button btnDiscreteValue;
		private System.Windows.Forms.ListBox listBoxParameters;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnDeleteAll;
		private System.Windows.Forms.Button btnDone;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.DateTimePicker textboxStartDateTime;
		private System.Windows.Forms.DateTimePicker textboxEndDateTime;
		private System.Windows.Forms.DateTimePicker textboxValueDiscreteDateTime;
		private System.Windows.Forms.Label labelRangeError;
		private System.Windows.Forms.Label labelDiscreteError;
		private System.Windows.Forms.Button btnPrevious;
		private System.Windows.Forms.Button btnNext;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParametersViewer));
            this.treeViewReportList = new System.Windows.Forms.TreeView();
            this.groupBoxStartRange = new System.Windows.Forms.GroupBox();
            this.textboxStartDateTime = new System.Windows.Forms.DateTimePicker();
            this.textBoxStart = new System.Windows.Forms.TextBox();
            this.checkBoxNoLowerBound = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludeStart = new System.Windows.Forms.CheckBox();
            this.lblInsertStartValue = new System.Windows.Forms.Label();
            this.panelRange = new System.Windows.Forms.Panel();
            this.labelRangeError = new System.Windows.Forms.Label();
            this.btnAddRange = new System.Windows.Forms.Button();
            this.groupBoxEndRange = new System.Windows.Forms.GroupBox();
            this.textboxEndDateTime = new System.Windows.Forms.DateTimePicker();
            this.checkBoxNoUpperBound = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludeEnd = new System.Windows.Forms.CheckBox();
            this.textBoxEnd = new System.Windows.Forms.TextBox();
            this.lblInsertEndValue = new System.Windows.Forms.Label();
            this.panelDiscrete = new System.Windows.Forms.Panel();
            this.labelDiscreteError = new System.Windows.Forms.Label();
            this.textboxValueDiscreteDateTime = new System.Windows.Forms.DateTimePicker();
            this.btnDiscreteValue = new System.Windows.Forms.Button();
            this.textBoxValueDiscrete = new System.Windows.Forms.TextBox();
            this.lblDiscreteValue = new System.Windows.Forms.Label();
            this.listBoxParameters = new System.Windows.Forms.ListBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnDeleteAll = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.groupBoxStartRange.SuspendLayout();
            this.panelRange.SuspendLayout();
            this.groupBoxEndRange.SuspendLayout();
            this.panelDiscrete.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewReportList
            // 
            resources.ApplyResources(this.treeViewReportList, "treeViewReportList");
            this.treeViewReportList.HideSelection = false;
            this.treeViewReportList.Name = "treeViewReportList";
            this.treeViewReportList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewReportList_AfterSelect);
            // 
            // groupBoxStartRange
            // 
            this.groupBoxStartRange.Controls.Add(this.textboxStartDateTime);
            this.groupBoxStartRange.Controls.Add(this.textBoxStart);
            this.groupBoxStartRange.Controls.Add(this.checkBoxNoLowerBound);
            this.groupBoxStartRange.Controls.Add(this.checkBoxIncludeStart);
            this.groupBoxStartRange.Controls.Add(this.lblInsertStartValue);
            resources.ApplyResources(this.groupBoxStartRange, "groupBoxStartRange");
            this.groupBoxStartRange.Name = "groupBoxStartRange";
            this.groupBoxStartRange.TabStop = false;
            // 
            // textboxStartDateTime
            // 
            this.textboxStartDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.textboxStartDateTime, "textboxStartDateTime");
            this.textboxStartDateTime.Name = "textboxStartDateTime";
            this.textboxStartDateTime.Value = new System.DateTime(2007, 10, 26, 9, 26, 44, 0); // We have to initialize the control.
            // 
            // textBoxStart
            // 
            resources.ApplyResources(this.textBoxStart, "textBoxStart");
            this.textBoxStart.Name = "textBoxStart";
            // 
            // checkBoxNoLowerBound
            // 
            resources.ApplyResources(this.checkBoxNoLowerBound, "checkBoxNoLowerBound");
            this.checkBoxNoLowerBound.Name = "checkBoxNoLowerBound";
            this.checkBoxNoLowerBound.UseVisualStyleBackColor = true;
            this.checkBoxNoLowerBound.CheckedChanged += new System.EventHandler(this.checkBoxNoLowerBound_CheckedChanged);
            // 
            // checkBoxIncludeStart
            // 
            resources.ApplyResources(this.checkBoxIncludeStart, "checkBoxIncludeStart");
            this.checkBoxIncludeStart.Name = "checkBoxIncludeStart";
            this.checkBoxIncludeStart.UseVisualStyleBackColor = true;
            // 
            // lblInsertStartValue
            // 
            resources.ApplyResources(this.lblInsertStartValue, "lblInsertStartValue");
            this.lblInsertStartValue.Name = "lblInsertStartValue";
            // 
            // panelRange
            // 
            this.panelRange.Controls.Add(this.labelRangeError);
            this.panelRange.Controls.Add(this.btnAddRange);
            this.panelRange.Controls.Add(this.groupBoxEndRange);
            this.panelRange.Controls.Add(this.groupBoxStartRange);
            resources.ApplyResources(this.panelRange, "panelRange");
            this.panelRange.Name = "panelRange";
            // 
            // labelRangeError
            // 
            resources.ApplyResources(this.labelRangeError, "labelRangeError");
            this.labelRangeError.Name = "labelRangeError";
            // 
            // btnAddRange
            // 
            resources.ApplyResources(this.btnAddRange, "btnAddRange");
            this.btnAddRange.Name = "btnAddRange";
            this.btnAddRange.UseVisualStyleBackColor = true;
            this.btnAddRange.Click += new System.EventHandler(this.btnAddRange_Click);
            // 
            // groupBoxEndRange
            // 
            this.groupBoxEndRange.Controls.Add(this.textboxEndDateTime);
            this.groupBoxEndRange.Controls.Add(this.checkBoxNoUpperBound);
            this.groupBoxEndRange.Controls.Add(this.checkBoxIncludeEnd);
            this.groupBoxEndRange.Controls.Add(this.textBoxEnd);
            this.groupBoxEndRange.Controls.Add(this.lblInsertEndValue);
            resources.ApplyResources(this.groupBoxEndRange, "groupBoxEndRange");
            this.groupBoxEndRange.Name = "groupBoxEndRange";
            this.groupBoxEndRange.TabStop = false;
            // 
            // textboxEndDateTime
            // 
            this.textboxEndDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.textboxEndDateTime, "textboxEndDateTime");
            this.textboxEndDateTime.Name = "textboxEndDateTime";
            // 
            // checkBoxNoUpperBound
            // 
            resources.ApplyResources(this.checkBoxNoUpperBound, "checkBoxNoUpperBound");
            this.checkBoxNoUpperBound.Name = "checkBoxNoUpperBound";
            this.checkBoxNoUpperBound.UseVisualStyleBackColor = true;
            this.checkBoxNoUpperBound.CheckedChanged += new System.EventHandler(this.checkBoxNoUpperBound_CheckedChanged);
            // 
            // checkBoxIncludeEnd
            // 
            resources.ApplyResources(this.checkBoxIncludeEnd, "checkBoxIncludeEnd");
            this.checkBoxIncludeEnd.Name = "checkBoxIncludeEnd";
            this.checkBoxIncludeEnd.UseVisualStyleBackColor = true;
            // 
            // textBoxEnd
            // 
            resources.ApplyResources(this.textBoxEnd, "textBoxEnd");
            this.textBoxEnd.Name = "textBoxEnd";
            // 
            // lblInsertEndValue
            // 
            resources.ApplyResources(this.lblInsertEndValue, "lblInsertEndValue");
            this.lblInsertEndValue.Name = "lblInsertEndValue";
            // 
            // panelDiscrete
            // 
            this.panelDiscrete.Controls.Add(this.labelDiscreteError);
            this.panelDiscrete.Controls.Add(this.textboxValueDiscreteDateTime);
            this.panelDiscrete.Controls.Add(this.btnDiscreteValue);
            this.panelDiscrete.Controls.Add(this.textBoxValueDiscrete);
            this.panelDiscrete.Controls.Add(this.lblDiscreteValue);
            resources.ApplyResources(this.panelDiscrete, "panelDiscrete");
            this.panelDiscrete.Name = "panelDiscrete";
            // 
            // labelDiscreteError
            // 
            resources.ApplyResources(this.labelDiscreteError, "labelDiscreteError");
            this.labelDiscreteError.Name = "labelDiscreteError";
            // 
            // textboxValueDiscreteDateTime
            // 
            resources.ApplyResources(this.textboxValueDiscreteDateTime, "textboxValueDiscreteDateTime");
            this.textboxValueDiscreteDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.textboxValueDiscreteDateTime.Name = "textboxValueDiscreteDateTime";
            // 
            // btnDiscreteValue
            // 
            resources.ApplyResources(this.btnDiscreteValue, "btnDiscreteValue");
            this.btnDiscreteValue.Name = "btnDiscreteValue";
            this.btnDiscreteValue.UseVisualStyleBackColor = true;
            this.btnDiscreteValue.Click += new System.EventHandler(this.btnDiscreteValue_Click);
            // 
            // textBoxValueDiscrete
            // 
            resources.ApplyResources(this.textBoxValueDiscrete, "textBoxValueDiscrete");
            this.textBoxValueDiscrete.Name = "textBoxValueDiscrete";
            // 
            // lblDiscreteValue
            // 
            resources.ApplyResources(this.lblDiscreteValue, "lblDiscreteValue");
            this.lblDiscreteValue.Name = "lblDiscreteValue";
            // 
            // listBoxParameters
            // 
            this.listBoxParameters.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxParameters, "listBoxParameters");
            this.listBoxParameters.Name = "listBoxParameters";
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDeleteAll
            // 
            resources.ApplyResources(this.btnDeleteAll, "btnDeleteAll");
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.UseVisualStyleBackColor = true;
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // btnDone
            // 
            resources.ApplyResources(this.btnDone, "btnDone");
            this.btnDone.Name = "btnDone";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPrevious
            // 
            resources.ApplyResources(this.btnPrevious, "btnPrevious");
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // ParametersViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnDeleteAll);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.listBoxParameters);
            this.Controls.Add(this.panelDiscrete);
            this.Controls.Add(this.panelRange);
            this.Controls.Add(this.treeViewReportList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParametersViewer";
            this.groupBoxStartRange.ResumeLayout(false);
            this.groupBoxStartRange.PerformLayout();
            this.panelRange.ResumeLayout(false);
            this.panelRange.PerformLayout();
            this.groupBoxEndRange.ResumeLayout(false);
            this.groupBoxEndRange.PerformLayout();
            this.panelDiscrete.ResumeLayout(false);
            this.panelDiscrete.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion
		#region Initialize Form
		public ParametersViewer(string selectedUILanguage)
		{
			System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture(selectedUILanguage);
			InitializeComponent();
		}
		#endregion
		#region Entry point for this Form
		public DialogResult Show_ParametersView(ReportSettings reportSettings, CrystalDecisions.CrystalReports.Engine.ReportDocument report)
		{
			newnode = new ReportNode(report, reportSettings.OnlyMissingParameters);
			newnode.ReportFile = reportSettings.LocationPath; // report path;

			this.treeViewReportList.Nodes.Add(newnode);
			
			btnDone.Enabled = false;
			treeViewReportList.SelectedNode = newnode.Nodes[0];
			currentSelectedNode = 0;
            highestSelectedNode = 0;
			
			if (this.ShowDialog() == DialogResult.OK)
			{
				for (int i = 0; i < newnode.Nodes.Count; ++i)
				{
					ParametersNode node = new ParametersNode();
                    node = (ParametersNode)treeViewReportList.Nodes[0].Nodes[i];

                    if (node.IsChanged){
                        // only one value is returning each call
                        reportSettings.ValueParameters = node.ParameterValues;
                    }
				}
                
			}

			return this.DialogResult;
		}
		#endregion
		#region Control panels methods
		/// <summary>
		/// Controls visible panels
		/// </summary>
		private void statusPanels(ParametersNode pn)
		{
			if (pn.KindOfType == "DateParameter" || pn.KindOfType == "DateTimeParameter")
			{
				this.textBoxStart.Visible = false;
				this.textBoxEnd.Visible = false;
				this.textBoxValueDiscrete.Visible = false;

				this.textboxEndDateTime.Visible = true;
				this.textboxStartDateTime.Visible = true;
				this.textboxValueDiscreteDateTime.Visible = true;
			}
			else
			{
				this.textBoxStart.Visible = true;
				this.textBoxEnd.Visible = true;
				this.textBoxValueDiscrete.Visible = true;

				this.textboxEndDateTime.Visible = false;
				this.textboxStartDateTime.Visible = false;
				this.textboxValueDiscreteDateTime.Visible = false;
			}
			
            switch (pn.TypeParameter)
            {
				case "DiscreteValue":
					this.panelRange.Visible = false;
					this.panelDiscrete.Visible = true;
					this.panelDiscrete.Location = new Point(235, 12);
					this.listBoxParameters.Location = new Point(235,165);
					this.btnDelete.Location = new Point(235,344);
					this.btnDeleteAll.Location = new Point(346,344);
					statusPanelDiscrete(pn.MultipleValues, pn.Number);
					break;
				case "RangeValue":
					this.panelDiscrete.Visible = false;
					this.panelRange.Visible = true;
					this.panelRange.Location = new Point(235, 12);
					this.listBoxParameters.Location = new Point(235,165);
					this.btnDelete.Location = new Point(235,344);
					this.btnDeleteAll.Location = new Point(346,344);
					statusPanelRange(pn.MultipleValues, pn.Number);
					break;
				case "DiscreteAndRangeValue":
					this.panelRange.Visible = true;
					this.panelDiscrete.Visible = true;
					this.panelRange.Location = new Point(235, 12);
					this.panelDiscrete.Location = new Point(235,184);
					this.listBoxParameters.Location = new Point(534,184);
					statusPanelRange(pn.MultipleValues, pn.Number);
					statusPanelDiscrete(pn.MultipleValues, pn.Number);
					break;
				default:
					break;
                    
            }
			this.listBoxParameters.Enabled = true;
			this.btnDelete.Enabled = true;
			this.btnDeleteAll.Enabled = true;
		}

		/// <summary>
		/// Controls status of a panel
		/// </summary>
		private void statusPanelRange(bool enable, int number)
		{
			if (enable == false && number >= 1)
			{
				this.panelRange.Enabled = false;
			}
			else
			{
				this.panelRange.Enabled = true;
			}
		}

		/// <summary>
		/// Controls status of a panel
		/// </summary>
		private void statusPanelDiscrete(bool enable, int number)
		{
			if (enable == false && number >= 1)
			{
				this.panelDiscrete.Enabled = false;
			}
			else
			{
				this.panelDiscrete.Enabled = true;
			}
		}

		/// <summary>
		/// Get list of parameter content (label)
		/// </summary>
		private void getList(ParametersNode pn)
		{
			this.listBoxParameters.Items.Clear();
			for (int i=0; i<pn.Number; ++i)
			{
				this.listBoxParameters.Items.Add(pn[i].DisplayName);
			}
		}

		/// <summary>
		/// Done is enabled only when every parameter has at least one value
		/// </summary>
		private void checkStatus()
		{
			for (int i = 0; i < newnode.Nodes.Count; ++i)
			{
				ParametersNode node = (ParametersNode)newnode.Nodes[i];
				if (node.Number == 0)
				{
					this.btnDone.Enabled = false;
					break;
				}
				else
				{
					this.btnDone.Enabled = true;
				}
			}
		}
		#endregion
		#region Validate user inputs
		
		/// <summary>
		/// Validate range panel
		/// </summary>
		private bool validateInputRange(string type)
		{
			bool retValue = false;
			// check is null
			if (checkBoxNoLowerBound.Checked == true && textBoxEnd.Text != null && textBoxEnd.Text.Trim() != String.Empty)
			{
				retValue = true;
			}
			else if (checkBoxNoUpperBound.Checked == true && textBoxStart != null && textBoxStart.Text.Trim() != String.Empty)
			{
				retValue = true;
			}
			if (textBoxStart.Text != null && textBoxEnd.Text != null && textBoxStart.Text.Trim() != String.Empty && textBoxEnd.Text.Trim() != String.Empty){
				retValue = true;
			}
			 // check if these values are valid
			if (retValue == true)
			{
				switch (type) 
				{
					case "NumberParameter":
						double i;
						double j;
						if (double.TryParse(textBoxStart.Text, out i) == false && checkBoxNoLowerBound.Checked == false)
						{
							retValue = false;
						}
						if (double.TryParse(textBoxEnd.Text, out j) == false && checkBoxNoUpperBound.Checked == false)
						{
							retValue = false;
						}
						// check if start is valid
						if (checkBoxNoLowerBound.Checked == false && checkBoxNoUpperBound.Checked == false && i > j)
						{
							retValue = false;
						}
						break;
						case "DateTimeParameter":
						DateTime v;
						DateTime w;
						DateTime.TryParse(textBoxStart.Text, out v);
						DateTime.TryParse(textBoxEnd.Text, out w);
						// check if start is valid
						if (checkBoxNoLowerBound.Checked == false && checkBoxNoUpperBound.Checked == false && v > w)
						{
							retValue = false;
						}
						break;
						case "DateParameter":
						DateTime l;
						DateTime m;
						DateTime.TryParse(textBoxStart.Text, out l);
						DateTime.TryParse(textBoxEnd.Text, out m);
						// check if start is valid
						if (checkBoxNoLowerBound.Checked == false && checkBoxNoUpperBound.Checked == false && l > m)
						{
							retValue = false;
						}
						break;
						case "CurrencyParameter":
						double k;
						double l2;
						if (double.TryParse(textBoxStart.Text, out k) == false && checkBoxNoLowerBound.Checked == false)
						{
							retValue = false;
						}
						if (double.TryParse(textBoxEnd.Text, out l2) == false && checkBoxNoUpperBound.Checked == false)
						{
							retValue = false;
						}
						// check if start is valid
						if (checkBoxNoLowerBound.Checked == false && checkBoxNoUpperBound.Checked == false && k > l2)
						{
							retValue = false;
						}
						break;
						case "TimeParameter":
						DateTime r;
						DateTime s2;
						if (DateTime.TryParse(textBoxStart.Text, out r) == false && checkBoxNoLowerBound.Checked == false)
						{
							retValue = false;
						}
						if (DateTime.TryParse(textBoxEnd.Text, out s2) == false && checkBoxNoUpperBound.Checked == false)
						{
							retValue = false;
						}
						// check if start is valid
						if (checkBoxNoLowerBound.Checked == false && checkBoxNoUpperBound.Checked == false && r > s2)
						{
							retValue = false;
						}
						break;
					default:
						break;
				}
			}
			return retValue;
		}

		private bool validateInputDiscrete(string type)
		{
			bool retValue = false;
			// check is null
			if (textBoxValueDiscrete.Text != null && textBoxValueDiscrete.Text.Trim() != String.Empty)
			{
				retValue = true;
			}
			 // check if these values are valid
			if (retValue == true)
			{
				switch (type) 
				{
					case "NumberParameter":
						double i = 0;
						if (double.TryParse(textBoxValueDiscrete.Text, out i) == false)
						{
							retValue = false;
						}
						break;
					case "BooleanParameter":
						bool j = false;
						if (bool.TryParse(textBoxValueDiscrete.Text, out j) == false)
						{
							retValue = false;
						}
						break;
					case "DateTimeParameter":
						DateTime k;
						if (DateTime.TryParse(textBoxValueDiscrete.Text, out k) == false)
						{
							retValue = false;
						}
						break;
					case "CurrencyParameter":
						double f;
						if (double.TryParse(textBoxValueDiscrete.Text, out f) == false)
						{
							retValue = false;
						}
						break;
					case "DateParameter":
						DateTime g;
						if (DateTime.TryParse(textBoxValueDiscrete.Text, out g) == false)
						{
							retValue = false;
						}
						break;
					case "TimeParameter":
						DateTime h;
						if (DateTime.TryParse(textBoxValueDiscrete.Text, out h) == false)
						{
							retValue = false;
						}
						break;
					default:
						break;
				}
			}
			return retValue;
		}
		#endregion
		#region Previous and Next

		/// <summary>
		/// Validate Next and Previous buttons;
		/// </summary>
		private void checkBtnNextPrev()
		{
			if (treeViewReportList.SelectedNode.GetType() == typeof(ParametersNode)){
				ParametersNode node = new ParametersNode();
				node = (ParametersNode)treeViewReportList.SelectedNode;

				if (node.Number == 0)
				{
					btnNext.Enabled = false;
				}
				else if (treeViewReportList.SelectedNode.Index == newnode.Nodes.Count - 1)
				{                   
					btnNext.Enabled = false;
				}
				else
				{
					btnNext.Enabled = true;
				}
			}
			if (treeViewReportList.SelectedNode.Index == 0)
			{
				btnPrevious.Enabled = false;
			}
			else
			{
				btnPrevious.Enabled = true;
			}
			
		}

		#endregion
		#region Node's EventHandlers
		private void treeViewReportList_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
            if(treeViewReportList.SelectedNode.Index > highestSelectedNode)
            {
                treeViewReportList.SelectedNode = newnode.Nodes[currentSelectedNode];

            }else{
			    this.labelRangeError.Visible = false;
			    this.labelDiscreteError.Visible = false;
				this.textBoxStart.Text = "";
				this.textBoxEnd.Text = "";
				this.checkBoxIncludeStart.CheckState = CheckState.Unchecked;
				this.checkBoxNoLowerBound.CheckState = CheckState.Unchecked;
				this.checkBoxIncludeEnd.CheckState = CheckState.Unchecked;
				this.checkBoxNoUpperBound.CheckState = CheckState.Unchecked;
				this.textBoxValueDiscrete.Text = "";
                if (e.Node.GetType() == typeof(ParametersNode))
			    {
				    ParametersNode node = new ParametersNode();
				    node = (ParametersNode)e.Node;
                    currentSelectedNode = node.Index;

				    statusPanels(node);
				    getList(node);
				    checkBtnNextPrev();
                } else {
				    this.panelRange.Enabled = false;
				    this.panelDiscrete.Enabled = false;
				    this.listBoxParameters.Enabled = false;
				    this.btnDelete.Enabled = false;
				    this.btnDeleteAll.Enabled = false;
				    this.btnNext.Enabled = false;
				    this.btnPrevious.Enabled = false;
			    }
            }
		}
		#endregion
		#region Buttons' EventHandler
		private void btnDone_Click(object sender, System.EventArgs e)
		{
			this.Dispose();
			this.DialogResult = DialogResult.OK;
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Dispose();
			this.DialogResult = DialogResult.Cancel;
		}
		private void btnAddRange_Click(object sender, System.EventArgs e)
		{
			ParametersNode node = new ParametersNode();
			node = (ParametersNode)treeViewReportList.SelectedNode;
			
			if (node.KindOfType == "DateParameter" || node.KindOfType == "DateTimeParameter")
			{
				this.textBoxStart.Text = this.textboxStartDateTime.Text;
				this.textBoxEnd.Text = this.textboxEndDateTime.Text;
			}
			if (validateInputRange(node.KindOfType)){
			
				ParameterRange pr = new ParameterRange();
				pr.Name = node.Text;
				pr.Start = textBoxStart.Text.Trim();
				pr.End = textBoxEnd.Text.Trim();
				pr.IncludeStart = checkBoxIncludeStart.Checked;
				pr.IncludeEnd = checkBoxIncludeEnd.Checked;
				pr.NoLowerBound = checkBoxNoLowerBound.Checked;
				pr.NoUpperBound = checkBoxNoUpperBound.Checked;
                node.IsChanged = true;
				node.AddValue(pr);
			
				getList(node);
				
				statusPanelRange(node.MultipleValues, node.Number);
				checkStatus();
				checkBtnNextPrev();
				this.textBoxStart.Text = "";
				this.textBoxEnd.Text = "";
				this.checkBoxIncludeStart.CheckState = CheckState.Unchecked;
				this.checkBoxNoLowerBound.CheckState = CheckState.Unchecked;
				this.checkBoxIncludeEnd.CheckState = CheckState.Unchecked;
				this.checkBoxNoUpperBound.CheckState = CheckState.Unchecked;
				this.labelRangeError.Visible = false;
			}else{
				this.labelRangeError.Visible = true;
			}
		}

		private void btnDiscreteValue_Click(object sender, System.EventArgs e)
		{

			ParametersNode node = new ParametersNode();
			node = (ParametersNode)treeViewReportList.SelectedNode;
			if (node.KindOfType == "DateParameter" || node.KindOfType == "DateTimeParameter")
			{
				this.textBoxValueDiscrete.Text = this.textboxValueDiscreteDateTime.Text;
			}

			if (validateInputDiscrete(node.KindOfType))
			{
				ParameterDiscrete pd = new ParameterDiscrete();
				pd.Name = node.Text;
				pd.Values = textBoxValueDiscrete.Text;
                node.IsChanged = true;
				node.AddValue(pd);

				getList(node);
				statusPanelDiscrete(node.MultipleValues, node.Number);
				checkStatus();
				checkBtnNextPrev();
				this.textBoxValueDiscrete.Text = "";
				this.labelDiscreteError.Visible = false;
			}
			else
			{
				this.labelDiscreteError.Visible = true;
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if (this.listBoxParameters.SelectedIndex != -1)
			{
				ParametersNode node = new ParametersNode();
				node = (ParametersNode)treeViewReportList.SelectedNode;
				node.DeleteValue(listBoxParameters.SelectedIndex);
                node.IsChanged = true;
                if (node.Number == 0)
                    highestSelectedNode = node.Index;

				getList(node);
				statusPanels(node);
				checkStatus();
				checkBtnNextPrev();
			}
		}

		private void btnDeleteAll_Click(object sender, System.EventArgs e)
		{
			if (this.listBoxParameters.Items.Count > 0)
			{
				ParametersNode node = new ParametersNode();
				node = (ParametersNode)treeViewReportList.SelectedNode;
				node.DeleteAll();

				getList(node);
				statusPanels(node);
				checkStatus();
                node.IsChanged = true;
                highestSelectedNode = node.Index;
				checkBtnNextPrev();
			}
		}
		#endregion

		private void checkBoxNoLowerBound_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxNoLowerBound.Checked == true) {
				checkBoxIncludeStart.Enabled = false;
				textBoxStart.Enabled = false;
				this.textboxStartDateTime.Enabled = false;
				checkBoxNoUpperBound.Enabled = false;
			} else {
				checkBoxIncludeStart.Enabled = true;
				textBoxStart.Enabled = true;
				this.textboxStartDateTime.Enabled = true;
				checkBoxNoUpperBound.Enabled = true;
			}
		}

		private void checkBoxNoUpperBound_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxNoUpperBound.Checked == true) {
				checkBoxIncludeEnd.Enabled = false;
				textBoxEnd.Enabled = false;
				this.textboxEndDateTime.Enabled = false;
				checkBoxNoLowerBound.Enabled = false;
			} else {
				checkBoxIncludeEnd.Enabled = true;
				textBoxEnd.Enabled = true;
				this.textboxEndDateTime.Enabled = true;
				checkBoxNoLowerBound.Enabled = true;
			}
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
            currentSelectedNode = treeViewReportList.SelectedNode.Index + 1;
            if (currentSelectedNode > highestSelectedNode)
                highestSelectedNode = currentSelectedNode;

			if (treeViewReportList.SelectedNode.Index + 1 < newnode.Nodes.Count - 1)
			{
				btnPrevious.Enabled = true;
				treeViewReportList.SelectedNode = newnode.Nodes[treeViewReportList.SelectedNode.Index].NextNode as ParametersNode;
			}
			else
			{
				treeViewReportList.SelectedNode = newnode.Nodes[treeViewReportList.SelectedNode.Index].NextNode as ParametersNode;
				btnNext.Enabled = false;
			}
		}

		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
            currentSelectedNode = treeViewReportList.SelectedNode.Index - 1;

			if ((treeViewReportList.SelectedNode.Index - 1) > 0)
			{
				btnNext.Enabled = true;
				treeViewReportList.SelectedNode = newnode.Nodes[treeViewReportList.SelectedNode.Index].PrevNode as ParametersNode;
			}
			else
			{
				treeViewReportList.SelectedNode = newnode.Nodes[treeViewReportList.SelectedNode.Index].PrevNode as ParametersNode;
				btnPrevious.Enabled = false;
			}
		}
	}
}
