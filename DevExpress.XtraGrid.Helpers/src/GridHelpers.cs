/*
 * Supports a grid lookup editor. GridLookUpData creates column info flagged as required and keys
 * each column by its name. LookUpListSourceDataController binds to its owner repository item's
 * DataSource and reads a row's key and display values through the owner's ValueMember and
 * DisplayMember, clearing the owner's value cache whenever the bound list changes.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraGrid.Base;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Registrator;
using DevExpress.Data.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;

namespace DevExpress.XtraGrid.Helpers {
	#region GridLookUpDataDataColumns
	public class GridLookUpData : GridColumnData {
		public GridLookUpData(DevExpress.XtraGrid.Views.Base.ColumnView view) : base(view) {
		}

		protected override GridDataColumnInfo CreateColumnInfo(GridColumn column) {
			GridDataColumnInfo res = new GridDataColumnInfo(this, column);
			res.Required = true;
			return res;
		}
		protected override object GetKey(DataColumnInfo column) {
			// A null column yields a null key instead of throwing.
			if(column == null) return null;
			return column.Name;
		}
	}
	#endregion

	public class LookUpListSourceDataController : DevExpress.Data.ListSourceDataController {
		DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit owner;
		public LookUpListSourceDataController(DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit owner) {
			this.owner = owner;
		}

		protected DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit Owner { get { return owner; } }

		public virtual void Initialize() {
			// The DataSource is read only here, so a later change to the owner's DataSource takes
			// effect only after Initialize runs again.
			SetListSource(null, Owner.DataSource, String.Empty);
		}

		public virtual object GetKeyValue(int controllerRow) {
			// The row is looked up by controller row index, and the field by the owner's current
			// ValueMember name.
			return GetValueEx(controllerRow, Owner.ValueMember);
		}

		public virtual object GetDisplayValue(int controllerRow) {
			return GetValueEx(controllerRow, Owner.DisplayMember);
		}
		protected override void OnBindingListChanged(ListChangedEventArgs e) {
			// The owner's cache is cleared before base handling, so code reacting to the change
			// does not read values cached from the list's earlier state.
			Owner.ResetValuesCache();
			base.OnBindingListChanged(e);
		}
	}
}
