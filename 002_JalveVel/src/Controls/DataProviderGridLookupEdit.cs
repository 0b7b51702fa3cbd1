/*
 * Lets the user pick a price data provider by name from a grid lookup. The constructor fills an
 * in-memory table with each selectable provider's name, description and object, binds it with Name
 * as both display and value member, then adds two grid columns and sizes the popup to their width.
 * The chosen name is exposed as EditValue, and inner value changes are re-raised as
 * EditValueChanged.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using JalveVel.Edge.DataProviders;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace JalveVel.Controls
{	
	public partial class DataProviderGridLookupEdit : UserControl
	{
		private DataTable providerTable = new DataTable();
		private DataColumn colName = new DataColumn();
		private DataColumn colDescription = new DataColumn();
		private DataColumn colProviderObject = new DataColumn();

		public DataProviderGridLookupEdit()
		{
			InitializeComponent();
			// Must run after InitializeComponent, which creates lookupProvider.
			initializeLookupProvider();			
			// add provider grid columns
			addGridColumn("Name", "Provider Name", 0, FixedStyle.Left, 100);
			addGridColumn("Description", "Description", 1, FixedStyle.None, 300);
			// calculate popup window size
			int popupWidth = 0;
			// For the two columns added above, widths 100 and 300 give a popup 400 pixels wide.
			foreach ( GridColumn c in lookupProvider.Properties.View.Columns )
				if ( c.Visible )
					popupWidth += c.Width;
			lookupProvider.Properties.PopupFormSize = new Size ( popupWidth, 250 ); // default height		
		}	

		protected override void OnLoad ( EventArgs e )
		{ 
			base.OnLoad ( e );
			this.IsDesignTime ();
		}

		private GridColumn addGridColumn ( string fieldName, string caption, int visibleIndex, FixedStyle fs, int width )
		{
			GridColumn col = lookupProvider.Properties.View.Columns.AddField ( fieldName );
			col.VisibleIndex = visibleIndex;
			col.Caption = caption;
			col.Visible = true;
			col.Fixed = fs;
			col.Width = width;
			return col;
		}

		public string EditValue
		{
			// Since ValueMember is Name, this is the provider name, or null when nothing is
			// chosen.
			get { return lookupProvider.EditValue as string; }
			set { lookupProvider.EditValue = value; }
		}

		private void lookupProvider_EditValueChanged ( object sender, EventArgs e )
		{
			EditValueChanged?.Invoke ( this, EventArgs.Empty );
		}

		private void initializeLookupProvider ()
		{
			// Columns.Add returns the new column, replacing the placeholder columns from the field
			// initializers.
			colName = providerTable.Columns.Add ( "Name", typeof ( string ) );
			colDescription = providerTable.Columns.Add ( "Description", typeof ( string ) );
			colProviderObject = providerTable.Columns.Add ( "ProviderObject", typeof ( object ) );			
			fillProviderTable ();
			lookupProvider.Properties.DataSource = providerTable;
			lookupProvider.Properties.DisplayMember = "Name";
			lookupProvider.Properties.ValueMember = "Name";
		}

		private void fillProviderTable ()
		{
			// Clear removes rows but keeps the schema.
			providerTable.Clear ();
			providerTable.BeginLoadData ();
			foreach ( PriceDataProvider provider in Providers.GetSelectableProviders () )
			{
				DataRow row = providerTable.NewRow();
				row[colName] = provider.Name;
				row[colDescription] = provider.Description;
				row[colProviderObject] = provider;
				providerTable.Rows.Add ( row );
			}			
			providerTable.EndLoadData();
		}
		public event EventHandler<EventArgs>? EditValueChanged;
	}
}
