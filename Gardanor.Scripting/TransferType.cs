/*
 * Types implementing this render their value as text, which the constructors here parse back.
 */
namespace Gardanor.Scripting
{
    public interface TransferType
    {
        string ValueAsString();
    }
}
