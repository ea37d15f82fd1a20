/// <summary>
/// The body of "menuOpen": which module to open, two numbers and data handed to it.
/// </summary>
public class ModuleParam
{
	public string moduleName;
	public int index;
	public int subIndex;
	public object data;

	public ModuleParam(string moduleName, int index = 0, int subIndex = 0, object data = null)
	{
		this.moduleName = moduleName;
		this.index = index;
		this.subIndex = subIndex;
		this.data = data;
	}
}
