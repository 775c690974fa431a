/*
 * Extends ITagTransform with a method that turns a tag element into a double.
 */
namespace Gardanor.EPluginLib
{
    public interface IDoubleTagTransform: ITagTransform
    {
        double TransformDoubleValue(ITagElement tag);
    }
}
