/// <summary>
/// Plain data for one cart: type, id, map coordinates, name.
/// </summary>
public class FECarInfoVO
{
    public int type;
    public long id;
    public int x;
    public int y;
    public string name;
    
}
