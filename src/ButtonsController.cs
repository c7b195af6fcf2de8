/*
 * Forwards UI button calls to the ViewManager on the same GameObject, which the attribute requires
 * and Awake fetches once.
 */
using UnityEngine;

[RequireComponent(typeof(ViewManager))]
public class ButtonsController : MonoBehaviour 
{
	private ViewManager viewManager;
	
	void Awake()
	{
		viewManager = GetComponent<ViewManager>();
	}
	
	public void ActivateView(ViewManager.ViewNames name)
	{
		viewManager.ActivateView(name);
	}
    
    public void ActivateLastView()
    {
        viewManager.ActivateLastView();    
    }
}
