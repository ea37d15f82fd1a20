using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;

/// <summary>
/// Asks for pages of the guild escort ranking; a reply goes to the ranking window as r_FERankInfo
/// with its rows (rank_set) and the time left (left_time), and sets the current and last page.
/// </summary>
public class FERankProxy : Proxy
{
	public static string NAME = "FERankProxy";
	private IConnection connection;

	public FERankProxy() : base(NAME)
	{
		connection = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50400322", rFERankInfo);
	}

	public void sFERankInfo(int page)
	{
		Proto.Proto10400322 proto = new Proto.Proto10400322();
		proto.page = page;
		connection.sendMsg(proto);
	}

	private void rFERankInfo(object data)
	{
		Proto.Proto50400322 res = MsgUtil.reply<Proto.Proto50400322>(data);
		if (res == null)
			return;
		FactionExpressUtil.currPage = res.page;
		FactionExpressUtil.allPage = res.all_page;
		List<object> rows = new List<object>();
		foreach (Proto.ProtoFERankItem item in res.rank_set)
			rows.Add(new FECarInfoListVO { item_rank = item.item_rank, item_name = item.item_name, item_resource = item.item_resource });
		AppFacade.getInstance().SendNotification("r_FERankInfo", new Hashtable { { "rank_set", rows }, { "left_time", res.left_time } });
	}
}
