/*
 * Extends ITagTransform with a method that turns a tag element into a string.
 */
namespace Gardanor.EPluginLib
{
    public interface IStringTagTransform: ITagTransform
    {
        string TransformStringValue(ITagElement tag);
    }
}
