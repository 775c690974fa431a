using AxzalmeFen;
using Xunit;

namespace Gardanor.Tests
{
	public class ComTests
	{
		[Fact]
		public void ControlEventReachesHandlerOnWrapper()
		{
			AxblaxxunCC3D ax = new AxblaxxunCC3D();
			object sender = null;
			string url = null;
			ax.OnSceneChanged += delegate(object s, IblaxxunCC3DEvents_OnSceneChangedEvent e) { sender = s; url = e.url; };
			zalmeFen.IevletroCC3DEvents sink = new AxblaxxunCC3DEventMulticaster(ax);
			sink.OnSceneChanged("world.wrl");
			Assert.Same(ax, sender);
			Assert.Equal("world.wrl", url);
		}
	}
}
