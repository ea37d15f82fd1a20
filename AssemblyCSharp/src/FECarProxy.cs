/*
 * Handles the network side of the guild cart escort. The constructor takes the default connection
 * and binds a handler to each of five incoming message ids, and the S methods send the matching
 * requests. Replies with a nonzero error code are ignored; successful ones are deserialized and
 * turned into notifications, window openings or changes to FECarData.FECar. The cart info reply
 * has two modes chosen by FactionExpressUtil.ClickRankRoad: walking the player to a ranked guild's
 * cart, or publishing the clicked cart's position.
 */
using UnityEngine;
using AssemblyCSharp;
using PureMVC.Patterns;

public class FECarProxy : Proxy
{
    public static string NAME = "FECarProxy";
    private IConnection connection;
    public FECarProxy() : base(NAME)
    {
        connection = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("50400321", RFactionExpressEnter);

        MsgUtil.addEventListener("50100645", RChooseCar);
        MsgUtil.addEventListener("50100646", RCarLeftTimeInfo);
        MsgUtil.addEventListener("50400323", rFactionExpressCarInfo);

        MsgUtil.addEventListener("80400379", feCarDispose);
    }



    public void SChooseCar(int type)
    {
        Proto.Proto10100645 proto = new Proto.Proto10100645();
        proto.type = type;
        connection.sendMsg(proto);
    }
    private void RChooseCar(object data)
    {
        if (((ByteCode)data).getErrorCode() == 0)
        {
            Proto.Proto50100645 res = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto.Proto50100645)) as Proto.Proto50100645;

            // A successful choice stores the server's cart id, then asks for the
            // factionExpressCarWindow module to be opened.
            FECarData.FECar = res.car_id;
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionExpressCarWindow", 2, 0, null));
        }

    }

    /// <summary>
    /// 护送车信息
    /// </summary>
    public void SCarLeftTimeInfo()
    {
        BaseCmd cmd = new BaseCmd(10100646);
        connection.sendMsg(cmd);

    }
    private void RCarLeftTimeInfo(object data)
    {
        if (((ByteCode)data).getErrorCode() == 0)
        {
            Proto.Proto50100646 res = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto.Proto50100646)) as Proto.Proto50100646;
            // left_times goes out as the body of r_FECarInfo, which FECarMediator shows in the
            // cart window.
            AppFacade.getInstance().SendNotification("r_FECarInfo", res.left_times);
        }
    }
  

    public void SFactionExpressEnter()
    {
        BaseCmd cmd = new BaseCmd(10400321);
        connection.sendMsg(cmd);    
    }


    private void RFactionExpressEnter(object data)
    {
        if (((ByteCode)data).getErrorCode() == 0)
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("activity", -1, 2, null));
        }
    }

    public void sFactionExpressCarInfo()
    {
        BaseCmd cmd = new BaseCmd(10400323);
        connection.sendMsg(cmd);     
    }

    private void rFactionExpressCarInfo(object data)
    {
        if (((ByteCode)data).getErrorCode() == 0)
        {
            Proto.Proto50400323 proto = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto.Proto50400323)) as Proto.Proto50400323;
            
            if (FactionExpressUtil.ClickRankRoad)
            {
                //点击排名道路
                if (proto.item_set != null && FactionExpressUtil.factionName == proto.item_set.name)
                {
                    // A reply naming another guild leaves the flag set, so the walk waits for the
                    // reply that names the clicked guild; a dead player is not moved, and the flag
                    // stays set.
                    if (RolePlayer.getInstance().isDead)
                    {
                        return;
                    }
                    GlobalVar.gameWorld.moveTo(new Vector2(proto.item_set.x, proto.item_set.y));
                    // Clearing both fields ends ranking mode, so later replies are handled as cart
                    // clicks.
                    FactionExpressUtil.ClickRankRoad=false;
                    FactionExpressUtil.factionName = "";
                }
            }
            else
            {
                //点击护送车 
                if (proto.item_set != null)
                {
                    // A zero id produces no notification and leaves FECar unchanged.
                    if (proto.item_set.id == 0)
                    {
                        return;
                    }
                    UsData usd = new UsData();
                    usd.kind = proto.item_set.type;
                    usd.roleId = proto.item_set.id;
                    usd.nickname = proto.item_set.name;
                    usd.px = proto.item_set.x;
                    usd.py = proto.item_set.y;
                    
                    FECarData.FECar = usd.roleId;
                    AppFacade.getInstance().SendNotification("r_FECarPositionInfo", usd);
                }
            }
        }
    }
    private void feCarDispose(object obj)
    {
        // FECar goes back to 0, the same id the zero check above skips.
        FECarData.FECar = 0;
        //如果正在自动战斗则关闭
        HookControl.Instance.Stop();
    }

}
