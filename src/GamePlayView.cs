/*
 * Gameplay screen that swaps between the FakeGamePlay logic and the real GamePlayLogic. The first
 * time it is enabled the fake logic runs and the real one is switched off; every later enable does
 * the reverse. On disable it clears the score and coin labels, switches back to the fake logic and
 * shows the press-to-play label again, which the first input notification hides.
 */
using UnityEngine;

public class GamePlayView : View
{
    [Header("Propiedades de GamePlay View")]
    public GamePlayLogic gamePlayLogic;
    public FakeGamePlay fakeGamePlay;

    [Header("GUI Labels")]
    public UILabel scorePoint;
    public UILabel coinsPicked;
    public UILabel pressToPlayLabel;

    /// <summary>
    /// Set in Awake and cleared on the first enable that has a GamePlayLogic; it stays true while
    /// none is assigned.
    /// </summary>
    private bool firstTimeActivate;

    protected override void Awake()
    {
        base.Awake();
        
        firstTimeActivate = true;
    }

    protected override void Start()
    {
        base.Start();

        if (gamePlayLogic == null)
        {
            Debug.LogWarning("There is no GamePlayLogic component attached here...");
        }

        if (fakeGamePlay == null)
        {
            Debug.LogWarning("There is no FakeGamePlayLogic component attached here...");
        }
    }
    public override void OnDisable()
    {
        base.OnDisable();

        scorePoint.text = string.Empty;
        coinsPicked.text = string.Empty;

        // The listener is added again on each enable, so removing it here keeps one registration
        // per activation.
        NotificationCenter.defaultCenter.removeListener(DisablePressToPlayLabel, NotificationTypes.oninputdone);

        if (gamePlayLogic != null)
        {
            gamePlayLogic.DisableLogic();
        }

        if (fakeGamePlay != null)
        {
            fakeGamePlay.EnableLogic();
        }

        pressToPlayLabel.gameObject.SetActive(true);
    }
    public override void OnEnable()
    {
        base.OnEnable();

        NotificationCenter.defaultCenter.addListener(DisablePressToPlayLabel, NotificationTypes.oninputdone);

        if (gamePlayLogic != null)
        {
            if (firstTimeActivate)
            {
                if (fakeGamePlay != null)
                {
                    fakeGamePlay.EnableLogic();
                }

                gamePlayLogic.DisableLogic();
                firstTimeActivate = false;
            }
            else
            {
                if (fakeGamePlay != null)
                {
                    fakeGamePlay.DisableLogic();
                }

                gamePlayLogic.EnableLogic();
            }
        }
    }

    private void DisablePressToPlayLabel(Notification note)
    {
        pressToPlayLabel.gameObject.SetActive(false);
    }
}
