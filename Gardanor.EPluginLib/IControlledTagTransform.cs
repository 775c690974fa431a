/*
 * Lets a tag transform report whether it is valid and whether to retry.
 */
namespace Gardanor.EPluginLib
{
    public interface IControlledTagTransform
    {
        bool IsValid();
        bool MustRetry();
    }
}
