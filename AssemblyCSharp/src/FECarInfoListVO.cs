/// <summary>
/// Plain data for one guild ranking row, including map pixel position.
/// </summary>
class FECarInfoListVO
{
    public int item_rank;
    public string item_name;
    public int item_resource;
    public long league_id;
    public int pixel_x;
    public int pixel_y;


    public FECarInfoListVO()
    {
    }
}
