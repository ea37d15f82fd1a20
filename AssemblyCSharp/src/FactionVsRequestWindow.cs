/*
 * Hosts two tabs, InvitePanel then RequestPanel. It registers the mediator that forwards each
 * rPeakRequestList reply to setData, and destroy removes it.
 */
using UnityEngine;
using Proto;
using ProtoBuf;
using AssemblyCSharp;

public class FactionVsRequestWindow : Window {

	private TabbedPane tabbed;

	private RequestPanel requestPanel;

	private FactionVsRequestMediator mediator;

	protected override void OnStart (){
		initUI();
		mediator = new FactionVsRequestMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}

	protected override void OnLaterStart (){
		base.OnLaterStart ();
		// The render queue is set after the base later-start, on the UIPanel of the window's
		// parent.
		this.getParent().gameObject.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
		this.getParent().gameObject.GetComponent<UIPanel>().startingRenderQueue = 3500;
	}

	private void initUI(){
		z = -500;
		setSize(682,411);
		eu.depth = -1;
		setBGStyle("cellbg1");

		tabbed = UICreate.createTabbedPane(content);
		tabbed.setDepth(0);
		tabbed.setLocation(23,25);
		tabbed.setSize(652,328);
		tabbed.setBgVisible(true);
		tabbed.appendTab<InvitePanel>();
		tabbed.appendTab<RequestPanel>();
	}

	public void setData(Proto.Proto50101505 body){
		// Index 1 is RequestPanel because it is the second tab appended in initUI, so changing the
		// tab order breaks this lookup.
		tabbed.getPanelByIndex(1).GetComponent<RequestPanel>().setData(body);
	}

	public override void destroy (){
		base.destroy ();
		AppFacade.getInstance().RemoveMediator("FactionVsRequestMediator");
	}
}
