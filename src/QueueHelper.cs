using System.Collections.Concurrent;

/// <summary>
/// Queue helpers.
/// </summary>
internal static class QueueHelper
{
    /// <summary>
    /// Empties the queue, dropping every item it holds.
    /// </summary>
    internal static void Clear<T>(ConcurrentQueue<T> queue)
    {
        T item;
        while (queue.TryDequeue(out item))
        {
        }
    }
}
