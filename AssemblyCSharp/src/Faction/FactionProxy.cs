/*
 * Speaks the guild protocol on the shared "default" connection: each send method writes one
 * request, and the constructor registers a handler for each reply id the client handles. Request
 * and reply ids share their last digits, so 10200001 is answered by 50200001. Each handler decodes
 * its reply with MsgUtil.reply, returns early when that gives null, may update the player's
 * FactionVo in PlayerData, and sends an r-notification that FactionMediator hands to the guild
 * window or the list windows.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;

/// <summary>
/// Sends the guild requests and turns the replies into notifications for the guild window.
/// </summary>
public class FactionProxy : Proxy
{
	public static string NAME = "FactionProxy";
	private IConnection connection;

	public FactionProxy() : base(NAME)
	{
		connection = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50200001", rFactionInfo);
		MsgUtil.addEventListener("50200002", rMemberList);
		MsgUtil.addEventListener("50200003", rLog);
		MsgUtil.addEventListener("50200004", rAudit);
		// Accept and reject replies share one handler; the second argument tells the mediator
		// which of the two finished.
		MsgUtil.addEventListener("50200005", data => rOperationAudit(data, 2));
		MsgUtil.addEventListener("50200006", data => rOperationAudit(data, 1));
		MsgUtil.addEventListener("50200007", rRecruit);
		MsgUtil.addEventListener("50200008", rExit);
		MsgUtil.addEventListener("50200010", rFightingState);
		MsgUtil.addEventListener("50200011", rHegemonyRank);
		MsgUtil.addEventListener("50200012", rOtherFactionList);
	}

	public void sFactionInfo()
	{
		// Requests with no fields go as a BaseCmd holding only the id.
		connection.sendMsg(new BaseCmd(10200001));
	}

	public void sMemberList()
	{
		connection.sendMsg(new BaseCmd(10200002));
	}

	public void sLog()
	{
		connection.sendMsg(new BaseCmd(10200003));
	}

	public void sRecruit()
	{
		connection.sendMsg(new BaseCmd(10200007));
	}

	public void sExit()
	{
		connection.sendMsg(new BaseCmd(10200008));
	}

	public void sFightingState()
	{
		connection.sendMsg(new BaseCmd(10200010));
	}

	public void sHegemonyRank()
	{
		connection.sendMsg(new BaseCmd(10200011));
	}

	public void sOtherFactionList()
	{
		connection.sendMsg(new BaseCmd(10200012));
	}

	public void sAudit(int page)
	{
		// The reply carries page_now and total_pages alongside the rows of that page.
		Proto10200004 req = new Proto10200004();
		req.page = page;
		connection.sendMsg(req);
	}

	public void sAccept(List<long> ids)
	{
		Proto10200005 req = new Proto10200005();
		// The ids are appended to the request's own list rather than assigned.
		req.ids.AddRange(ids);
		connection.sendMsg(req);
	}

	public void sReject(List<long> ids)
	{
		Proto10200006 req = new Proto10200006();
		req.ids.AddRange(ids);
		connection.sendMsg(req);
	}

	public void sEditIntro(string intro)
	{
		Proto10200009 req = new Proto10200009();
		req.intro = intro;
		connection.sendMsg(req);
	}

	/// <summary>The guild info becomes the player's FactionVo.</summary>
	private void rFactionInfo(object data)
	{
		Proto50200001 res = MsgUtil.reply<Proto50200001>(data);
		if (res == null)
			return;
		// The player's FactionVo is updated in place and sent as the body, so anything holding it
		// sees the new values.
		FactionVo vo = PlayerData.getInstance().data.factionVo;
		vo.name = res.name;
		vo.leaderName = res.leader_name;
		vo.lvl = res.lvl;
		vo.totalExp = res.total_exp;
		vo.currentExp = res.current_exp;
		vo.count = res.count;
		vo.intro = res.intro;
		vo.rank = res.rank;
		vo.leftRecruitTime = res.left_recruit_time;
		vo.post = res.post;
		vo.hasSalary = res.has_salary;
		// Only an auto_accept of 1 turns automatic acceptance on; any other value turns it off.
		FactionUtil.isAutoAccept = res.auto_accept == 1;
		SendNotification("rFactionInfo", vo);
	}

	private void rMemberList(object data)
	{
		Proto50200002 res = MsgUtil.reply<Proto50200002>(data);
		if (res == null)
			return;
		List<object> list = new List<object>();
		foreach (ProtoFactionMember m in res.member_list)
			list.Add(new MemberItemVO { roleId = m.role_id, name = m.name, lvl = m.lvl, post = m.post, fighting = m.fighting, isOnline = m.online == 1 });
		// The rows go under the "list" key because FactionListPanel.setData reads them from there.
		SendNotification("rMemberList", new Hashtable { { "list", list } });
	}

	private void rLog(object data)
	{
		Proto50200003 res = MsgUtil.reply<Proto50200003>(data);
		if (res != null)
			SendNotification("rLog", new Hashtable { { "list", new List<object>(res.log_list) } });
	}

	private void rAudit(object data)
	{
		Proto50200004 res = MsgUtil.reply<Proto50200004>(data);
		if (res == null)
			return;
		List<object> list = new List<object>();
		foreach (ProtoFactionApply a in res.apply_list)
			list.Add(new AuditItemVO { id = a.id, vip = a.vip, name = a.name, lv = a.lv, fighting = a.fighting, isOnline = a.online == 1 });
		// The same "list" key as the other tabs, plus the current page and the page count.
		SendNotification("rFactionAudit", new Hashtable { { "pageNow", res.page_now }, { "totalPages", res.total_pages }, { "list", list } });
	}

	/// <summary>type is 1 after a reject and 2 after an accept.</summary>
	private void rOperationAudit(object data, int type)
	{
		// Only error code 0 notifies; a failed accept or reject sends nothing to the window.
		if (((ByteCode)data).getErrorCode() == 0)
			SendNotification("rFactionOperationAudit", type);
	}

	/// <summary>The reply holds the cooldown before the next recruiting.</summary>
	private void rRecruit(object data)
	{
		Proto50200007 res = MsgUtil.reply<Proto50200007>(data);
		if (res == null)
			return;
		PlayerData.getInstance().data.factionVo.leftRecruitTime = res.left_recruit_time;
		// Only the cooldown changes, yet the whole info is sent again so the panel redraws from
		// the same vo.
		SendNotification("rFactionInfo", PlayerData.getInstance().data.factionVo);
	}

	private void rExit(object data)
	{
		if (((ByteCode)data).getErrorCode() != 0)
			return;
		// A new FactionVo replaces the old one in PlayerData, so later reads of the player's guild
		// no longer see the old guild's values.
		PlayerData.getInstance().data.factionVo = new FactionVo();
		SendNotification("rExitFaction");
	}

	private void rFightingState(object data)
	{
		Proto50200010 res = MsgUtil.reply<Proto50200010>(data);
		if (res != null)
			SendNotification("rGetFactionFightingState", res.state);
	}

	private void rHegemonyRank(object data)
	{
		Proto50200011 res = MsgUtil.reply<Proto50200011>(data);
		if (res != null)
			SendNotification("rFactionHegemonyRank", new List<object>(res.faction_list));
	}

	private void rOtherFactionList(object data)
	{
		Proto50200012 res = MsgUtil.reply<Proto50200012>(data);
		if (res != null)
			SendNotification("rOtherFactionList", new List<object>(res.faction_list));
	}
}
