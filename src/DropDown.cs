/*
 * Animates an options drop-down. Each click on the options button either grows a background height
 * tween while scaling icons in, or reverses the icons and the background. canClick blocks clicks
 * while either coroutine runs. Reset snaps everything closed and lets clicks through again.
 */
using UnityEngine;
using System.Collections;

public class DropDown : MonoBehaviour
{
    private bool actived;
    private bool canClick;
    
    //Background
    public TweenHeight backgrounTween;
    public int backgrounAndroidHeight;
    private UISprite backgroundSprite;

    //Options icons
    public TweenRotation optionIcon;
    public TweenScale[] optionsIcons;
    private int totalIcons;

    private void Awake()
    {
        actived = false;
        canClick = true;
        backgroundSprite = backgrounTween.GetComponent<UISprite>();
        // Replaces the tween's target height with the configured height.
        backgrounTween.to = backgrounAndroidHeight;
    }

    private void Start()
    {
        totalIcons = optionsIcons.Length;
    }

    public void OnOptionsClicked()
    {
        if (canClick)
        {
            StopAllCoroutines();
            actived = !actived;
            if (actived)
            {
                StartCoroutine(EnableIcons());
            }
            else
            {
                StartCoroutine(DisableIcons());
            }
        }
    }

    private IEnumerator EnableIcons()
    {
        canClick = false;
        this.backgrounTween.PlayForward();
        
        while (backgroundSprite.localSize.y < backgrounTween.to)
        {
            for (var i = 0; i < totalIcons; i++)
            {
                // An icon starts to appear once the panel's lower edge (top y minus height) passes
                // below it. Example: with the top at 0 and height 50 the edge is at -50, so an
                // icon at -40 has started.
                if (backgroundSprite.transform.localPosition.y - backgroundSprite.localSize.y < optionsIcons[i].transform.localPosition.y)
                {
                    optionsIcons[i].PlayForward();
                }
            }
            yield return new WaitForEndOfFrame();
        }
        
        // Plays every icon once the panel is fully open, in case any icon was never reached during
        // growth.
        for (var i = 0; i < totalIcons; i++)
        {
            optionsIcons[i].PlayForward();
        }
        canClick = true;
    }

    private IEnumerator DisableIcons()
    {
        canClick = false;
        // Reverses the icons from the last one to the first.
        for (var i = totalIcons; i > 0; i--)
        {
            optionsIcons[i-1].PlayReverse();
        }
        this.backgrounTween.PlayReverse();
        // Clicks stay blocked until the background height is back down to the tween's start value.
        while (backgroundSprite.localSize.y > backgrounTween.from)
        {
            yield return new WaitForEndOfFrame();
        }
        canClick = true;
    }

    public void Reset()
    {
        StopAllCoroutines();
        canClick = true;
        if (actived)
        {
            actived = false;
            this.backgrounTween.ResetToBeginning();
            for (var i = totalIcons; i > 0; i--)
            {
                optionsIcons[i - 1].ResetToBeginning();
            }
        }
    }
}
