/*
 * Checks the 3D control's event wrappers: a sink call raises the wrapper's event, and the provider
 * takes removals before any add.
 */
using System;
using System.Reflection;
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

		[Fact]
		public void RemovingAHandlerBeforeAnyAddChangesNothing()
		{
			Type type = typeof(zalmeFen.IevletroCC3DEvents_Event).Assembly.GetType("zalmeFen.IblaxxunCC3DEvents_EventProvider");
			// Built by reflection with a null argument; there is no assertion, so the test passes
			// as long as no remove_ call throws.
			object provider = Activator.CreateInstance(type, new object[] { null });
			foreach (MethodInfo remove in type.GetMethods())
			{
				if (remove.Name.StartsWith("remove_"))
					remove.Invoke(provider, new object[] { null });
			}
		}
	}
}
