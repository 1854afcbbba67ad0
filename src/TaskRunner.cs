/*
 * Starts the action via Task.Factory.StartNew on the current scheduler and returns its task.
 */
using System;
using System.Threading.Tasks;

public static class TaskRunner
{
    public static Task RunAsync(Action action)
    {
        Task task = Task.Factory.StartNew(action);
        return task;
    }
}
