/*
 * Replays a three-record XML log through the pool and checks that TagChanged reports each record
 * in file order and not before its recorded time.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using EventLogPlugin;
using Xunit;

namespace Gardanor.Tests
{
	public class EventLogTests
	{
		[Fact]
		public void PoolReplaysRecordedLogInTimeOrder()
		{
			EventLogPluginPool pool = new EventLogPluginPool();
			// Times in ticks since the start of the recording: 0, 2 ms, 4 ms.
			File.WriteAllText(pool.LogFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<TagLog>\n"
				+ "<VarUpdate>\n<name>.Sim.A</name>\n<value>1</value>\n<time>0</time>\n</VarUpdate>\n"
				+ "<X3DEvent>\n<name>.Sim.B</name>\n<value>0.5 1 2</value>\n<time>20000</time>\n</X3DEvent>\n"
				+ "<VarUpdate>\n<name>.Sim.A</name>\n<value>2</value>\n<time>40000</time>\n</VarUpdate>\n"
				+ "</TagLog>\n");
			List<string> seen = new List<string>();
			List<long> at = new List<long>();
			// TagChanged may fire on another thread, so results are gathered under a lock and the
			// test waits up to 5 s for the third.
			ManualResetEvent three = new ManualResetEvent(false);
			Stopwatch clock = new Stopwatch();
			pool.TagChanged += t =>
			{
				lock (seen)
				{
					seen.Add(t.InfoID + "=" + t.StringVal);
					at.Add(clock.Elapsed.Ticks);
					if (seen.Count == 3)
						three.Set();
				}
			};

			Assert.Equal(0, pool.Connect());
			// Started before Subscribe, so a record timed at 20000 ticks cannot show up at less
			// than that on this clock.
			clock.Start();
			Assert.Equal(0, pool.Subscribe());
			Assert.True(three.WaitOne(5000));
			pool.UnSubscribe();
			Assert.Equal(new[] { ".Sim.A=1", ".Sim.B=0.5 1 2", ".Sim.A=2" }, seen);
			Assert.True(at[1] >= 20000 && at[2] >= 40000);

			// A scene write to a name the log does not hold is dropped.
			Assert.Equal(-1, pool.SetTagValue(".Sim.C", "7"));
		}
	}
}
