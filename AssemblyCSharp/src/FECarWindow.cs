/*
 * Hosts the cart choice panel in a 978 by 510 window. It builds FECarRootView, registers
 * FECarMediator and then requests the remaining-times count. destroy tears down the panel's
 * widgets, removes the mediator and unloads the factionExpress atlas resource.
 */
using UnityEngine;
using AssemblyCSharp;

public class FECarWindow : Window
{
    public FECarRootView carView;

    protected override void OnStart()
    {
        base.OnStart();
        InitUI();

        AppFacade.getInstance().RegisterMediator(new FECarMediator(this));
        AppFacade.getInstance().SendNotification("s_FECarInfo");
    }
    
    private void InitUI()
    {
        setSize(978, 510);
        name = "factionExpressCarWindow";
        carView = UICreate.create<FECarRootView>(content, 498, -290);
        carView.name = "FECarRootView";
        carView.CreateSubviews();
    }

    public override void destroy()
    {
        carView.DestroySubviews();
        AppFacade.getInstance().RemoveMediator("FECarMediator");
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("factionExpress", "uiatlas"));
        base.destroy();
    }
}
