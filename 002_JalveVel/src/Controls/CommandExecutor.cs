/*
 * Connects UI items to Command objects, so that a click or a value change on an item runs its
 * command, and command state can be pushed back onto the item. Each subclass handles one item
 * type. InstanceAdded subscribes to the item's event and records the item-to-command pair in the
 * shared table. The event handler looks the item up again and calls Execute. Enable and Check set
 * the item's own state. An item must be registered before its event fires, because until then the
 * lookup finds no command.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace JalveVel.Controls
{
	abstract class CommandExecutor
	{
		/// <summary>
		/// Keyed by the item instance itself, so one executor can serve many items, each mapped to
		/// one command.
		/// </summary>
		protected Hashtable hashInstances = new Hashtable();
		public abstract void Enable( object item, bool bEnable );
		public abstract void Check( object item, bool bCheck );

		public virtual void InstanceAdded( object item, Command cmd )
		{
			// Hashtable.Add throws on a duplicate or null key, so each item can be registered only
			// once per executor.
			hashInstances.Add( item, cmd );
		}

		protected Command GetCommandForInstance( object item )
		{
			// Returns null for an item that was never registered, because the Hashtable indexer
			// yields null for a missing key.
			return hashInstances[item] as Command;
		}
	}

	sealed class MenuCommandExecutor : CommandExecutor
	{
		public override void InstanceAdded( object item, Command cmd )
		{
			( item as ToolStripMenuItem ).Click += new System.EventHandler( menuItem_Click );
			base.InstanceAdded (item, cmd);
		}

		public override void Enable( object item, bool bEnable )
		{
			( item as ToolStripMenuItem ).Enabled = bEnable;
		}

		public override void Check( object item, bool bCheck )
		{
			( item as ToolStripMenuItem ).Checked = bCheck;
		}

		private void menuItem_Click( object sender, System.EventArgs e )
		{
			GetCommandForInstance(sender).Execute ();
		}
	}

	sealed class BarBaseButtonItemCommandExecutor : CommandExecutor
	{
		public override void InstanceAdded(object item, Command cmd)
		{
            (item as DevExpress.XtraBars.BarBaseButtonItem).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem_Click);
			base.InstanceAdded (item, cmd);
		}

		public override void Enable( object item, bool bEnable )
		{
			( item as DevExpress.XtraBars.BarBaseButtonItem ).Enabled = bEnable;
		}

		public override void Check( object item, bool bCheck )
		{
            DevExpress.XtraBars.BarBaseButtonItem button = (item as DevExpress.XtraBars.BarBaseButtonItem);
		    // Forces check style before setting Down, so a plain button becomes a toggle the first
		    // time its command is checked.
		    button.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            button.Down = bCheck;
		}

		private void barButtonItem_Click (object sender, DevExpress.XtraBars.ItemClickEventArgs args)
		{
			GetCommandForInstance(args.Item).Execute();
		}
	}

	sealed class RibbonPageCategoryCommandExecutor : CommandExecutor
	{
		/// <summary>
		/// There is no InstanceAdded override, so categories are recorded but never subscribed, and
		/// enabling a command shows or hides the category.
		/// </summary>
		public override void Enable( object item, bool bEnable )
		{
            (item as DevExpress.XtraBars.Ribbon.RibbonPageCategory).Visible = bEnable;
		}

		public override void Check( object item, bool bCheck )
		{
			// ignore
		}
	}

	sealed class SimpleButtonCommandExecutor : CommandExecutor
	{
		public override void InstanceAdded( object item, Command cmd )
		{
			(item as DevExpress.XtraEditors.SimpleButton).Click += new System.EventHandler(button_Click);
			base.InstanceAdded (item, cmd);
		}

		private void button_Click( object sender, System.EventArgs e )
		{
			GetCommandForInstance(sender).Execute ();
		}

		public override void Enable( object item, bool bEnable )
		{
			( item as DevExpress.XtraEditors.SimpleButton ).Enabled = bEnable;
		}

		public override void Check( object item, bool bCheck )
		{
			// ignore
		}

		private void barButtonItem_Click (object sender, DevExpress.XtraBars.ItemClickEventArgs args)
		{
			GetCommandForInstance(args.Item).Execute ();
		}
	}

	sealed class BarEditItemCommandExecutor : CommandExecutor
	{
		public override void InstanceAdded (object item, Command cmd)
		{
			(item as DevExpress.XtraBars.BarEditItem).EditValueChanged += new EventHandler(Button_EditValueChanged);
			base.InstanceAdded (item, cmd);
		}

		void Button_EditValueChanged(object sender, EventArgs e)
		{
			DevExpress.XtraBars.BarEditItem item = (sender as DevExpress.XtraBars.BarEditItem);
			Command cmd = GetCommandForInstance (item);
			// Spin editors hold a number, so the command runs without touching Checked; the value
			// of any other editor is read as a boolean.
			if(item.Edit is DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit)
			{
				cmd.Execute ();
			}
			else
			{
				// Convert.ToBoolean turns a null value into false and throws on a string that is
				// not a boolean literal.
				cmd.Checked = Convert.ToBoolean (item.EditValue);
				cmd.Execute ();
			}
		}

		public override void Enable( object item, bool bEnable )
		{
			( item as DevExpress.XtraBars.BarEditItem ).Enabled = bEnable;
		}

		public override void Check (object item, bool bCheck)
		{
			( item as DevExpress.XtraBars.BarEditItem).EditValue = bCheck;
		}
	}

	sealed class BarCheckItemCommandExecutor : CommandExecutor
	{
		public override void InstanceAdded (object item, Command cmd)
		{
			(item as DevExpress.XtraBars.BarCheckItem).CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(Button_EditValueChanged);
			base.InstanceAdded (item, cmd);
		}

		void Button_EditValueChanged(object sender, EventArgs e)
		{
			DevExpress.XtraBars.BarCheckItem item = (sender as DevExpress.XtraBars.BarCheckItem);
			Command cmd = GetCommandForInstance (item);
			// Copies the item's new checked state into the command before running it, so Execute
			// sees the toggled value.
			cmd.Checked = item.Checked;
			cmd.Execute ();
		}

		public override void Enable( object item, bool bEnable )
		{
			( item as DevExpress.XtraBars.BarCheckItem ).Enabled = bEnable;
		}

		public override void Check (object item, bool bCheck)
		{
			( item as DevExpress.XtraBars.BarCheckItem).Checked = bCheck;
		}
	}
}
