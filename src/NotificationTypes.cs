/// <summary>
/// Every kind of notification that the game posts and listens for.
/// </summary>
public enum NotificationTypes {
	oncharacterselected,
	oncharactersetted,
	oncoinpicked,
	oncountdownstarted,
	oninputdone,
	oninputfinished,
	onloselevel,
	onpauselevel,
	onplayerdie,
	onresetgameplay,
	onstartlevel,
	onviewchanged
}
