using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CatchTools;
using Xunit;

/// <summary>
/// The GIF recorder's background queue, joined as GifTool.Stoploading joins it: frames are queued
/// with Add, and IsEmpty waits for them before the encoder is finished.
/// </summary>
public class GifQueueTests
{
    [Fact]
    public void IsEmpty_WaitsForTheFrameStillBeingWritten_AndReportsOnlyPendingCounts()
    {
        bool written = false;
        bool writtenWhenFinished = false;
        List<int> pending = new List<int>();
        BackgroundTasks.Add(() => Thread.Sleep(100));
        BackgroundTasks.Add(() => { Thread.Sleep(400); written = true; });

        BackgroundTasks.IsEmpty(() => writtenWhenFinished = written, (count, current) => pending.Add(current));

        Assert.True(writtenWhenFinished);
        // StopProgress turns each report into 100 / count * (count - current + 1): 0 pending
        // would be past 100.
        Assert.DoesNotContain(0, pending);
    }

    // A frame task that threw stopped the worker, so IsEmpty waited for the rest for ever.
    [Fact]
    public void IsEmpty_ReturnsWhenAFrameTaskThrows()
    {
        bool written = false;
        BackgroundTasks.Add(() => { throw new InvalidOperationException(); });
        BackgroundTasks.Add(() => written = true);

        bool drained = Task.Run(() => BackgroundTasks.IsEmpty(() => { }, (count, current) => { })).Wait(5000);
        BackgroundTasks.StartClearTask();
        Assert.True(drained);
        Assert.True(written);
    }
}
