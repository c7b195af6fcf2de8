/*
 * Builds and scrolls one side column of background pieces, alternating normal and link sprites, at
 * the left or right screen edge. The lists act as pools: placing a piece takes it from the front
 * of its pool and appends it to usedModules. Once the lowest piece's top drops below the screen
 * bottom, it goes back to the end of its pool and a new piece is stacked on top. During gameplay
 * the pieces move down with the character's upward speed, otherwise with velDispNotWorking.
 */
using UnityEngine;
using System.Collections.Generic;

public class LateralBackGroungGenerator : MonoBehaviour
{
    public Camera gamePlayCamera;
    public enum SidePosition {Left, Right};
    public SidePosition sidePosition;


    private LateralPieceType.PieceType nextModuleType;    //Indica cual es el tipo de modulo que sigue [linkColumn, normalColumn]
    private Rigidbody2D character;

    [Space(20)]
    [Range(1, 30)]
    public int numOfModules;
    public List<Transform> linkersModules;
    public List<Transform> normalModules;
    /// <summary>
    /// Index 0 is the lowest piece on screen and the last entry is the top one. Recycling removes
    /// one piece and places one, so the count stays at numOfModules.
    /// </summary>
    public List<Transform> usedModules;

    [Space(20)]
    public float xStartDisplacement;                         //Desplazamiento inicial de los tiles en x
    public float xLinkerThreshold;                           //Threshold para identificar cuando va a salir una pieza tipo link
    public float yError; 
    public float moduleScale;

    [Range(0f, 1f)]
    public float alphaValue;

    [Space(30)]
    [Range(0, 30)]
    [Tooltip("Velocidad de desplazamiento vertical")]
    public float speedDispValue;
    public float velDispNotWorking;
    
    private float linkerHeight;                              
    private float normalHeight;                        
    /// <summary>
    /// Top edge of the stacked column, used only for placements with initial set.
    /// </summary>
    private float lastHeightPos;
    private bool isGameplay;

    private Ray cameraRay;

    private void Awake()
    {
        NotificationCenter.defaultCenter.addListener(Reset, NotificationTypes.onloselevel);
        NotificationCenter.defaultCenter.addListener(SetLateralToWorking, NotificationTypes.onstartlevel);
        NotificationCenter.defaultCenter.addListener(SetCharacter, NotificationTypes.oncharactersetted);
        isGameplay = false;
    }

    private void Start()
    {
        // Scaling must come before the heights are read, because sprite bounds include the scale.
        ScaleModules();
        SetAlphaValue();

        // Heights come from the first pooled piece of each kind, so every piece of a kind is taken
        // to be the same height.
        linkerHeight = linkersModules[0].GetComponent<SpriteRenderer>().bounds.size.y;
        normalHeight = normalModules[0].GetComponent<SpriteRenderer>().bounds.size.y;
        InitLayer();
    }

    void Update() {

        //Para que el parallax se mueva en base a su velocidad 
        VerticaParallax(isGameplay);

        CheckForReorder();
	}

    private void VerticaParallax(bool isWorking)
    {
        float charVelocityY = 0;
        if (isWorking)
        {
            // character is set by the character-set notification. It must arrive before gameplay
            // scrolling starts.
            charVelocityY = character.velocity.y;
        }
        else
        {
            charVelocityY = velDispNotWorking;
        }
        
        //Para que el parallax se mueva en base a su velocidad 
        for (var i = 0; i < usedModules.Count; i++)
        {
            // Clamping keeps movement downward only: a falling character (negative velocity) stops
            // the scroll. Example: speed 2, velocity 5, 0.02 s gives 0.2 units per frame.
            usedModules[i].Translate(Vector3.down * speedDispValue * Time.deltaTime * Mathf.Clamp(charVelocityY, 0, 100));
        }
    }

    private void CheckForReorder()
    {
        // The screen's bottom-left point. Its ray origin gives the bottom edge of the view in
        // world y.
        Ray screenRay = gamePlayCamera.ScreenPointToRay(new Vector3(0, 0));
        // normalHeight is used for both kinds of piece when testing whether the lowest one has
        // left the screen.
        if (this.usedModules[0].position.y + normalHeight / 2 < screenRay.GetPoint(0).y)
        {
            SelectNextModule();
        }
    }

    private void SelectNextModule()
    {
        LateralPieceType lateralPieceType = usedModules[0].GetComponent<LateralPieceType>();

        if (lateralPieceType.pieceType == LateralPieceType.PieceType.link)
        {
            linkersModules.Add(usedModules[0]);
            usedModules[0].gameObject.SetActive(false);
            usedModules.RemoveAt(0);
        }
        else if (lateralPieceType.pieceType == LateralPieceType.PieceType.normal)
        {
            normalModules.Add(usedModules[0]);
            usedModules[0].gameObject.SetActive(false);
            usedModules.RemoveAt(0);
        }
        
        PlaceModule();
    }

    private void PlaceModule(bool initial = false)
    {
        switch (nextModuleType)
        {
            case LateralPieceType.PieceType.link:
                if (initial)
                {
                    // The first stack starts at the screen edge plus offsets. A link piece is also
                    // pushed sideways by xLinkerThreshold.
                    linkersModules[0].position = new Vector3(this.cameraRay.GetPoint(0).x + xLinkerThreshold + xStartDisplacement, lastHeightPos + linkerHeight/2 , 0);
                }
                else
                {
                    // A link piece sits xLinkerThreshold right of the previous top piece and rests
                    // on it, overlapping by yError. With heights 4 and 2 and yError 0.1, its
                    // center is 2.9 above.
                    linkersModules[0].position = new Vector3(usedModules[usedModules.Count - 1].position.x + xLinkerThreshold, usedModules[usedModules.Count - 1].position.y + linkerHeight / 2 + normalHeight / 2 - yError, 0);
                }
                usedModules.Add(linkersModules[0]);
                linkersModules[0].gameObject.SetActive(true);
                linkersModules.RemoveAt(0);
                
                lastHeightPos += linkerHeight;
                nextModuleType = LateralPieceType.PieceType.normal;
                break;

            case LateralPieceType.PieceType.normal:
                if (initial)
                {
                    normalModules[0].position = new Vector3(this.cameraRay.GetPoint(0).x + xStartDisplacement, lastHeightPos + normalHeight/2, 0);
                }
                else
                {
                    // A normal piece shifts back left by the threshold, so x alternates between
                    // the two kinds.
                    normalModules[0].position = new Vector3(usedModules[usedModules.Count - 1].position.x - xLinkerThreshold, usedModules[usedModules.Count - 1].position.y + normalHeight / 2 + linkerHeight/2 - yError, 0);
                }
                usedModules.Add(normalModules[0]);
                normalModules[0].gameObject.SetActive(true);
                normalModules.RemoveAt(0);
                
                lastHeightPos += normalHeight;
                nextModuleType = LateralPieceType.PieceType.link;
                
                break;
        }
    }

    private void GenerateLayer()
    {
        //--Colocamos todos los modulos en no activos
        HideModules();

        for (var i = 0; i < this.numOfModules; i++)
        {
            if ((i % 2) == 0)
            {
                // Alternation comes from nextModuleType, which PlaceModule flips after every
                // placement. The pools must hold enough pieces: with 5 modules, 3 normal and 2
                // link.
                PlaceModule(true);
            }
            else
            {
                PlaceModule(true);
            }
        }
    }

    private void HideModules()
    {
        // Only pooled pieces are hidden. Pieces still in usedModules stay visible.
        for (var i = 0; i < normalModules.Count; i++)
        {
            normalModules[i].gameObject.SetActive(false);
        }
        for (var i = 0; i < linkersModules.Count; i++)
        {
            linkersModules[i].gameObject.SetActive(false);
        }
    }

    private void InitLayer()
    {
        nextModuleType = LateralPieceType.PieceType.normal;
        if (sidePosition == SidePosition.Left)
            this.cameraRay = gamePlayCamera.ScreenPointToRay(new Vector3(0, 0));
        else
            this.cameraRay = gamePlayCamera.ScreenPointToRay(new Vector3(Screen.width, 0));
        this.lastHeightPos = this.cameraRay.GetPoint(0).y;
        GenerateLayer();
    }

    private void Reset(Notification note)
    {
        isGameplay = false;
        nextModuleType = LateralPieceType.PieceType.normal;
        // Reuses the ray computed in InitLayer rather than recomputing the screen edge.
        this.lastHeightPos = this.cameraRay.GetPoint(0).y;
        // Returns numOfModules pieces to the back of their pools. The pieces stay active until
        // GenerateLayer hides them.
        for (int i = 0; i < numOfModules; i++)
        {
            LateralPieceType.PieceType lateralPieceType = usedModules[0].GetComponent<LateralPieceType>().pieceType;

            if (lateralPieceType == LateralPieceType.PieceType.link)
            {
                linkersModules.Add(usedModules[0]);
                usedModules.RemoveAt(0);
            }
            else if (lateralPieceType == LateralPieceType.PieceType.normal)
            {
                normalModules.Add(usedModules[0]);
                usedModules.RemoveAt(0);
            }
        }
        
        GenerateLayer();

    }

    private void SetLateralToWorking(Notification note)
    {
        isGameplay = true;
    }

    private void ScaleModules()
    {
        for (var i = 0; i < linkersModules.Count; i++)
        {
            linkersModules[i].localScale = new Vector3(this.moduleScale, this.moduleScale, 1);
        }
        for (var i = 0; i < normalModules.Count; i++)
        {
            normalModules[i].localScale = new Vector3(this.moduleScale, this.moduleScale, 1);
        }
        // The threshold is scaled once, since Start runs only once.
        this.xLinkerThreshold *= this.moduleScale;
    }

    private void SetAlphaValue()
    {
        SpriteRenderer sprRenderer;
        for (var i = 0; i < linkersModules.Count; i++)
        {
            sprRenderer = linkersModules[i].GetComponent <SpriteRenderer>();
            // Keeps each sprite's RGB and replaces only its alpha.
            sprRenderer.color = new Color(sprRenderer.color.r, sprRenderer.color.g, sprRenderer.color.b, alphaValue);
        }
        for (var i = 0; i < normalModules.Count; i++)
        {
            sprRenderer = normalModules[i].GetComponent<SpriteRenderer>();
            sprRenderer.color = new Color(sprRenderer.color.r, sprRenderer.color.g, sprRenderer.color.b, alphaValue);
        }
    }

    private void SetCharacter(Notification note)
    {
        this.character = GameDataSingleton.GetInstance.Character.GetComponent<Rigidbody2D>();
    }

}
