/*
 * Groups rendering objects and an exception flag; it only stores data.
 */
namespace Gardanor.X3d
{
	public class DrawingTag
	{
		public object OpenGLTag; 
		public object VertexBuffer;
		public object IndexBuffer;
		public bool CausesException;
		
		public DrawingTag()
		{
		}
	}
}
