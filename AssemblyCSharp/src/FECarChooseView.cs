/*
 * A lazily created single popup under the main UI, with its own panel at depth 200. Show adds OK
 * and cancel buttons. Both buttons reopen the npcTalk module, OK also opens the faction express
 * car window, and then DistroySubviews destroys the popup.
 */
using UnityEngine;
using AssemblyCSharp;

public class FECarChooseView : MonoBehaviour
{
	private static FECarChooseView instance;

	private Button OKButton;
	private Button cancleButton;

	public static FECarChooseView GetInstance()
	{
		if(instance == null)
		{
			instance = UICreate.create<FECarChooseView>(DataUtils.getMainUIGo, 0, 0, 0);
			instance.name = "FECarChooseView";
			instance.gameObject.AddComponent<UIPanel>().depth = 200;
		}
		return instance;
	}

	private void OnOKButtonClick(GameObject obj)
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk", 2, 0, null));
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionExpressCarWindow", 0, 0, null));
		DistroySubviews();
	}

	private void OnCancleButtonClick(GameObject obj)
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk", 2, 0, null));
		DistroySubviews();
	}

	public void Show()
	{
		if(OKButton == null)
		{
			OKButton = UICreate.createButton(gameObject, LanUtil.getValue(102411), -90, -290, 180, 50,24);
			OKButton.onClick = OnOKButtonClick; 
		}

		if(cancleButton == null)
		{
			cancleButton = UICreate.createButton(gameObject, LanUtil.getValue(102412), 133, -290, 180, 50,24);
			cancleButton.onClick = OnCancleButtonClick; 
		}


	}

	public void DistroySubviews()
	{
		// The references and static instance are cleared before Destroy, so the next GetInstance
		// builds a fresh popup.
		OKButton = null;
		cancleButton = null;
		instance = null;
		Destroy(gameObject);
	}
}
