/*
 * Cycles the scene colors through the palettes array. On Start and on every lose-level
 * notification it moves to the next palette. For four seconds of level time it eases the
 * background camera color, three player light colors, and the sprite colors of enemies and three
 * layer groups toward that palette, then sets the exact palette colors. Awake collects the sprite
 * renderers only once, from the children of the configured folders and modules, so sprites added
 * later are never recolored. Enemies take the top layer color.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ColorChanger : MonoBehaviour
{

    public ColorPalletes[] palettes;

    [Space(30)]
    public Camera backGroundCamera;
    public ChangeLightColors playerLight;

    public Transform[] modules;
    public Transform[] topLayerFolders;
    public Transform[] middleLayerFolders;
    public Transform[] botLayerFolders;

    [Space(30)]
    public float speedChangingColor;

    private SpriteRenderer[] topLayer;
    private SpriteRenderer[] middleLayer;
    private SpriteRenderer[] botLayer;
    private SpriteRenderer[] enemiesSprite;

    /// <summary>
    /// Index into palettes of the palette currently being applied.
    /// </summary>
    private int nextColorIndex;
    /// <summary>
    /// Counts transitions started. The palette index is derived from it.
    /// </summary>
    private int totalChanges;

    private void Awake()
    {
        GetTopLayer();
        GetMiddleLayer();
        GetBotLayer();
        GetEnemies();

        NotificationCenter.defaultCenter.addListener(LoseGame, NotificationTypes.onloselevel);
    }

    private void Start()
    {
        // ChangeColors overwrites this value straight away, using totalChanges.
        nextColorIndex = 1;
        totalChanges = 0;
        StartCoroutine(ChangeColors());
    }

    /// <summary>
    /// Lerping by a fraction of the remaining gap never quite reaches the target, so the exact
    /// palette colors are applied at the end.
    /// </summary>
    private void SetRealColor()
    {
        this.backGroundCamera.backgroundColor = palettes[nextColorIndex].backgroundColor;

        this.playerLight.colors[0] = palettes[nextColorIndex].firstLightColor;
        this.playerLight.colors[1] = palettes[nextColorIndex].secondLightColor;
        this.playerLight.colors[2] = palettes[nextColorIndex].thirdLightColor;

        for (var i = 0; i < enemiesSprite.Length; i++)
            enemiesSprite[i].color = palettes[nextColorIndex].topLayerColor;

        for (var i = 0; i < topLayer.Length; i++)
            topLayer[i].color = palettes[nextColorIndex].topLayerColor;

        for (var i = 0; i < middleLayer.Length; i++)
            middleLayer[i].color = palettes[nextColorIndex].middleLayerColor;

        for (var i = 0; i < botLayer.Length; i++)
            botLayer[i].color = palettes[nextColorIndex].botLayerColor;
    }

    private IEnumerator ChangeColors()
    {
        float initTime = Time.timeSinceLevelLoad;
        totalChanges++;
        // With 3 palettes, transitions 1, 2, 3, 4 use indices 1, 2, 0, 1. An empty palettes array
        // throws on the modulo.
        nextColorIndex = totalChanges % palettes.Length;
        // The transition always lasts four seconds, whatever speedChangingColor is. A low speed
        // can leave a visible jump at SetRealColor.
        while (Time.timeSinceLevelLoad - initTime < 4)
        {
            // Each frame closes a fraction deltaTime * speed of the remaining gap. At speed 2 and
            // 0.02 s that is 4% per frame. Lerp clamps the fraction to 1.
            backGroundCamera.backgroundColor = Color.Lerp(backGroundCamera.backgroundColor, palettes[nextColorIndex].backgroundColor, Time.deltaTime * speedChangingColor);

            playerLight.colors[0] = Color.Lerp(playerLight.colors[0], palettes[nextColorIndex].firstLightColor, Time.deltaTime * speedChangingColor);
            playerLight.colors[1] = Color.Lerp(playerLight.colors[1], palettes[nextColorIndex].secondLightColor, Time.deltaTime * speedChangingColor);
            playerLight.colors[2] = Color.Lerp(playerLight.colors[2], palettes[nextColorIndex].thirdLightColor, Time.deltaTime * speedChangingColor);

            for (var i = 0; i < enemiesSprite.Length; i++)
                enemiesSprite[i].color = Color.Lerp(enemiesSprite[i].color, palettes[nextColorIndex].topLayerColor, Time.deltaTime * speedChangingColor);

            for (var i = 0; i < topLayer.Length; i++)
                topLayer[i].color = Color.Lerp(topLayer[i].color, palettes[nextColorIndex].topLayerColor, Time.deltaTime * speedChangingColor);

            for (var i = 0; i < middleLayer.Length; i++)
                middleLayer[i].color = Color.Lerp(middleLayer[i].color, palettes[nextColorIndex].middleLayerColor, Time.deltaTime * speedChangingColor);

            for (var i = 0; i < botLayer.Length; i++)
                botLayer[i].color = Color.Lerp(botLayer[i].color, palettes[nextColorIndex].botLayerColor, Time.deltaTime * speedChangingColor);

            yield return new WaitForEndOfFrame();
        }
        SetRealColor();
    }

    private void LoseGame(Notification note)
    {
        // Stops a transition still in progress so two coroutines don't blend against each other.
        // The new one starts from the current mid-blend colors.
        StopAllCoroutines();
        StartCoroutine(ChangeColors());
    }

    private void GetTopLayer()
    {
        List<SpriteRenderer> tempList = new List<SpriteRenderer>();
        for (var i = 0; i < topLayerFolders.Length; i++)
        {
            // Only direct children are read. A child without a SpriteRenderer adds a null entry.
            foreach (Transform child in topLayerFolders[i])
            {
                tempList.Add(child.GetComponent<SpriteRenderer>());
            }
        }

        topLayer = tempList.ToArray();
    }

    private void GetMiddleLayer()
    {
        List<SpriteRenderer> tempList = new List<SpriteRenderer>();
        for (var i = 0; i < middleLayerFolders.Length; i++)
        {
            foreach (Transform child in middleLayerFolders[i])
            {
                tempList.Add(child.GetComponent<SpriteRenderer>());
            }
        }

        middleLayer = tempList.ToArray();
    }

    private void GetBotLayer()
    {
        List<SpriteRenderer> tempList = new List<SpriteRenderer>();
        for (var i = 0; i < botLayerFolders.Length; i++)
        {
            foreach (Transform child in botLayerFolders[i])
            {
                tempList.Add(child.GetComponent<SpriteRenderer>());
            }
        }

        botLayer = tempList.ToArray();
    }

    private void GetEnemies()
    {
        List<SpriteRenderer> tempList = new List<SpriteRenderer>();

        for (var j = 0; j < modules.Length; j++)
        {

            foreach (Transform child in modules[j])
            {
                // Only direct children of each module that carry an Enemy component are collected.
                Enemy childEnemy = child.GetComponent<Enemy>();
                if (childEnemy != null)
                {
                    tempList.Add(childEnemy.GetComponent<SpriteRenderer>());
                }
            }
        }

        enemiesSprite = tempList.ToArray();
    }
}
