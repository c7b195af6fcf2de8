/*
 * Checks NotificationCenter dispatch through its public calls: a post reaches only the listeners
 * added for that notification type, in the order they were added, and never a listener that was
 * removed. Each test builds its own center, so listeners from one test cannot reach another.
 */
using System.Collections.Generic;
using Xunit;

public class NotificationCenterTests
{
	[Fact]
	public void ListenersOfThePostedTypeAreCalledInTheOrderAdded()
	{
		NotificationCenter center = new NotificationCenter();
		List<string> calls = new List<string>();
		center.addListener(note => calls.Add("first"), NotificationTypes.oncoinpicked);
		center.addListener(note => calls.Add("other type"), NotificationTypes.onplayerdie);
		center.addListener(note => calls.Add("second"), NotificationTypes.oncoinpicked);

		center.postNotification(new Notification(NotificationTypes.oncoinpicked));

		Assert.Equal(new[] { "first", "second" }, calls);
	}

	[Fact]
	public void ARemovedListenerIsNotCalled()
	{
		NotificationCenter center = new NotificationCenter();
		int calls = 0;
		OnNotificationDelegate listener = note => calls++;
		center.addListener(listener, NotificationTypes.onviewchanged);
		center.removeListener(listener, NotificationTypes.onviewchanged);

		center.postNotification(new IntNotification(NotificationTypes.onviewchanged, 2));

		Assert.Equal(0, calls);
	}

	[Fact]
	public void ListenersChangedDuringAPostDoNotBreakIt()
	{
		NotificationCenter center = new NotificationCenter();
		List<string> calls = new List<string>();
		OnNotificationDelegate last = note => calls.Add("last");
		OnNotificationDelegate late = note => calls.Add("late");
		// This listener removes last and adds late while the first post is still running. The
		// asserts look only at the second post, after calls is cleared, so the first post must
		// finish without throwing and both changes must hold afterwards, which gives first and
		// then late.
		center.addListener(note => {
			calls.Add("first");
			center.removeListener(last, NotificationTypes.oninputdone);
			center.addListener(late, NotificationTypes.oninputdone);
		}, NotificationTypes.oninputdone);
		center.addListener(last, NotificationTypes.oninputdone);

		center.postNotification(new Notification(NotificationTypes.oninputdone));
		calls.Clear();
		center.postNotification(new Notification(NotificationTypes.oninputdone));

		Assert.Equal(new[] { "first", "late" }, calls);
	}
}
