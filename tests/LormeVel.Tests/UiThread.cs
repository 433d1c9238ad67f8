namespace LormeVel.Tests;

/// <summary>
/// Runs each form test on one UI thread with a message loop, as the program runs its window, so
/// the form's awaits come back to the thread that made its controls. Mono's Windows Forms keeps
/// one driver for the process, so every test shares this one thread.
/// </summary>
internal static class UiThread
{
    private static readonly Lazy<SynchronizationContext> Context = new Lazy<SynchronizationContext>(StartMessageLoop);

    public static void Run(Action test)
    {
        Run(() =>
        {
            test();
            return Task.CompletedTask;
        });
    }

    public static void Run(Func<Task> test)
    {
        TaskCompletionSource<bool> done = new TaskCompletionSource<bool>();
        Context.Value.Post(async _ =>
        {
            try
            {
                await test();
                done.SetResult(true);
            }
            catch (Exception ex)
            {
                done.SetException(ex);
            }
        }, null);

        if (!done.Task.Wait(TimeSpan.FromMinutes(2)))
        {
            throw new TimeoutException("The test did not finish on the UI thread.");
        }

        done.Task.GetAwaiter().GetResult();
    }

    private static SynchronizationContext StartMessageLoop()
    {
        SynchronizationContext? context = null;
        using ManualResetEventSlim ready = new ManualResetEventSlim();
        Thread thread = new Thread(() =>
        {
            context = new WindowsFormsSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(context);
            ready.Set();
            Application.Run();
        })
        {
            IsBackground = true
        };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        ready.Wait();
        return context!;
    }
}
