/*
 * Keeps an undo/redo list of commands applied to one ReportCollection, with position pointing at
 * the last applied command, or -1 when none is applied. Recording a command first drops every
 * undone command after position, so a new action ends any redo branch. Undo and Redo move position
 * by one and call the command's matching method with the shared target.
 */
using System.Collections.Generic;

internal sealed class ActionHistory
{
	private ReportCollection target;

	private List<ICommand> actions;

	private int position;

	public ActionHistory(ReportCollection target)
	{
		this.target = target;
		this.Clear();
	}

	public bool IsPositionValid()
	{
		// Valid only when 0 <= position <= Count - 1; after Clear position is -1, so Undo does
		// nothing until an action is recorded.
		bool flag = this.position < 0 || this.position > this.actions.Count - 1;
		bool result;
		if (flag)
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	public bool CanRedo()
	{
		// With 3 actions and position 2 nothing is left to redo; with position 0, Redo replays
		// index 1.
		bool flag = this.position == this.actions.Count - 1;
		bool result;
		if (flag)
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	public void Clear()
	{
		this.actions = new List<ICommand>();
		this.position = -1;
	}

	public void RecordAction(ICommand action)
	{
		this.TrimRedoActions();
		this.actions.Add(action);
		this.position++;
	}

	public void Undo()
	{
		bool flag = !this.IsPositionValid();
		if (!flag)
		{
			ICommand action = this.actions[this.position];
			action.Undo(this.target);
			this.position--;
		}
	}

	public void Redo()
	{
		bool flag = !this.CanRedo();
		if (!flag)
		{
			int index = this.position + 1;
			ICommand action = this.actions[index];
			action.Redo(this.target);
			this.position++;
		}
	}

	private void TrimRedoActions()
	{
		bool flag = this.actions.Count == 0;
		if (!flag)
		{
			bool flag2 = this.position == this.actions.Count - 1;
			if (!flag2)
			{
				// Removes from the end backwards so indices stay valid: with 5 actions and
				// position 1, indices 4, 3 and 2 are removed.
				for (int i = this.actions.Count - 1; i > this.position; i--)
				{
					this.actions.RemoveAt(i);
				}
			}
		}
	}
}
