/*
 * Describes a tag transform by its parameters, name and description, plus Clone and an
 * additional-info flag.
 */
namespace Gardanor.EPluginLib
{
    public interface ITagTransform 
    {
        TagTransformParameters GetParameterList();
        string GetTagTransformName();
        string GetTagTransformDescription(); 
        ITagTransform Clone();
        bool RequestAdditionalInfo{get;}
        
    }
}
