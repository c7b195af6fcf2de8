/*
 * Recycles a pool of module transforms as an endless vertical track. On the start-level
 * notification it stacks modulesToPlace random modules upward from initPoint. Each frame it shifts
 * the used modules down in step with the character's upward speed. Once the lowest module is
 * wholly below the screen bottom, it puts a free module on top and returns the lowest one to the
 * pool. On the lose notification every used module goes back; modules holds the free pool and
 * usedModules the placed ones from bottom to top.
 */
using UnityEngine;
using System.Collections.Generic;

public class PatternSystem : MonoBehaviour 
{
    public Camera gamePlayCamera;

    public int modulesToPlace;
    
    public List<Transform> modules;
    
    public List<Transform> usedModules;

    public Transform initPoint;
    
    private float nextPosition, moduleHeight;
    
    public Rigidbody2D character;
    
    public float speedDispValue;
        
    void Awake()
    {
        NotificationCenter.defaultCenter.addListener(SetUpPatternSystem, NotificationTypes.onstartlevel);
        NotificationCenter.defaultCenter.addListener(Reset, NotificationTypes.onloselevel);
        NotificationCenter.defaultCenter.addListener(SetCharacter, NotificationTypes.oncharactersetted);
        
        ExtensionMethods.GetAllItems<Module, Transform>(this.gameObject, modules);
        
        // Every module is assumed to share the first module's collider height, so the list must
        // not be empty at this point.
        moduleHeight = modules[0].GetComponent<BoxCollider>().bounds.size.y;   
    }

	void Update () 
    {
        CheckIfReorderIsNeeded();
        
        MoveUsedModules();
	}
    
    
    private void SetUpPatternSystem(Notification note)
    {
        nextPosition = initPoint.position.y;
        
        GenerateFirstModules();
    }
    
    private void GenerateFirstModules()
    {
        for(int i = 0; i < modulesToPlace; i++)
        {
            int rndModule = Random.Range(0,(modules.Count));
            
			usedModules.Add(modules[rndModule]);
			
            modules[rndModule].position = new Vector3(initPoint.position.x, nextPosition, 0);
            
            modules[rndModule].GetComponent<Module>().Enable();
                        
            nextPosition += moduleHeight;
            
            modules.RemoveAt(rndModule);
        }
    }
    
    private void Reset(Notification note)
    {
        int length = usedModules.Count;
        
        for(int i = 0; i < length ; i++)
        {
            modules.Add(usedModules[0]);
        
            usedModules[0].GetComponent<Module>().Disable();
			
			usedModules.RemoveAt(0);
        }   
    }
    
    private void CheckIfReorderIsNeeded()
    {
        if(usedModules.Count > 0)
        {
            Ray gamePlayRay = gamePlayCamera.ScreenPointToRay(new Vector3(0,0));
            
            // GetPoint(0) is the ray origin, the world position of the screen's bottom-left
            // corner.
            if(usedModules[0].position.y + moduleHeight < gamePlayRay.GetPoint(0).y)
            {
                // Adding first keeps index modulesToPlace-1 on the top module: with 3 placed,
                // [A,B,C] becomes [A,B,C,D] with D above C, then [B,C,D]; the pool therefore needs
                // at least one module beyond the placed ones.
                GetRandomModule();
                
                QuitUsedModule();
            }    
        }
    }
    
    private void MoveUsedModules()
    {
        // Negative speeds clamp to 0, so the track never moves back up; e.g. speedDispValue 0.5,
        // velocity 10 and a 0.02 s frame move each module 0.1 units down.
        float velY = Mathf.Clamp(character.velocity.y,0,100);
                
        for(int i = 0; i < usedModules.Count; i++)
        {
            usedModules[i].Translate(Vector3.down * speedDispValue * Time.deltaTime * velY);
        }
    }
    
    private void GetRandomModule()
    {
        int rndModule = Random.Range(0,(modules.Count));
                
        float lastModulePosition = usedModules[modulesToPlace-1].transform.position.y;
        
        Transform newModule = modules[rndModule];
        
        newModule.position = new Vector3(initPoint.position.x,lastModulePosition + moduleHeight, 0);
        
        newModule.GetComponent<Module>().Enable();
        
        usedModules.Add(newModule);
        
        modules.Remove(newModule);
    }
    
    private void QuitUsedModule()
    {
        usedModules[0].GetComponent<Module>().Disable();
        
        modules.Add(usedModules[0]);
        
        usedModules.RemoveAt(0);
    }  
    
    private void SetCharacter(Notification note)
    {
        character = GameDataSingleton.GetInstance.Character.GetComponent<Rigidbody2D>();
    }
    
    
}
