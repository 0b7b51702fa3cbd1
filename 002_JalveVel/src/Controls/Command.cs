using System;
using System.Collections;

namespace JalveVel.Controls
{
	/// <summary>
	/// A named action shared by any number of UI items (menu items, bar buttons, simple buttons).
	/// Clicking any bound item runs the execute handler; the update handler runs when the
	/// application is idle and sets Enabled and Checked, which are pushed to every bound item.
	/// </summary>
	public class Command
	{
		public delegate void ExecuteHandler(Command cmd);
		public delegate void UpdateHandler(Command cmd);

		private readonly string strTag;
		private readonly CommandInstanceList commandInstances;
		private bool enabled = true;
		private bool isChecked = false;
		private CommandManager manager;

		public event ExecuteHandler OnExecute;
		public event UpdateHandler OnUpdate;

		public Command(string strTag, ExecuteHandler handlerExecute, UpdateHandler handlerUpdate = null)
		{
			this.strTag = strTag;
			this.commandInstances = new CommandInstanceList(this);
			if (handlerExecute != null)
				OnExecute += handlerExecute;
			if (handlerUpdate != null)
				OnUpdate += handlerUpdate;
		}

		public string Tag
		{
			get { return strTag; }
		}

		/// <summary>
		/// The UI items bound to this command.
		/// </summary>
		public CommandInstanceList CommandInstances
		{
			get { return commandInstances; }
		}

		internal CommandManager Manager
		{
			get { return manager; }
			set { manager = value; }
		}

		/// <summary>
		/// Setting a new value enables or disables every bound item.
		/// </summary>
		public bool Enabled
		{
			get { return enabled; }
			set
			{
				if (enabled == value)
					return;
				enabled = value;
				foreach (object instance in commandInstances)
				{
					CommandExecutor executor = GetExecutor(instance);
					if (executor != null)
						executor.Enable(instance, enabled);
				}
			}
		}

		/// <summary>
		/// Setting the value checks or unchecks every bound item, also one that was out of line
		/// with a value the command already held.
		/// </summary>
		public bool Checked
		{
			get { return isChecked; }
			set
			{
				isChecked = value;
				foreach (object instance in commandInstances)
				{
					CommandExecutor executor = GetExecutor(instance);
					if (executor != null)
						executor.Check(instance, isChecked);
				}
			}
		}

		/// <summary>
		/// Runs the execute handler; a command without one does nothing.
		/// </summary>
		public void Execute()
		{
			if (OnExecute != null)
				OnExecute(this);
		}

		/// <summary>
		/// Runs the update handler; called by the command manager when the application is idle.
		/// </summary>
		internal void ProcessUpdates()
		{
			if (OnUpdate != null)
				OnUpdate(this);
		}

		internal CommandExecutor GetExecutor(object instance)
		{
			return CommandManager.GetCommandExecutor(instance);
		}

		/// <summary>
		/// Hooks each added item to its executor, so clicking the item runs the command, and gives
		/// it the command's current enabled state.
		/// </summary>
		internal void InstanceAdded(object instance)
		{
			CommandExecutor executor = GetExecutor(instance);
			if (executor == null)
				return;
			executor.InstanceAdded(instance, this);
			if (!enabled)
				executor.Enable(instance, false);
		}

		public sealed class CommandInstanceList : CollectionBase
		{
			private readonly Command command;

			internal CommandInstanceList(Command command)
			{
				this.command = command;
			}

			public void Add(object instance)
			{
				List.Add(instance);
			}

			public bool Contains(object instance)
			{
				return List.Contains(instance);
			}

			public object this[int index]
			{
				get { return List[index]; }
			}

			protected override void OnInsertComplete(int index, object value)
			{
				command.InstanceAdded(value);
			}
		}
	}
}
