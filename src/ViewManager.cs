/*
 * Owns the list of in-game views and switches between them. ActivateView turns on the requested
 * view, records the previous one for going back, and posts onviewchanged. Each View turns itself
 * off on that notification unless it matches or is compatible. A lose-level notification switches
 * to the score view.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent (typeof (ButtonsController))]
public class ViewManager:MonoBehaviour {

	public enum ViewNames {
		mainmenu,
		gameplay,
		shop,
		score,
		rateus,
		gift,
		dropdown,
		background_shop,
		background_score,
		crosspromo
	}
	
	[Tooltip("La primera view que se activará")]
	public ViewNames firstView;
	
	[Tooltip("GameObjet que contiene todas las views")]
	public GameObject rootFolder;
	
	[HideInInspector]
	public List<View> gameViews;
	
	private View currentView;
	private View lastView;
	
	/// <summary>
	/// A single instance is reused; ActivateView overwrites varInt before each post.
	/// </summary>
	IntNotification OnViewChanged;
	
	private void Awake () {
		OnViewChanged = new IntNotification(NotificationTypes.onviewchanged, 0);
		
		NotificationCenter.defaultCenter.addListener(ActivateScoreView, NotificationTypes.onloselevel);
	}
	
	private void Start () {
		ConfigureViews();
		ActivateView(firstView);
	}
	
	/// <summary>
	/// Collects only the direct children of rootFolder that carry a View with inGame set. Each one
	/// gets its list index as ID and starts inactive.
	/// </summary>
	private void ConfigureViews () {
		//Gets every (in game) view and sets them inactive
		foreach (Transform viewTransform in rootFolder.transform) {
			View view = viewTransform.GetComponent<View>();
			if (view && view.inGame) {
				gameViews.Add(view);
			}
		}
		for (int i=0; i < gameViews.Count; i++) {
			if (gameViews[i].inGame) {
				gameViews[i].ID = i;
				
				gameViews[i].Active = false;
			}
		}
	}
	
	/// <summary>
	/// Only activates the views that match; the other views switch themselves off when they receive
	/// the posted notification. If no view matches, it re-activates the current view and the first
	/// listed view, and keeps both currentView and lastView as they were.
	/// </summary>
	public void ActivateView (ViewNames name) {
		//Activamos una vista determinada y desactivamos el resto
		bool changeView = false;
		int indexView = 0;
		for (int i=0; i < gameViews.Count; i++) {
			if (gameViews[i].viewName == name) {
				gameViews[i].Active = true;
				changeView = true;
				indexView = i;
			}
		}
		if (!changeView) {
			currentView.Active = true;
			gameViews[indexView].Active = true;
		}
		else {
			lastView = currentView;
			currentView = gameViews[indexView];
		}

		//Notificamos que la view ha cambiado
		OnViewChanged.varInt = (int)currentView.viewName;
		NotificationCenter.defaultCenter.postNotification(OnViewChanged);
	}
	
	/// <summary>
	/// Goes back to the view that was current before the last successful switch.
	/// </summary>
	public void ActivateLastView () {
		ActivateView(lastView.viewName);
	}
	
	private void ActivateScoreView (Notification note) {
		ActivateView(ViewNames.score);
	}
}
