/*
 * Bridges the peak faction-battle screens and the game server. Public methods build a request (a
 * bare BaseCmd with a command number, or a Proto101015xx object) and send it over the "default"
 * connection. Private handlers, registered with MsgUtil in the constructor, receive the replies
 * and server pushes as ByteCode. A reply handler usually returns on a nonzero error code;
 * otherwise it deserializes the body into the matching Proto type and forwards it as a PureMVC
 * notification, mostly named "rPeak...". Some handlers instead write shared static state in
 * FactionVSData or pass data straight to a panel's static instance. Several successful actions
 * send a follow-up request, so the screen refreshes through another round trip.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using ProtoBuf;
using Proto;
using System;
using GarvobexHelp.Net;

namespace AssemblyCSharp
{
	public class FactionVSProxy:Proxy
	{
		public static string NAME = "FactionVSProxy";
		/// <summary>
		/// Fetched once in the constructor; every request method in this class sends through it.
		/// </summary>
		private IConnection con;

		public FactionVSProxy ():base(NAME)
		{
			con = ConnectionManager.getConnection("default");
			
			// Reply ids swap the leading 1 of the request's command number for 5, e.g. enroll
			// sends 10101515 and its reply arrives on "50101515". All listeners are registered
			// here, so replies are handled only after this proxy has been constructed.
			MsgUtil.addEventListener("50101515", new MsgUtil.funcDelegate(onEnroll));	//报名
			MsgUtil.addEventListener("50101501", new MsgUtil.funcDelegate(onMyTeamInfo)); //我的战队信息
			MsgUtil.addEventListener("50101502", new MsgUtil.funcDelegate(onCreateTeam));	//新建战队
			MsgUtil.addEventListener("50101513", new MsgUtil.funcDelegate(onDissolutionTeam));	//解散战队
			MsgUtil.addEventListener("50101514", new MsgUtil.funcDelegate(onExitTeam));	//退出战队
			MsgUtil.addEventListener("50101503", new MsgUtil.funcDelegate(onGetTeamList));	//战队列表
			MsgUtil.addEventListener("50101509", new MsgUtil.funcDelegate(onGetDivision));	//阵营列表
			MsgUtil.addEventListener("50101505", new MsgUtil.funcDelegate(onGetRequestList));	//入队申请列表
			MsgUtil.addEventListener("50101506", new MsgUtil.funcDelegate(onResponseJoinTeam));	//入队申请回应
			MsgUtil.addEventListener("50101504", new MsgUtil.funcDelegate(onJoinTeam));	//申请入队
			MsgUtil.addEventListener("50101510", new MsgUtil.funcDelegate(onGetTeamInfo));	//查看战队信息
			MsgUtil.addEventListener("50101508", new MsgUtil.funcDelegate(onKickedTeamer));	//踢人
			MsgUtil.addEventListener("50101507", new MsgUtil.funcDelegate(onAssignmentTeamer));	//任命官员
			MsgUtil.addEventListener("50101511", new MsgUtil.funcDelegate(onInvite));	//发送邀请
			MsgUtil.addEventListener("50101516", new MsgUtil.funcDelegate(onGetSchemeList));	//取对战方案列表
			MsgUtil.addEventListener("50101517", new MsgUtil.funcDelegate(onBid));	//下注
			MsgUtil.addEventListener("50101518", new MsgUtil.funcDelegate(onMyBidInfo)); //我的下注信息(最近50次)
			MsgUtil.addEventListener("50101519", new MsgUtil.funcDelegate(onCombatResultList)); //会战结果列表
			MsgUtil.addEventListener("50101520", new MsgUtil.funcDelegate(onMyRecord)); //我的战绩
			MsgUtil.addEventListener("50101521", new MsgUtil.funcDelegate(onWorthRank)); //财富排行
			MsgUtil.addEventListener("50101522", new MsgUtil.funcDelegate(onBidList)); //下注金额列表

			// The 8-prefixed ids are server pushes with no matching request sent from this class,
			// and none of their handlers checks an error code.
			MsgUtil.addEventListener("80101501", new MsgUtil.funcDelegate(onRequestPromp));		   //入队申请提示
			MsgUtil.addEventListener("80101502", new MsgUtil.funcDelegate(onMemberHeadInfo));		   //头像状态信息
			MsgUtil.addEventListener("80101503", new MsgUtil.funcDelegate(onCombatResult));		   //会战结果状态结果
			MsgUtil.addEventListener("80101504", new MsgUtil.funcDelegate(onCombatResultLose));		   //会战结果失败
			MsgUtil.addEventListener("80101505", new MsgUtil.funcDelegate(onCombatResultWin));		   //会战结果胜利
			MsgUtil.addEventListener("80101506", new MsgUtil.funcDelegate(onEliminateUpdate));		   //预选赛状态更新
			MsgUtil.addEventListener("80101507", new MsgUtil.funcDelegate(onPromotUpdate));		   //晋级赛状态更新
			MsgUtil.addEventListener("80101508", new MsgUtil.funcDelegate(onPairSuccess));		   //配对成功
			MsgUtil.addEventListener("80101509", new MsgUtil.funcDelegate(onTeamUpdate));		   //战队信息更新
		}

		//报名
		private void onEnroll(object data)
		{
			// A nonzero error code is ignored without a message. On success the team info is
			// requested again, so onMyTeamInfo refreshes FactionVSData.isEnroll and the view.
			if (((ByteCode)data).getErrorCode() == 0)
			{
				getMyTeamInfo();

				OperateAlert.getInstance().show("报名成功");
			}
		}

		//我的战队信息
		private void onMyTeamInfo(object data)
		{
			if(((ByteCode)data).getErrorCode() != 0) return;
			
			Proto50101501 res = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto50101501)) as Proto50101501;
			// is_enroll is an int flag and only the value 1 counts as enrolled, so 0 or 2 both
			// give false.
			FactionVSData.isEnroll = res.is_enroll == 1;
			// FactionVSData.isEnroll is already updated before any listener of rPeakMyTeamInfo
			// runs.
			SendNotification ("rPeakMyTeamInfo", res);
		}

		//新建战队
		private void onCreateTeam(object data)
		{
			// On success the new team reaches the view indirectly, through the rPeakMyTeamInfo
			// reply to getMyTeamInfo, not through this message.
			if (((ByteCode)data).getErrorCode() == 0)
			{
				getMyTeamInfo();

				SendNotification ("menuOpen", new ModuleParam ("peakVsCreateTeam", 0, 0));
				OperateAlert.getInstance().show ("战队创建成功");
			}
		}

		//解散战队
		private void onDissolutionTeam(object data)
		{
			// Dissolving or leaving changes membership, so both success paths only request my team
			// info again and keep no local copy to edit.
			if (((ByteCode)data).getErrorCode() == 0)
				getMyTeamInfo ();
		}

		//退出战队
		private void onExitTeam(object data)
		{
			if (((ByteCode)data).getErrorCode() == 0)
				getMyTeamInfo ();
		}
		
		//入队申请回应
		private void onResponseJoinTeam(object data)
		{		   
			// Answering an application changes the pending list, so it is requested again; the
			// result comes back through onGetRequestList as rPeakRequestList.
			if (((ByteCode)data).getErrorCode() == 0)
				getRequestList();
		}

		//任命官员
		private void onAssignmentTeamer(object data)
		{
			// Appointing or kicking a member changes the member list, so my team info is requested
			// again.
			if ((data as ByteCode).getErrorCode() == 0)
				getMyTeamInfo();
		}

		//踢人
		private void onKickedTeamer(object data)
		{
			if ((data as ByteCode).getErrorCode() == 0)
				getMyTeamInfo();
		}

		//查看战队信息
		private void onGetTeamInfo(object data)
		{	
			if (((ByteCode)data).getErrorCode() != 0) return;

			Proto50101510 res = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto50101510)) as Proto50101510;
			// FactionVsBidMediator is one listener of rPeakTeamInfo and passes this message to
			// FactionBidWindow.setData.
			SendNotification ("rPeakTeamInfo", res);
		}

		//申请入队
		private void onJoinTeam(object data)
		{
			if ((data as ByteCode).getErrorCode() == 0)
			{
				OperateAlert.getInstance().show("申请成功，请等待对方确认");
				// rPeakJoinTeam is sent with no body.
				SendNotification ("rPeakJoinTeam");
			}
		}
		
		//发送邀请
		private void onInvite(object data)
		{
			if ((data as ByteCode).getErrorCode() == 0)
			{
				OperateAlert.getInstance().show("邀请已发送");
			}

		}

		//回应邀请
		private void onResponseInvite(object data)
		{
			if ((data as ByteCode).getErrorCode() != 0)
			{
			}
		}

		//战队信息更新
		private void onTeamUpdate(object data)
		{
			// The pushed body is never read; each push sends a fresh team-info request and then
			// raises menuOpen.
			getMyTeamInfo ();
			SendNotification("menuOpen", new ModuleParam("peakVsJoinTeam", -1, 0));
		}

		//战队列表
		private void onGetTeamList(object data)
		{
			if ((data as ByteCode).getErrorCode() != 0) return;

			Proto50101503 res = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto50101503)) as Proto50101503;
			// Only the team_list field is forwarded, not the whole response.
			SendNotification ("rPeakTeamList", res.team_list);
		}

		//阵营列表
		private void onGetDivision(object data)
		{
			if ((data as ByteCode).getErrorCode() == 0) {
				Proto50101509 res = MsgUtil.unSerialize (((ByteCode)data).getBody(), typeof(Proto50101509)) as Proto50101509;
				SendNotification ("rPeakDivisionInfo", res);
			}
		}

		//入队申请列表
		private void onGetRequestList(object data)
		{
			if ((data as ByteCode).getErrorCode() == 0) {
				Proto50101505 res = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto50101505)) as Proto50101505;
				SendNotification ("rPeakRequestList", res);
			}
		}

		//下注
		private void onBid(object data)
		{
			if ((data as ByteCode).getErrorCode() == 0) {

				SendNotification ("menuOpen", new ModuleParam("peakVsBid", 0, 0));
				OperateAlert.getInstance().show ("下注成功");

				// The follow-up request brings updated data back through onGetSchemeList as
				// rPeakVsSchemeList.
				getSchemeList(); //更新对战方案列表
			}
		}

		//我的下注信息
		private void onMyBidInfo(object data)
		{
			if ((data as ByteCode).getErrorCode() == 0) { 

				Proto50101518 res = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto50101518)) as Proto50101518;

				// Only bet_list is forwarded.
				SendNotification ("rPeakMyBidInfo", res.bet_list);
			}
		}

		//我的战绩，周排行，总排行使用，图鉴中使用
		private void onMyRecord(object data)
		{
			if ((data as ByteCode).getErrorCode() == 0) { 
			
				Proto50101520 res = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto50101520)) as Proto50101520;

				SendNotification ("rPeakMyRecord", res);
			}
		}

		//财富排行
		private void onWorthRank(object data)
		{
			if ((data as ByteCode).getErrorCode() == 0) { 
			
				Proto50101521 res = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto50101521)) as Proto50101521;

				// Only ranker_list is forwarded.
				SendNotification ("rPeakWorthRank", res.ranker_list);
			}
		}

		//下注金额列表
		private void onBidList(object data)
		{
			if ((data as ByteCode).getErrorCode() == 0) { 

				Proto50101522 res = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto50101522)) as Proto50101522;

				// copper is forwarded alone; FactionVsBidMediator casts this body to List<int>, so
				// a body of any other type reaches FactionBidWindow.setBidList as null.
				SendNotification ("rPeakBidList", res.copper);
			}
		}
		
		//战队成员头像状态信息
		private void onMemberHeadInfo(object data)
		{
			Proto80101502 res = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto80101502)) as Proto80101502;
		}

		//会战结果状态结果
		private void onCombatResult(object data)
		{
			Proto80101503 res = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto80101503)) as Proto80101503;

			// The menuOpen notification carries only a ModuleParam, so this message is reachable
			// only through FactionVSData.combatResultData, which must be set first.
			FactionVSData.combatResultData = res;
			SendNotification ("menuOpen", new ModuleParam("peakVsResult", 0, 1));
		}

		//会战结果列表
		private void onCombatResultList(object data)
		{
			if ((data as ByteCode).getErrorCode() == 0) { 
			
				Proto50101519 res = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto50101519)) as Proto50101519;
				SendNotification ("rPeakCombatResult", res);
			}
		}

		//对战方案列表
		private void onGetSchemeList(object data)
		{
			if ((data as ByteCode).getErrorCode() == 0) {
			
				Proto50101516 res = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto50101516)) as Proto50101516;
				SendNotification ("rPeakVsSchemeList", res);
			}
		}

		//会战结果失败
		private void onCombatResultLose(object data)
		{
			// FactionVSData.result holds 2 for a loss and 1 for a win. Neither push reads its
			// body; only the flag changes.
			FactionVSData.result = 2;
		}
		
		//会战结果胜利
		private void onCombatResultWin(object data)
		{
			FactionVSData.result = 1;
		}
		
		//预选赛状态更新
		private void onEliminateUpdate(object data)
		{
			// The update is applied only if the preliminary panel's static instance exists; while
			// that panel is closed the message is dropped and not stored.
			Proto80101506 res = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto80101506)) as Proto80101506;
			//预选赛界面
			if(FactionVsEliminatePanel.instance != null) FactionVsEliminatePanel.instance.setData(res);			
		}
		
		//晋级赛状态更新
		private void onPromotUpdate(object data)
		{
			// As with the preliminary panel, the update is dropped when
			// FactionVsPromotPanel.instance is null.
			Proto80101507 res = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto80101507)) as Proto80101507;
			//晋级赛界面
			if(FactionVsPromotPanel.instance != null) FactionVsPromotPanel.instance.setData(res);
		}

		//配对成功
		private void onPairSuccess(object data)
		{
			// Every open window is closed before the pairing is stored. FactionVsCombatWindow
			// reads FactionVSData.pairData during setup and clears it on destroy, so the field is
			// set here before menuOpen is raised.
			PopupUtil.closeAllWin();
			
			Proto80101508 res = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto80101508)) as Proto80101508;
			FactionVSData.pairData = res;

			SendNotification ("menuOpen", new ModuleParam("peakVsCombatInfo", 0, 0));
		}

		//入队申请提示
		private void onRequestPromp(object data)
		{
			Proto80101501 res = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto80101501)) as Proto80101501;

			//恢复icon
			Hashtable iconEntry = new Hashtable();
			// Each push appends a new Hashtable with type 2 to TeamUtil.iconList.
			iconEntry["type"] = 2;
			TeamUtil.iconList.Add(iconEntry);

			// The IconVo carries the raw request-prompt message as data, and isRemove is false, so
			// the team icon is asked to show rather than be removed.
			IconVo vo = new IconVo ();
			vo.type = IconPanel.ICON_TEAM;
			vo.data = res;
			vo.isRemove = false;
			AppFacade.getInstance ().SendNotification ("sShowIcon", vo);

		}

		//进站请求
		public void enter()
		{
			BaseCmd cmd = new BaseCmd(10401701);
			con.sendMsg<BaseCmd> (cmd);			
		}

		//报名
		public void enroll()
		{
			BaseCmd cmd = new BaseCmd(10101515);
			con.sendMsg<BaseCmd> (cmd);		
		}
				
		//下注金额列表请求
		public void getBidList(int turns)
		{
			Proto10101522 req = new Proto10101522();
			req.promot_turns = turns; //晋级轮次

			con.sendMsg<Proto10101522> (req);
		}

		//下注请求
		public void bid(int turns, long teamId, int copper)
		{
			// A successful reply opens the bid module and requests the scheme list again (see
			// onBid).
			Proto10101517 req = new Proto10101517();
			req.promot_turns = turns; //晋级轮次
			req.bet_team_id = teamId; //下注战队
			req.copper = copper; //下注金额

			con.sendMsg<Proto10101517> (req);			
		}

		//我的下注信息
		public void getMyBidInfo()
		{
			BaseCmd cmd = new BaseCmd(10101518);
			con.sendMsg<BaseCmd> (cmd);	
		}

		//我的战绩请求
		public void getMyRecord()
		{
			BaseCmd cmd = new BaseCmd(10101520);
			con.sendMsg<BaseCmd> (cmd);	
		}

		//我的战队信息请求
		public void getMyTeamInfo()
		{
			// Called from many success handlers in this class. Its reply is handled by
			// onMyTeamInfo, which updates FactionVSData.isEnroll and raises rPeakMyTeamInfo.
			BaseCmd cmd = new BaseCmd(10101501);
			con.sendMsg<BaseCmd> (cmd);	
		}
		
		//对战方案列表
		public void getSchemeList()
		{
			// Also called after a successful bet; replies come to onGetSchemeList.
			BaseCmd cmd = new BaseCmd(10101516);
			con.sendMsg<BaseCmd> (cmd);	
		}

		//会战结果列表
        public void getCombatResultList(int turns, long leftTeamId, long rightTeamId)
		{
			// One pairing is identified by the promotion turn and the two team ids; the reply is
			// handled by onCombatResultList.
			Proto10101519 req = new Proto10101519();
			req.promot_turns = turns; //晋级轮次
			req.left_team_id = leftTeamId;
			req.right_team_id = rightTeamId;
				
			con.sendMsg<Proto10101519> (req);	
		}
		
		//创建战队
		public void createTeam(int iconId, String name)
		{
			Proto10101502 req = new Proto10101502();
			// The caller's icon id is shifted down by one before sending: iconId 1 is sent as 0,
			// and iconId 5 as 4.
			req.team_icon = iconId - 1; //战队图标ID
			req.team_name = name; //战队名

			con.sendMsg<Proto10101502> (req);
		}

		//解散战队
		public void dissolutionTeam()
		{
			BaseCmd cmd = new BaseCmd(10101513);
			con.sendMsg<BaseCmd> (cmd);			
		}

		//退出战队
		public void exitTeam()
		{
			BaseCmd cmd = new BaseCmd(10101514);
			con.sendMsg<BaseCmd> (cmd);			
		}

		//申请入队
		public void joinTeam(long team_id)
		{
			Proto10101504 req = new Proto10101504();
			req.team_id = team_id;

			con.sendMsg<Proto10101504> (req);
		}

		//回应入队申请
		public void responseJoinTeam(long apply_id, int reply)
		{
			Proto10101506 req = new Proto10101506();
			// After a successful reply, onResponseJoinTeam requests the application list again.
			req.apply_id = apply_id;
			req.reply = reply;

			con.sendMsg<Proto10101506> (req);
		}

		//任命官员
		public void assignmentTeamer(long target_id)
		{
			Proto10101507 req = new Proto10101507();
			req.target_id = target_id;

			con.sendMsg<Proto10101507> (req);
		}


		//踢人
		public void kickedTeamer(long teamer_id)
		{
			Proto10101508 req = new Proto10101508();
			req.teamer_id = teamer_id;

			con.sendMsg<Proto10101508> (req);
		}

		//查看战队信息
		public void getTeamInfo(long team_id)
		{
			Proto10101510 req = new Proto10101510();
			req.team_id = team_id;

			con.sendMsg<Proto10101510> (req);
		}

		//发送邀请
		public void invite(string role_name)
		{
			Proto10101511 req = new Proto10101511();
			// The target is named by role name, not id; a successful reply only shows a notice in
			// onInvite and refreshes nothing.
			req.role_name = role_name;

			con.sendMsg<Proto10101511> (req);
		}

		//回应邀请
		public void responseInvite(long team_id, int type)
		{
			Proto10101512 req = new Proto10101512();
			req.team_id = team_id;
			req.reply_type = type;

			con.sendMsg<Proto10101512> (req);
		}

		//财富排行请求
		public void getWorthRank(int type)
		{
			Proto10101521 req = new Proto10101521();
			req.data_type = type;

			con.sendMsg<Proto10101521> (req);
		}

		//战队列表请求
		public void getTeamList(int type, int full)
		{
			Proto10101503 req = new Proto10101503();
			// show_no_full takes the full argument unchanged; both values pass straight to the
			// server.
			req.data_type = type;
			req.show_no_full = full;

			con.sendMsg<Proto10101503> (req);
		}

		//阵营列表请求
		public void getDivision(int type)
		{
			Proto10101509 req = new Proto10101509();
			req.data_type = type;

			con.sendMsg<Proto10101509> (req);
		}

		//入队申请列表请求
		public void getRequestList()
		{
			// Also sent after each successful answer to an application, from onResponseJoinTeam.
			BaseCmd cmd = new BaseCmd(10101505);
			con.sendMsg<BaseCmd> (cmd);			
		}
	}
}
