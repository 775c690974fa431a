using Gardanor.Xml;

namespace Gardanor.EPluginRuntime
{
	/// <summary>
	/// The tag and the field of it that an observed scene eventOut writes to.
	/// </summary>
	public class VrmlEventSceneTagPair
	{
		public SceneTag sTag;
		public FieldTag fTag;

		public VrmlEventSceneTagPair(SceneTag sTag, FieldTag fTag)
		{
			this.sTag = sTag;
			this.fTag = fTag;
		}
	}
}
