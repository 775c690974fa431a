/*
 * Extends ITagPool with a SubscriptionEnds call for pool clients to implement.
 */
namespace Gardanor.EPluginLib
{
    public interface ITagPoolClient : ITagPool
    {
        void SubscriptionEnds();
    }
}
