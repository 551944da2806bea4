using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace AlternativeGeneralAccountsHistorics
{
	/// <summary>
	/// The search for an alternative general account (table AlternativeGeneralAccount): an exact
	/// code is handed back at once through OnNotify; otherwise the window lists the accounts whose
	/// code or description holds the criteria (all of them for "?"), and the one picked is handed
	/// back.
	/// </summary>
	public class SearchResult : System.Windows.Forms.Form
	{
		public delegate void Notify(string AlternativeGeneralAccount);
		public event Notify OnNotify;

		private SqlConnection connection;
		private TextBox txtCriteria;
		private Button btnSearch;
		private ListView lvwAccounts;
		private Button btnOK;
		private Button btnCancel;

		public SearchResult(string SqlServer, string Database, string User, string Password)
		{
			connection = new SqlConnection("data source=" + SqlServer + ";initial catalog=" + Database + ";user id=" + User + ";pwd=" + Password);

			Text = "Alternative general accounts";
			ClientSize = new Size(420, 320);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Label lblCriteria = new Label();
			lblCriteria.Text = "Code or description:";
			lblCriteria.SetBounds(12, 15, 120, 17);
			txtCriteria = new TextBox();
			txtCriteria.SetBounds(135, 12, 190, 20);
			btnSearch = new Button();
			btnSearch.Text = "Search";
			btnSearch.SetBounds(333, 10, 75, 23);
			btnSearch.Click += new EventHandler(btnSearch_Click);
			lvwAccounts = new ListView();
			lvwAccounts.Name = "lvwAccounts";
			lvwAccounts.View = View.Details;
			lvwAccounts.FullRowSelect = true;
			lvwAccounts.MultiSelect = false;
			lvwAccounts.HideSelection = false;
			lvwAccounts.Columns.Add("Code", 100, HorizontalAlignment.Left);
			lvwAccounts.Columns.Add("Description", 270, HorizontalAlignment.Left);
			lvwAccounts.SetBounds(12, 42, 396, 236);
			lvwAccounts.DoubleClick += new EventHandler(btnOK_Click);
			btnOK = new Button();
			btnOK.Name = "btnOK";
			btnOK.Text = "OK";
			btnOK.SetBounds(252, 288, 75, 23);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.SetBounds(333, 288, 75, 23);
			btnCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = btnSearch;
			CancelButton = btnCancel;
			Controls.AddRange(new Control[] { lblCriteria, txtCriteria, btnSearch, lvwAccounts, btnOK, btnCancel });
		}

		/// <summary>
		/// An exact code goes back through OnNotify; otherwise the list is filled for the window.
		/// </summary>
		public void SearchByCriteria(string criteria)
		{
			DataTable exact = Query("SELECT CODE, DESCRIPTION FROM AlternativeGeneralAccount WHERE CODE = @criteria", criteria.Trim());
			if (exact.Rows.Count == 1)
			{
				if (OnNotify != null)
					OnNotify(exact.Rows[0]["CODE"].ToString());
				return;
			}
			txtCriteria.Text = criteria.Trim() == "?" ? String.Empty : criteria.Trim();
			FillList();
		}

		private DataTable Query(string sql, string criteria)
		{
			SqlCommand command = new SqlCommand(sql, connection);
			command.Parameters.Add(new SqlParameter("@criteria", SqlDbType.VarChar)).Value = criteria;
			DataTable table = new DataTable();
			new SqlDataAdapter(command).Fill(table);
			return table;
		}

		private void FillList()
		{
			lvwAccounts.Items.Clear();
			DataTable found = Query("SELECT CODE, DESCRIPTION FROM AlternativeGeneralAccount WHERE CODE LIKE @criteria OR DESCRIPTION LIKE @criteria ORDER BY CODE", "%" + txtCriteria.Text.Trim() + "%");
			foreach (DataRow row in found.Rows)
				lvwAccounts.Items.Add(new ListViewItem(new string[] { row["CODE"].ToString(), row["DESCRIPTION"].ToString() }));
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
			FillList();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (lvwAccounts.SelectedItems.Count == 1)
			{
				if (OnNotify != null)
					OnNotify(lvwAccounts.SelectedItems[0].Text);
				DialogResult = DialogResult.OK;
			}
		}
	}
}
