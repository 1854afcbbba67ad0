/*
 * Keeps snapshots of a text value for undo and redo. Push adds each new text to the undo list,
 * which is capped at 50 by dropping the oldest entry. Undo moves the newest snapshot to the redo
 * list and makes the one before it current, and Redo pops the redo list into the current text. The
 * inRedo flag makes the first Push after an Undo update the current text only, without recording
 * it or clearing redo.
 */
using System;
using System.Collections.Generic;

public sealed class UndoHistory
{
    private string current; // 当前文本
    private List<string> undoStack = new List<string>(); // Undo文本堆栈
    private List<string> redoStack = new List<string>(); // Redo文本堆栈
    private int maxUndo = 50; // Undo的最大次数
    private bool inRedo = false; // 是否在Redo文本堆栈中
    public UndoHistory()
    {
    }
    // 保存当前文本
    public void Push(string value)
    {
        // For example, after Push("a"), Push("b") and Undo, the redo list holds "b"; a following
        // Push("a") keeps it because inRedo is set.
        if (!this.inRedo && value != this.current) // 新的文本使Redo文本堆栈失效
        {
            this.redoStack.Clear();
        }
        this.current = value;
        if (!this.inRedo) // 不在redo文本堆栈中？
        {
            this.undoStack.Add(value); // 保存
            if (this.undoStack.Count > this.maxUndo) // 当undo文本堆栈超过最大次数时
            {
                this.undoStack.RemoveAt(0); // 从文本堆栈中移除头部元素
            }
        }
        else
        {
            this.inRedo = false;
        }
    }
    // 撤销
    public void Undo()
    {
        // At least one snapshot must stay as the base text, so with one entry or none, Undo does
        // nothing.
        if (this.undoStack.Count <= 1) // 如果没有什么文本记录，则忽略撤销请求
        {
            return;
        }
        this.inRedo = true;
        this.redoStack.Add(this.undoStack[this.undoStack.Count - 1]); // 撤销时保存到Redo文本堆栈中
        this.undoStack.RemoveAt(this.undoStack.Count - 1);
        this.current = this.undoStack[this.undoStack.Count - 1];
    }
    // 重做
    public void Redo()
    {
        if (this.redoStack.Count <= 0) // 如果还没有撤销过，则忽略重做请求
        {
            return;
        }
        // Redo does not add the text back to the undo list or set inRedo, so the next Push records
        // it normally.
        this.current = this.redoStack[this.redoStack.Count - 1];  // 获取Redo文本堆栈中最后一个文本并删除
        this.redoStack.RemoveAt(this.redoStack.Count - 1);
    }
    // 获取当前文本
    public string GetCurrent()
    {
        return this.current;
    }
}
