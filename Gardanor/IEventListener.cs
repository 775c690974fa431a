/*
 * Declares one callback through which an implementer receives an event object.
 */
namespace Gardanor
{
	public interface IEventListener
	{
		void OnEvent (object o);
	}
}
