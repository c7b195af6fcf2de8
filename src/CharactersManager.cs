/*
 * Spawns one clone of each character prefab and keeps only the selected one active, at the start
 * point with the player light attached. It publishes that character through GameDataSingleton and
 * oncharactersetted. It reselects on oncharacterselected and returns the selected character to the
 * start point on onloselevel.
 */
using UnityEngine;

public class CharactersManager : MonoBehaviour 
{
	public Transform[] characters;
	public Transform startPoint;

	public Light2D playerLight;
	
	private Notification OnCharacterSetted;

	void Awake()
	{
		OnCharacterSetted = new Notification(NotificationTypes.oncharactersetted);

		NotificationCenter.defaultCenter.addListener(ResetCharacter, NotificationTypes.onloselevel);
		NotificationCenter.defaultCenter.addListener(SelectNewCharacter, NotificationTypes.oncharacterselected);
	}

	void Start()
	{
		InstantiateCharacters();

		SelectCharacter(GameDataSingleton.GetInstance.SelectedCharacter);
	}

	void InstantiateCharacters()
	{
		for(int i = 0; i < characters.Length; i++)
		{
			// Each prefab entry is replaced by its clone, so later indexing works on scene
			// instances.
			characters[i] = Instantiate(characters[i]);
			characters[i].SetParent(this.transform);
			characters[i].GetComponent<CharacterControl>().SetStartPosition(startPoint.position);

			// Clones are spread 1000 units apart below the scene until selected; for example,
			// index 2 sits at (2000, -1000, 0).
			characters[i].position = new Vector3(1000 * i, -1000, 0);
		}
	}

	void SelectCharacter(int index)
	{
		characters[index].gameObject.SetActive(true);

		characters[index].localPosition = startPoint.localPosition;

		playerLight.transform.SetParent(characters[index]);
		playerLight.transform.localPosition = Vector2.zero;

		for(int i = 0; i < characters.Length; i++)
		{
			if(i != index)
			{
				characters[i].GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
				characters[i].gameObject.SetActive(false);
			}
		}

		// Character is stored before the post so listeners such as the camera read the new one.
		GameDataSingleton.GetInstance.Character = characters[index];

		NotificationCenter.defaultCenter.postNotification(OnCharacterSetted);

		characters[index].GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
	}

	void ResetCharacter(Notification note)
	{
		characters[GameDataSingleton.GetInstance.SelectedCharacter].GetComponent<CharacterControl>().SetPosition(startPoint.position);
	}

	void SelectNewCharacter(Notification note)
	{
		SelectCharacter(GameDataSingleton.GetInstance.SelectedCharacter);
	}
}
