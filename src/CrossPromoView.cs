/*
 * A View whose Start does nothing beyond the base View start-up.
 */
using UnityEngine;

public class CrossPromoView : View
{	
	protected override void Start ()
	{
		base.Start();
	}
}
