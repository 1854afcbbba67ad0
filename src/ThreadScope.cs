/// <summary>
/// Holds a nested class that records an initial integer state and the managed ID of the thread that
/// constructs it; its other fields start at zero.
/// </summary>
internal static class ThreadScope
{
    internal sealed class ThreadScopedValue
    {
        private int initialState;

        private int currentValue;

        private int ownerThreadId;

        private int counter;

        public int Generation;

        [System.Diagnostics.DebuggerHidden]
        public ThreadScopedValue(int state)
        {
            initialState = state;
            ownerThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
        }
    }
}
