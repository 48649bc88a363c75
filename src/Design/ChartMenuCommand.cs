/*
 * Replaces an existing menu command in an IMenuCommandService with a chart-specific one,
 * remembering what it replaced. A static table keeps one list per service and CommandID, with the
 * newest command at index 0 and the originally registered command at the bottom. Dispose restores
 * the next command. Invoke falls through to the next-older command when the handler does not call
 * Handled.
 */
using System;
using System.ComponentModel.Design;
using System.Collections;

namespace DevExpress.XtraCharts.Design {
	internal class ChartMenuCommand : MenuCommand, IDisposable {
		/// <summary>
		/// Shared by all instances: service -&gt; (CommandID -&gt; ArrayList of commands, newest
		/// first).
		/// </summary>
		private static Hashtable chartCommandsStacks = new Hashtable();
		
		private IMenuCommandService service;
		private EventHandler handler;
		private bool handled;

		public ChartMenuCommand(IMenuCommandService service, CommandID commandID, EventHandler handler) : base(handler, commandID) {
			this.service = service;
			this.handler = handler;
			
			MenuCommand oldCommand = service.FindCommand(commandID);
			// With no existing command, nothing is stacked or re-registered, and Dispose later
			// returns early.
			if (oldCommand == null) return;
			// Stacks are keyed by the service itself, so each service has its own.
			Hashtable commandsStacks = (Hashtable)chartCommandsStacks[service];
			if (commandsStacks == null) {
				commandsStacks = new Hashtable();
				chartCommandsStacks[service] = commandsStacks;
			}
			ArrayList commands = (ArrayList)commandsStacks[commandID];
			if (commands == null) {
				commands = new ArrayList();
				commandsStacks[commandID] = commands;
			}

			// The original is pushed only into an empty list, so it stays at the bottom; two chart
			// commands give [second, first, original].
			if (commands.Count == 0)
				commands.Insert(0, oldCommand);
			
			commands.Insert(0, this);
			service.RemoveCommand(oldCommand);
			service.AddCommand(this);
		}
		public void Handled() {
			handled = true;
		}
		public void Dispose() {
			if (service == null) return;
			Hashtable commandsStacks = (Hashtable)chartCommandsStacks[service];
			if (commandsStacks == null) return;
			ArrayList commands = (ArrayList)commandsStacks[CommandID];
			if (commands == null || !commands.Contains(this)) return;
			// Only the top entry is registered with the service, so disposing it registers the
			// next one; disposing a lower entry only removes it from the list.
			if (commands[0] == this) {
				service.RemoveCommand(this);
				if (commands.Count > 1) {
					service.AddCommand((MenuCommand)commands[1]);
					// When just this command and the original remain, the list is cleared, leaving
					// the original registered.
					if (commands.Count == 2) {
						commands.Clear();
						return;
					}
				}
			}
			commands.Remove(this);
		}

		public override void Invoke() {
			handled = false;
			base.Invoke();
			// A handler marks the command consumed by calling Handled; otherwise the next-older
			// entry is invoked, which can chain down to the original.
			if (handled || service == null) return;
			Hashtable commandsStacks = (Hashtable)chartCommandsStacks[service];
			if (commandsStacks == null) return;
			ArrayList commands = (ArrayList)commandsStacks[CommandID];
			if (commands == null) return;
			int index = commands.IndexOf(this);
			if (index >= 0 && index < commands.Count - 1)
				((MenuCommand)commands[index + 1]).Invoke();
		}
	}
}
