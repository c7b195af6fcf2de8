/*
 * Base screen component whose GameObject is shown or hidden in response to view-change
 * notifications; ViewManager posts these with the name of the active view.
 */
using UnityEngine;

public class View:MonoBehaviour {

	[Header("Propiedades de View")]
	public ViewManager.ViewNames viewName;
	public bool inGame;
	
	private bool active;
	
	private int id;
	
	[Tooltip("Views con las que es compatible esta view. Si se activa una view que está en esta lista, esta view no se desactivará.")]
	[Space(20)]
	public ViewManager.ViewNames[] compatibleViews;
	
	/// <summary>
	/// Subclasses overriding Awake must call this, or the view will never react to view changes.
	/// </summary>
	protected virtual void Awake() {
		NotificationCenter.defaultCenter.addListener(OnViewChanged, NotificationTypes.onviewchanged);
	}
	
	protected virtual void Start () {
		
	}
	
	/// <summary>
	/// Stays active when the posted view is this one or one of its compatible views, and
	/// deactivates otherwise. For example, a view listing gameplay (value 1) stays visible when
	/// varInt is 1.
	/// </summary>
	public void OnViewChanged (Notification note) {
		IntNotification notification = note as IntNotification;
		//Check if the current view is in all the compatible views array
		for (int i=0; i < compatibleViews.Length; i++) {
			if (compatibleViews[i] == (ViewManager.ViewNames)notification.varInt) {
				Active = true;
				return;
			}
		}
		if (notification.varInt == (int)viewName) {
			Active = true;
		}
		else {
			Active = false;
		}
	}
	
	public bool Active {
		get {
			return active;
		}
		// Setting this also toggles the GameObject, which makes Unity call OnEnable or OnDisable
		// on it.
		set {
			active = value;
			this.gameObject.SetActive(value);
		}
	}
	
	public int ID {
		get {
			return id;
		}
		set {
			id = value;
		}
	}
	
	public virtual void OnDisable () {
		
	}
	
	public virtual void OnEnable () {
		
	}
}
