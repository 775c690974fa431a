namespace Gardanor.X3d
{
/// <summary>
/// One function of a script: its name, the text inside its parentheses and the text inside its
/// braces.
/// </summary>
public class FuncImpl
{
  public string name = "";
  public string parameters = "";
  public string body = "";
  public FuncImpl()
  {
  }
}
}
