/*
 * Places four boundary colliders just outside the gameplay camera's right, left, top and bottom
 * screen edges once in Start. After that, each frame keeps the side colliders at the character's
 * height and the top and bottom ones at its horizontal position. The character comes from
 * GameDataSingleton when the character-set notification arrives; until then Update moves nothing.
 * The top and bottom colliders are parented to the camera so they travel with it.
 */
using UnityEngine;

public class LateralCollision : MonoBehaviour
{
    public Camera gamePlayCamera;
    
    private Transform character;
    
    public Transform rightCollider;
    
    public Transform leftCollider;
    
    public Transform topCollider;
    
    public float topColliderOffset;
    
    public Transform botCollider;
    
    public float botColliderOffset;
    
    void Awake()
    {
        NotificationCenter.defaultCenter.addListener(SetCharacter, NotificationTypes.oncharactersetted);
    }

    void Start()
    {
        GetLateralPosition();
    }
    
    void Update()
    {
        if(character)
        {
            rightCollider.position = new Vector3(rightCollider.position.x, character.position.y,rightCollider.position.z);
            leftCollider.position = new Vector3(leftCollider.position.x, character.position.y,leftCollider.position.z);
            
            topCollider.position = new Vector3(character.position.x,topCollider.position.y,topCollider.position.z);
            botCollider.position = new Vector3(character.position.x,botCollider.position.y,botCollider.position.z);
        }

    }
    
    private void GetLateralPosition()
    {
        // Half the right collider's width is the outward offset for all four colliders; e.g. a
        // width of 2 centres the right one 1 unit past the edge, so its inner face sits on the
        // edge.
        float rightOffset = rightCollider.GetComponent<BoxCollider2D>().bounds.size.x/2;
        
        Ray gamePlayRay = gamePlayCamera.ScreenPointToRay(new Vector3(Screen.width, Screen.height/2));
        
        // Each edge position is the point 10 units along the camera ray through that screen point.
        rightCollider.position= new Vector3(gamePlayRay.GetPoint(10).x + rightOffset, gamePlayRay.GetPoint(10).y, rightCollider.position.z);
        
        Debug.DrawRay(gamePlayRay.origin, gamePlayRay.direction * 100, Color.yellow, 5);
        
        gamePlayRay = gamePlayCamera.ScreenPointToRay(new Vector3(0, Screen.height/2));
        
        leftCollider.position= new Vector3(gamePlayRay.GetPoint(10).x -rightOffset, gamePlayRay.GetPoint(10).y, leftCollider.position.z);
        
        Debug.DrawRay(gamePlayRay.origin, gamePlayRay.direction * 100, Color.yellow, 5);
        
        
        gamePlayRay = gamePlayCamera.ScreenPointToRay(new Vector3(Screen.width/2, Screen.height));
        
        // The top and bottom colliders add their own inspector offsets on top of the half-width.
        topCollider.position= new Vector3(gamePlayRay.GetPoint(10).x, gamePlayRay.GetPoint(10).y+rightOffset+topColliderOffset, topCollider.position.z);
        
        Debug.DrawRay(gamePlayRay.origin, gamePlayRay.direction * 100, Color.yellow, 5);
        
        topCollider.SetParent(this.gamePlayCamera.transform);
        
        gamePlayRay = gamePlayCamera.ScreenPointToRay(new Vector3(Screen.width/2, 0));
        
        botCollider.position= new Vector3(gamePlayRay.GetPoint(10).x, (gamePlayRay.GetPoint(10).y -rightOffset)+botColliderOffset, botCollider.position.z);
        
        Debug.DrawRay(gamePlayRay.origin, gamePlayRay.direction * 100, Color.yellow, 5);
        
        botCollider.SetParent(this.gamePlayCamera.transform);
    }
    
    private void SetCharacter(Notification note)
    {
        character = GameDataSingleton.GetInstance.Character;
    }
}
