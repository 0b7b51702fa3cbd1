using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalveVel.Controls
{
	/// <summary>
	/// Holds a set of commands by tag and runs their update handlers whenever the application is
	/// idle. Instance is the program-wide manager holding the commands shared between windows
	/// (such as ShowProVersionDetails); controls with commands of their own use a local manager
	/// from CreateForLocalUse. The executors that bind UI items to commands are chosen by the
	/// item's type.
	/// </summary>
	public sealed class CommandManager
	{
		private static readonly CommandManager singleton = new CommandManager();

		// Item type -> executor; looked up from the item's own type up through its base types.
		private static readonly Dictionary<Type, CommandExecutor> executors = new Dictionary<Type, CommandExecutor>();

		private readonly CommandList commands;

		static CommandManager()
		{
			RegisterCommandExecutor(typeof(ToolStripMenuItem), new MenuCommandExecutor());
			RegisterCommandExecutor(typeof(DevExpress.XtraBars.BarBaseButtonItem), new BarBaseButtonItemCommandExecutor());
			RegisterCommandExecutor(typeof(DevExpress.XtraBars.BarCheckItem), new BarCheckItemCommandExecutor());
			RegisterCommandExecutor(typeof(DevExpress.XtraBars.BarEditItem), new BarEditItemCommandExecutor());
			RegisterCommandExecutor(typeof(DevExpress.XtraBars.Ribbon.RibbonPageCategory), new RibbonPageCategoryCommandExecutor());
			RegisterCommandExecutor(typeof(DevExpress.XtraEditors.SimpleButton), new SimpleButtonCommandExecutor());
		}

		private CommandManager()
		{
			commands = new CommandList(this);
			Application.Idle += new EventHandler(this.OnIdle);
		}

		/// <summary>
		/// The program-wide command manager.
		/// </summary>
		public static CommandManager Instance
		{
			get { return singleton; }
		}

		/// <summary>
		/// A new manager for commands that belong to one control.
		/// </summary>
		public static CommandManager CreateForLocalUse()
		{
			return new CommandManager();
		}

		public CommandList Commands
		{
			get { return commands; }
		}

		internal static void RegisterCommandExecutor(Type itemType, CommandExecutor executor)
		{
			executors[itemType] = executor;
		}

		/// <summary>
		/// The executor for the item's type or its nearest registered base type; null for an item
		/// of a kind no executor handles.
		/// </summary>
		internal static CommandExecutor GetCommandExecutor(object instance)
		{
			for (Type type = instance?.GetType(); type != null; type = type.BaseType)
			{
				CommandExecutor executor;
				if (executors.TryGetValue(type, out executor))
					return executor;
			}
			return null;
		}

		private void OnIdle(object sender, EventArgs args)
		{
			foreach (Command cmd in commands.ToArray())
				cmd.ProcessUpdates();
		}

		/// <summary>
		/// The commands of one manager, by tag. The indexer gives null for an unknown tag.
		/// </summary>
		public sealed class CommandList : IEnumerable
		{
			private readonly CommandManager manager;
			private readonly Dictionary<string, Command> byTag = new Dictionary<string, Command>();
			private readonly List<Command> ordered = new List<Command>();

			internal CommandList(CommandManager manager)
			{
				this.manager = manager;
			}

			public Command this[string tag]
			{
				get
				{
					Command cmd;
					return byTag.TryGetValue(tag, out cmd) ? cmd : null;
				}
			}

			public int Count
			{
				get { return ordered.Count; }
			}

			/// <summary>
			/// Throws if a command with the same tag is already held.
			/// </summary>
			public void Add(Command command)
			{
				byTag.Add(command.Tag, command);
				ordered.Add(command);
				command.Manager = manager;
			}

			public void Remove(string tag)
			{
				Command cmd;
				if (byTag.TryGetValue(tag, out cmd))
				{
					byTag.Remove(tag);
					ordered.Remove(cmd);
				}
			}

			internal Command[] ToArray()
			{
				return ordered.ToArray();
			}

			public IEnumerator GetEnumerator()
			{
				return ordered.GetEnumerator();
			}
		}
	}
}
