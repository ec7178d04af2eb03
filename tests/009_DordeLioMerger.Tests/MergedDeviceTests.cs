using System;
using System.Threading;
using DordeLio;
using DordeLio.Merger;
using Xunit;

// The IPC stand-in links its sources by index for the whole process, so two mergers must not run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MergedDeviceTests
{
    class Merger : TDordeLioMerger
    {
        /// <summary>
        /// Passes "" and two false flags to the base merger.
        /// </summary>
        public Merger() : base("", false, false) { }
    }

    /// <summary>A source imager in an application domain of its own; its frames carry the given flag state and PIF input.</summary>
    public class Source : MarshalByRefObject
    {
        IPCServer server;

        public void Start(string name)
        {
            server = new IPCServer(name);
            server.FrameInit(160, 120, 2);
            server.Start();
        }

        public unsafe void Send(uint counter, int flagState, float pifIn)
        {
            FrameMetadata2 md = new FrameMetadata2 { Counter = counter, FlagState = flagState, AINum = 2 };
            // AINum is 2, so AnaBuf[1] is the second and last analog value.
            md.AnaBuf[1] = pifIn;
            server.NewFrame(new short[160 * 120], md);
        }
    }

    [Fact]
    public unsafe void MergedFrameHandsOnTheWholeMetadataOfTheMaster()
    {
        SynchronizationContext.SetSynchronizationContext(null);
        // A unique name per run, so the server's IPC channel does not clash with one left by
        // another test.
        string name = "Merge" + Guid.NewGuid().ToString("N");
        // The source runs in a domain of its own, as another process would. The domain shares this
        // one's setup so it can load the test assembly.
        AppDomain domain = AppDomain.CreateDomain(name, null, AppDomain.CurrentDomain.SetupInformation);
        try
        {
            Source source = (Source)domain.CreateInstanceAndUnwrap(typeof(Source).Assembly.FullName, typeof(Source).FullName);
            source.Start(name);
            MergerDstDev dev = new MergerDstDev();
            dev.Imagers = new[] { new MergerSrcDev { Name = name } };
            Merger merger = new Merger();
            merger.SetConfig(dev, false, false);
            int flagState = -1;
            float pifIn = 0;
            bool got = false;
            merger.OnNewMergedFrame += (values, md) =>
            {
                FrameMetadata2* m = (FrameMetadata2*)md;
                flagState = m->FlagState;
                pifIn = m->AnaBuf[1];
                got = true;
                return true;
            };
            merger.EnableMerging = true;
            merger.DoInit();
            // Sends up to 50 frames, 100 ms apart, until a merged frame arrives. The merger only
            // receives once it has connected to the source.
            for (uint counter = 1; counter <= 50 && !got; counter++)
            {
                source.Send(counter, 1, 2.5f);
                Thread.Sleep(100);
            }
            Assert.True(got);
            // The merged frame must carry the master's flag state and analog input unchanged.
            Assert.Equal(1, flagState);
            Assert.Equal(2.5f, pifIn);
            // Merging is switched off and given 300 ms before Dispose.
            merger.EnableMerging = false;
            Thread.Sleep(300);
            merger.Dispose();
        }
        finally
        {
            // Unloaded in finally, so the source's domain goes even when an assert fails.
            AppDomain.Unload(domain);
        }
    }
}
