using System.Collections.Generic;
using System.Diagnostics;

internal sealed class TreeModel
{
    public sealed class TreeRoot
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<TreeModel.TreeBranch> branches;
    }

    public sealed class TreeLeaf
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int left;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int top;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int width;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int height;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string text;
    }

    public sealed class TreeBranch
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<TreeModel.TreeLeaf> leaves;
    }
}
